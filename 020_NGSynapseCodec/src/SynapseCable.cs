using System.Collections.ObjectModel;

namespace NGSynapseCodec
{
    /// <summary>
    /// A Synapse cable: its part of the buffer is BufferSize bytes and starts with the cable ID byte.
    /// </summary>
    public class SynapseCable
    {
        public SynapseCable(string name, string id, int bufferSize, Collection<SynapseParameter> parameters)
        {
            Name = name;
            ID = id;
            BufferSize = bufferSize;
            Parameters = parameters;
        }

        public string Name { get; private set; }
        public string ID { get; private set; }
        public int BufferSize { get; private set; }
        public Collection<SynapseParameter> Parameters { get; private set; }
    }
}
