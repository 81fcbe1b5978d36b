/*
 * Lists the kinds of file an Apollo package can carry, with each Description giving the display
 * text. The members after the comment are aliases that share a value with an earlier member, so
 * converting such a value back to a name may yield either name.
 */
using System.ComponentModel;

namespace Hid.Tortenix.Workbench.Wbo.Data.Apollo
{
    /// <summary>
    /// Represents a file type given by Apollo file type enum
    /// </summary>
    public enum ApolloFileType
    {
        /// <summary>
        /// Default value for unknown file type
        /// </summary>
        [Description(nameof(Unknown))]
        Unknown,
        
        /// <summary>
        /// Apollo configuration zip
        /// </summary>
        [Description("Configuration")]
        Configuration,
        
        /// <summary>
        /// Values follow position, so Core is 2 and Ble is 10; inserting or reordering members
        /// changes the number every later member stands for.
        /// </summary>
        [Description("Core Firmware")]
        Core,
        
        [Description("Core Firmware for ST33")]
        CoreSt33,

        [Description("SE Processor Firmware")]
        SeProcessorCore,

        [Description("SE Processor Firmware ST33")]
        SeProcessorCoreSt33,

        [Description("SE Processor Assemblies")]
        SeProcessorAssemblies,

        [Description("Custom Commands")]
        CustomCommands,

        /// <summary>
        /// Still its own value, 8, though marked obsolete; removing it would shift every later
        /// member down by one, for example Ble from 10 to 9.
        /// </summary>
        [Description("SAM Firmware")]
        [System.Obsolete("Use SeProcessorCore instead.")]
        SamCore,

        [Description("SAM Assemblies")]
        [System.Obsolete("Use SeProcessorAssemblies instead.")]
        SamAssemblies,

        [Description("Bluetooth Low Energy")]
        Ble,

        [Description("SE Processor Loader Updater")]
        SeProcessorLoaderUpdater,

        [Description("SE Processor Firmware ST25")]
        SeProcessorCoreSt25,

        [Description("SE Processor Assemblies ST25")]
        SeProcessorAssembliesSt25,

        // Names the server uses for the members above.
        ST33SEFirmware = SeProcessorCoreSt33,
        /// <summary>
        /// Both names parse to Core, value 2.
        /// </summary>
        CoreSt31 = Core,
        CoreFirmware = Core,
        ST33 = CoreSt33,
        SeProcessorCoreSt31 = SeProcessorCore,
        SEFirmware = SeProcessorCore,
        SE21Firmware = SeProcessorCoreSt25,
        SeProcessorAssembliesSt31Or33 = SeProcessorAssemblies,
        SEAssemblies = SeProcessorAssemblies,
        SE21Assemblies = SeProcessorAssembliesSt25,
        CustomCommand = CustomCommands,
        BleFirmware = Ble,
        Bootloader = SeProcessorLoaderUpdater
    }
}
