using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Not recognized QuaroFen reader model.
    /// </summary>
    internal class NotRecognizedQuaroFenReaderModel : BaseReaderModel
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
        public override ReaderType Type { get; }

        /// <summary>
        /// Gets the suported interfaces.
        /// It always returns <c>None</c>.
        /// </summary>
        /// <value>
        /// The supported reader interfaces.
        /// </value>
        public override ReaderPhysicalInterface SupportedInterfaces =>
            ReaderPhysicalInterface.None;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotRecognizedQuaroFenReaderModel"/> class.
        /// </summary>
        /// <param name="readerApi">The reader API.</param>
        public NotRecognizedQuaroFenReaderModel(IReaderApi readerApi)
            : base(readerApi, 0, 0, string.Empty)
        {
            // Update properties via inheritance
            this.Platform = ReaderPlatform.Unknown;
            // Both values are fixed here. The serial number passed to the base is empty because no
            // serial number is taken for this model.
            this.Type = ReaderType.Unknown;
        }
    }
}
