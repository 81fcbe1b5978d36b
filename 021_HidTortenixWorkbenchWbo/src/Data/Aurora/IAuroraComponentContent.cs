using System.IO;

namespace Hid.Tortenix.Workbench.Wbo.Data.Aurora
{
    /// <summary>
    /// Interface that represents a component in the wbo archive
    /// </summary>
    public interface IAuroraComponentContent
    {
        /// <summary>
        /// The aurora firmware file type of this component
        /// </summary>
        AuroraFileType AuroraFileType { get; }
        
        /// <summary>
        /// The version of this component
        /// </summary>
        string Version { get; }

        /// <summary>
        /// A <see cref="Stream"/> that represents the firmware contents of this firmware component
        /// </summary>
        Stream GetContent();
        
        /// <summary>
        /// The checksum of the firmware 
        /// </summary>
        string GetChecksum();
        
        /// <summary>
        /// The filename of this file
        /// </summary>
        string FileName { get; }
    }
}
