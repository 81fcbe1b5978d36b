using System.IO;
using Hid.Tortenix.Workbench.Wbo.Data.Base;

namespace Hid.Tortenix.Workbench.Wbo.Data.Apollo
{
    /// <summary>
    /// Interface that represents a component in the wbo archive
    /// </summary>
    public interface IApolloComponent : IComponent
    {
        /// <summary>
        /// The version of this component
        /// </summary>
        string Version { get; }

        /// <summary>
        /// The apollo firmware file type of this component
        /// </summary>
        ApolloFileType ApolloFileType { get; } 

        /// <summary>
        /// A <see cref="Stream"/> that represents the firmware contents of this firmware component
        /// </summary>
        Stream GetContent();
        
        /// <summary>
        /// The checksum of the firmware 
        /// </summary>
        string GetChecksum();
    }
}
