using System.Collections.ObjectModel;

namespace NGSynapseCodec
{
    /// <summary>
    /// The cables known to one version of the Synapse buffer layout.
    /// </summary>
    public class SynapseVersion
    {
        public SynapseVersion(string version, Collection<SynapseCable> cables, int maxBufferSize)
        {
            Version = version;
            Cables = cables;
            MaxBufferSize = maxBufferSize;
        }

        public string Version { get; private set; }
        public Collection<SynapseCable> Cables { get; private set; }
        public int MaxBufferSize { get; private set; }
    }
}
