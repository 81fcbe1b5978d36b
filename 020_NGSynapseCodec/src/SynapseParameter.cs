namespace NGSynapseCodec
{
    /// <summary>
    /// One cable setting inside a cable's part of the Synapse buffer: LengthInBits bits starting
    /// at bit StartBitOffset (0 = most significant bit) of byte StartByteIndex of the cable part.
    /// </summary>
    public class SynapseParameter
    {
        public SynapseParameter(string name, int startByteIndex, int startBitOffset, int lengthInBits, int id)
        {
            Name = name;
            StartByteIndex = startByteIndex;
            StartBitOffset = startBitOffset;
            LengthInBits = lengthInBits;
            ID = id;
        }

        public string Name { get; private set; }
        public int StartByteIndex { get; private set; }
        public int StartBitOffset { get; private set; }
        public int LengthInBits { get; private set; }
        public int ID { get; private set; }
    }
}
