using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Unsupported reader model.
    /// This class should be used only by model service to create unsupported reader model.
    /// </summary>
    internal class NotSupportedReaderModel : BaseReaderModel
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
        /// Initializes a new instance of the <see cref="NotSupportedReaderModel"/> class.
        /// </summary>
        /// <param name="readerApi">The reader API.</param>
        public NotSupportedReaderModel(IReaderApi readerApi)
            : base(readerApi, 0, 0, string.Empty)
        {
            // Update properties via inheritance
            this.Platform = ReaderPlatform.Unknown;
            // Same fixed values as the unrecognized model. The only difference callers can rely on
            // is the runtime type.
            this.Type = ReaderType.Unknown;
        }
    }
}
