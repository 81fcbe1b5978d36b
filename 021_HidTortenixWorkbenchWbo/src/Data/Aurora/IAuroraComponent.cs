using System.Collections.Generic;
using System.IO;
using Hid.Tortenix.Workbench.Wbo.Data.Base;

namespace Hid.Tortenix.Workbench.Wbo.Data.Aurora
{
    /// <summary>
    /// Interface that represents a component in the wbo archive
    /// </summary>
    public interface IAuroraComponent : IComponent
    {
        /// <summary>
        /// Returns a <see cref="Stream"/> representing the manifest component of firmware
        /// </summary>  
        /// <returns>A stream representing the manifest</returns>
        Stream GetManifest();
        
        /// <summary>
        /// Gets a checksum to verify the integrity of the manifest file
        /// </summary>
        string GetManifestChecksum();
        
        /// <summary>
        /// Gathers all the contents of this component
        /// </summary>
        IEnumerable<IAuroraComponentContent> Contents { get;}
        
        /// <summary>
        /// Gets the type of content of this component
        /// </summary>
        AuroraContentItemType Type { get; }
    }
}
