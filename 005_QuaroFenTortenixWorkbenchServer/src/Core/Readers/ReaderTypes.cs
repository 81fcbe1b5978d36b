/*
 * Reader and device type names held as string constants; being const, they can serve as case
 * labels in switch statements and as attribute arguments, and keep the spellings in one place.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers
{
    public static class ReaderTypes
    {
        /// <summary>
        /// Every value except UnknownKeyboardWedge spells its own constant name, so changing a
        /// value changes the string compared at runtime, not just the identifier.
        /// </summary>
        public const string CherrySmartTerminalxx88 = "CherrySmartTerminalxx88";
        public const string D323Smartcard = "D323Smartcard";
        public const string GenericSC = "GenericSC";
        public const string OK3021 = "OK3021";
        public const string OK3121 = "OK3121";
        public const string OK6121 = "OK6121";
        public const string OK5022 = "OK5022";
        public const string OK5122 = "OK5122";
        public const string OK5122CL = "OK5122CL";
        public const string OK5122Dual = "OK5122Dual";
        public const string OK5122DualCL = "OK5122DualCL";
        public const string OK5422 = "OK5422";
        public const string OK5422CL = "OK5422CL";
        public const string OK5127Gen1 = "OK5127Gen1";
        public const string OK5127Gen2Mini = "OK5127Gen2Mini";
        public const string OK5127Core = "OK5127Core";
        public const string OK5127IPCModularMini = "OK5127IPCModularMini";
        public const string OK5427Gen1 = "OK5427Gen1";
        public const string OK5427Gen2 = "OK5427Gen2";
        public const string OK5427Gen2Ble = "OK5427Gen2Ble";
        public const string GenericAviator = "GenericAviator";
        public const string GenericApollo = "GenericApollo";
        public const string LoggableApollo = "LoggableApollo";
        public const string GenericXChip = "GenericXChip";
        public const string UnknownHid = "UnknownHid";
        /// <summary>
        /// The value is UnknownKbw, not the constant's name; any string compared against this
        /// constant must use that value.
        /// </summary>
        public const string UnknownKeyboardWedge = "UnknownKbw";
        public const string OK5027Kbw = "OK5027Kbw";
        public const string OK5127Kbw = "OK5127Kbw";
        public const string OK5427Kbw = "OK5427Kbw";
    }
}
