using System;

namespace NGSynapseCodec
{
    /// <summary>
    /// The Synapse buffer meta data file could not be read.
    /// </summary>
    [Serializable]
    public class SynapseBufferMetaDataLoadingFailedException : Exception
    {
        public SynapseBufferMetaDataLoadingFailedException(string message) : base(message)
        {
        }
    }
}
