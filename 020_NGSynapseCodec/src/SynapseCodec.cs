using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NGSynapseCodec
{
    /// <summary>
    /// Encodes and decodes the Synapse cable settings buffer (scanner parameter 135) with the
    /// layout given by the meta data file. The buffer is a list of hex bytes ("0x01 0x00 ...").
    /// It holds one part per configured cable: the cable ID byte followed by its settings, the
    /// part being the cable's BufferSize long. A zero byte where a cable ID is due ends the list.
    /// </summary>
    public class SynapseCodec
    {
        public SynapseCodec(string SynapseBufferMetaFile)
        {
            MetaObject = XMlDeserializer.Deserializer(SynapseBufferMetaFile);
        }

        /// <summary>
        /// The meta data read from the file; null when the file does not exist.
        /// </summary>
        public SynapseBufferMetaData MetaObject { get; private set; }

        /// <summary>
        /// Decodes the buffer into setting ID -> value (decimal text).
        /// </summary>
        public Dictionary<int, string> GetCableConfiguration(string buffer, string version)
        {
            Dictionary<int, string> settings = new Dictionary<int, string>();
            foreach (KeyValuePair<SynapseCable, Dictionary<SynapseParameter, string>> cable in Decode(buffer, version))
            {
                foreach (KeyValuePair<SynapseParameter, string> setting in cable.Value)
                {
                    settings[setting.Key.ID] = setting.Value;
                }
            }
            return settings;
        }

        /// <summary>
        /// Decodes the buffer into cable name -> its setting values, in buffer order.
        /// </summary>
        public Dictionary<string, List<string>> DecodedBufferString(string buffer, string version)
        {
            Dictionary<string, List<string>> cables = new Dictionary<string, List<string>>();
            foreach (KeyValuePair<SynapseCable, Dictionary<SynapseParameter, string>> cable in Decode(buffer, version))
            {
                cables[cable.Key.Name] = cable.Value.Values.ToList();
            }
            return cables;
        }

        /// <summary>
        /// Encodes setting ID -> value into a buffer of MaxBufferSize bytes. Each cable that owns
        /// one of the given settings gets its part, in the order of the meta data file; its
        /// settings not given are 0. Settings of no cable are left out.
        /// </summary>
        public string GetSynapseBuffer(Dictionary<int, string> settings, string version)
        {
            SynapseVersion synapseVersion = GetVersion(version);
            List<byte> buffer = new List<byte>();
            foreach (SynapseCable cable in synapseVersion.Cables)
            {
                if (!cable.Parameters.Any(p => settings.ContainsKey(p.ID)))
                {
                    continue;
                }
                byte[] part = new byte[cable.BufferSize];
                part[0] = ParseCableID(cable.ID);
                foreach (SynapseParameter parameter in cable.Parameters)
                {
                    string value;
                    if (settings.TryGetValue(parameter.ID, out value))
                    {
                        long number = long.Parse(value.Trim(), CultureInfo.InvariantCulture);
                        if (number < 0 || number >= (1L << parameter.LengthInBits))
                        {
                            throw new ArgumentOutOfRangeException(parameter.Name, value, "Value does not fit in " + parameter.LengthInBits + " bits");
                        }
                        WriteBits(part, parameter, number);
                    }
                }
                buffer.AddRange(part);
            }
            if (buffer.Count > synapseVersion.MaxBufferSize)
            {
                throw new InvalidOperationException("The configured cables need " + buffer.Count + " bytes, the Synapse buffer holds " + synapseVersion.MaxBufferSize);
            }
            while (buffer.Count < synapseVersion.MaxBufferSize)
            {
                buffer.Add(0);
            }
            return string.Join(" ", buffer.Select(b => "0x" + b.ToString("x2")));
        }

        private SynapseVersion GetVersion(string version)
        {
            SynapseVersion synapseVersion = MetaObject == null ? null : MetaObject.GetVersion(version);
            if (synapseVersion == null)
            {
                throw new BufferDecodingFailedException("No Synapse buffer definition for version " + version);
            }
            return synapseVersion;
        }

        private List<KeyValuePair<SynapseCable, Dictionary<SynapseParameter, string>>> Decode(string buffer, string version)
        {
            SynapseVersion synapseVersion = GetVersion(version);
            byte[] bytes = ParseBuffer(buffer);
            List<KeyValuePair<SynapseCable, Dictionary<SynapseParameter, string>>> cables = new List<KeyValuePair<SynapseCable, Dictionary<SynapseParameter, string>>>();
            int position = 0;
            while (position < bytes.Length && bytes[position] != 0)
            {
                byte id = bytes[position];
                SynapseCable cable = synapseVersion.Cables.FirstOrDefault(c => ParseCableID(c.ID) == id);
                if (cable == null)
                {
                    throw new BufferDecodingFailedException("Unknown Synapse cable ID 0x" + id.ToString("x2") + " at byte " + position);
                }
                if (position + cable.BufferSize > bytes.Length)
                {
                    throw new BufferDecodingFailedException("Synapse buffer ends inside the settings of cable " + cable.Name);
                }
                Dictionary<SynapseParameter, string> values = new Dictionary<SynapseParameter, string>();
                foreach (SynapseParameter parameter in cable.Parameters)
                {
                    values[parameter] = ReadBits(bytes, position, parameter).ToString(CultureInfo.InvariantCulture);
                }
                cables.Add(new KeyValuePair<SynapseCable, Dictionary<SynapseParameter, string>>(cable, values));
                position += cable.BufferSize;
            }
            return cables;
        }

        private static byte[] ParseBuffer(string buffer)
        {
            string[] tokens = (buffer ?? string.Empty).Split(new[] { ' ', '\t', '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] bytes = new byte[tokens.Length];
            for (int i = 0; i < tokens.Length; i++)
            {
                string hex = tokens[i].StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? tokens[i].Substring(2) : tokens[i];
                if (!byte.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    throw new BufferDecodingFailedException("Synapse buffer byte " + i + " is not a hex byte: " + tokens[i]);
                }
            }
            return bytes;
        }

        /// <summary>
        /// A cable ID is a byte written in hex ("0x01") or in decimal ("1").
        /// </summary>
        private static byte ParseCableID(string id)
        {
            return id.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? byte.Parse(id.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : byte.Parse(id, CultureInfo.InvariantCulture);
        }

        private static long ReadBits(byte[] bytes, int partStart, SynapseParameter parameter)
        {
            long value = 0;
            int bit = (partStart + parameter.StartByteIndex) * 8 + parameter.StartBitOffset;
            for (int i = 0; i < parameter.LengthInBits; i++, bit++)
            {
                value = (value << 1) | (long)((bytes[bit / 8] >> (7 - bit % 8)) & 1);
            }
            return value;
        }

        private static void WriteBits(byte[] part, SynapseParameter parameter, long value)
        {
            int bit = parameter.StartByteIndex * 8 + parameter.StartBitOffset;
            for (int i = parameter.LengthInBits - 1; i >= 0; i--, bit++)
            {
                byte mask = (byte)(1 << (7 - bit % 8));
                part[bit / 8] = ((value >> i) & 1) == 1 ? (byte)(part[bit / 8] | mask) : (byte)(part[bit / 8] & ~mask);
            }
        }
    }
}
