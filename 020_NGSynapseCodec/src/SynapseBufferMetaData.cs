using System.Collections.ObjectModel;
using System.Linq;

namespace NGSynapseCodec
{
    /// <summary>
    /// The Synapse buffer meta data file as read by <see cref="XMlDeserializer"/>.
    /// </summary>
    public class SynapseBufferMetaData
    {
        public SynapseBufferMetaData(Collection<SynapseVersion> versions)
        {
            Versions = versions;
        }

        public Collection<SynapseVersion> Versions { get; private set; }

        /// <summary>
        /// The definition of the given version, or null when the file has none.
        /// </summary>
        public SynapseVersion GetVersion(string version)
        {
            return Versions.FirstOrDefault(v => v.Version == version);
        }
    }
}
