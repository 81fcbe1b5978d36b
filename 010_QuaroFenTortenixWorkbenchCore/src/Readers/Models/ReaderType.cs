namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Reader model recognized by the model service. The upper-case names at the end are the
    /// server's spellings of the same models.
    /// </summary>
    public enum ReaderType
    {
        /// <summary>
        /// Unknown is 0, so default(ReaderType) and unset fields read as Unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The models below are numbered in order from 1. Inserting one shifts the value of every
        /// later model and of its alias.
        /// </summary>
        OK3021,
        OK3121,
        OK6121,
        OK5022,
        OK5023,
        OK5027,
        OK5122,
        OK5122CL,
        OK5122Dual,
        OK5122DualCL,
        OK5422,
        OK5422CL,
        OK5127Core,
        OK5127Gen1,
        OK5127Gen2Mini,
        OK5127Gen2Modular,
        OK5127IPCModularMini,
        OK5127SE,
        OK5427Gen1,
        OK5427Gen2,
        OK5427Gen2Ble,
        OK5427SE,
        ApolloSEProcessor,
        ApolloRequireAuthentication,
        GenericSC,
        D323Smartcard,
        CherrySmartTerminalxx88,
        Cherry2WindowsLogonBioReader,

        /// <summary>
        /// Each alias shares its model's value. Enum.Parse accepts either name, but ToString on a
        /// shared value may return either name.
        /// </summary>
        UNKNOWN = Unknown,
        TORTENIX_3021 = OK3021,
        TORTENIX_3121_USB = OK3121,
        TORTENIX_6121 = OK6121,
        SMART_TERMINAL_XX88 = CherrySmartTerminalxx88,
        TORTENIX_D323_SMARTCARD = D323Smartcard,
        GENERIC_SMARTCARD = GenericSC,
        TORTENIX_5022 = OK5022,
        TORTENIX_5127_GEN1 = OK5127Gen1,
        TORTENIX_5127_GEN2_MINI = OK5127Gen2Mini,
        TORTENIX_5127_CORE = OK5127Core,
        TORTENIX_5127_IPC_MODULAR_MINI = OK5127IPCModularMini,
        TORTENIX_5427_GEN1 = OK5427Gen1,
        TORTENIX_5427_GEN2 = OK5427Gen2,
        TORTENIX_5427_GEN2_BLE = OK5427Gen2Ble,
        TORTENIX_5122 = OK5122,
        TORTENIX_5122_DUAL = OK5122Dual,
        TORTENIX_5122_CL = OK5122CL,
        TORTENIX_5122_CL_DUAL = OK5122DualCL,
        TORTENIX_5422 = OK5422,
        TORTENIX_5422_CL = OK5422CL,
        APOLLO_LOGGABLE = ApolloRequireAuthentication
    }
}
