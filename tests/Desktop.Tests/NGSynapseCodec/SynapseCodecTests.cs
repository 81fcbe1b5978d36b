using System;
using System.Collections.Generic;
using System.IO;
using NGSynapseCodec;
using Xunit;

namespace Desktop.Tests.NGSynapseCodecTests
{
    public class SynapseCodecTests
    {
        // The meta data file that ships with NGSynapseCodec (copied beside the test assembly).
        private static SynapseCodec Codec()
        {
            return new SynapseCodec(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Specifications", "Synapse", "SynapseBufferMeta.xml"));
        }

        [Fact]
        public void CableSettingsAreEncodedIntoTheBufferAndDecodedBack()
        {
            SynapseCodec codec = Codec();
            // 99999 isn't in layout 1.0 and is left out. 45002 and 45003 are encoded although they
            // aren't given.
            string buffer = codec.GetSynapseBuffer(new Dictionary<int, string> { { 45050, "9" }, { 45051, "5" }, { 45001, "3" }, { 99999, "1" } }, "1.0");

            Assert.StartsWith("0x02 0x03 0x00 0x00 0x00 0x00 0x00 0x00 0x06 0x9a 0x00", buffer);
            Assert.Equal(80, buffer.Split(' ').Length);
            // Decoding gives every field of the layout, with the ones not given as "0", and
            // nothing for 99999.
            Assert.Equal(new Dictionary<int, string> { { 45001, "3" }, { 45002, "0" }, { 45003, "0" }, { 45050, "9" }, { 45051, "5" } },
                codec.GetCableConfiguration(buffer, "1.0"));
            Assert.Equal(new[] { "XUA", "XSA" }, codec.DecodedBufferString(buffer, "1.0").Keys);
        }

        [Fact]
        public void BuffersThatDoNotFitTheLayoutFailToDecode()
        {
            SynapseCodec codec = Codec();
            // A buffer starting with 0x00 decodes to nothing. Other leading bytes, a cut-off
            // buffer, a non-hex byte or an unknown version throw.
            Assert.Empty(codec.GetCableConfiguration("0x00 0x02", "1.0"));
            Assert.Throws<BufferDecodingFailedException>(() => codec.GetCableConfiguration("0x07 0x00", "1.0"));
            Assert.Throws<BufferDecodingFailedException>(() => codec.GetCableConfiguration("0x02 0x03", "1.0"));
            Assert.Throws<BufferDecodingFailedException>(() => codec.GetCableConfiguration("0x02 zz", "1.0"));
            Assert.Throws<BufferDecodingFailedException>(() => codec.GetCableConfiguration("0x02", "2.0"));
            // A value outside the field's range fails at encoding, with a different exception from
            // the decoding ones.
            Assert.Throws<ArgumentOutOfRangeException>(() => codec.GetSynapseBuffer(new Dictionary<int, string> { { 45003, "2" } }, "1.0"));
        }

        [Fact]
        public void AMetaFileWithoutVersionsIsRefusedAndAMissingOneGivesNoMetaData()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<SynapseBufferMetaData/>");
            Assert.Throws<SynapseBufferMetaDataLoadingFailedException>(() => new SynapseCodec(file));
            File.Delete(file);
            // A file that isn't there gives no meta data instead of an exception.
            Assert.Null(new SynapseCodec(file).MetaObject);
        }
    }
}
