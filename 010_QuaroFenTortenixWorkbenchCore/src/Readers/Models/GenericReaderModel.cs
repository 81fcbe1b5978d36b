using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// The generic reader model class includes other CCID based readers,
    /// other than TORTENIX Aviator and Apollo readers, such as Cherry and Fujitsu.
    /// </summary>
    internal class GenericReaderModel : CommonCcidReaderModel
    {
        /// <summary>
        /// Gets the reader platform.
        /// </summary>
        /// <value>
        /// The reader platform.
        /// </value>
        public override ReaderPlatform Platform { get; }

        /// <summary>
        /// Gets the type of the reader.
        /// </summary>
        /// <value>
        /// The type of the reader.
        /// </value>
        public override ReaderType Type => ReaderType.Unknown;

        /// <summary>
        /// Gets the reader supported interfaces.
        /// </summary>
        /// <value>
        /// The reader supported interfaces.
        /// </value>
        public override ReaderPhysicalInterface SupportedInterfaces =>
            ReaderPhysicalInterface.None;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericReaderModel"/> class.
        /// </summary>
        /// <param name="readerApi">The reader API.</param>
        /// <param name="capabilitiesFactory">The capabilities factory.</param>
        /// <param name="platform">The reader platform.</param>
        /// <param name="serialNumber">The serial number.</param>
        public GenericReaderModel(IReaderApi readerApi,
            IReaderCapabilitiesFactory capabilitiesFactory,
            ReaderPlatform platform, string serialNumber)
            : base(readerApi, capabilitiesFactory, 0, 0, serialNumber)
        {
            // Update properties via inheritance
            this.Platform = platform;
        }
    }
}
