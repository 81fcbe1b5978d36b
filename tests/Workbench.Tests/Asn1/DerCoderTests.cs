using System.Formats.Asn1;
using org.bn;
using Xunit;

namespace Workbench.Tests.Asn1
{
    // The DER coder of stubs/OrgBn, the way 010's Utils/Encoder and Utils/Decoder call it.
    public class DerCoderTests
    {
        private static byte[] Encode<T>(T value)
        {
            using var m = new MemoryStream();
            CoderFactory.getInstance().newEncoder("DER").encode(value, m);
            return m.ToArray();
        }

        private static T Decode<T>(params byte[] message) =>
            CoderFactory.getInstance().newDecoder("DER").decode<T>(new MemoryStream(message));

        [Fact]
        public void ChosenAlternativeEncodesUnderItsImplicitTagAndDecodesBack()
        {
            var set = new Iso14443bConfigSet { Iso14443bEnableSet = new Iso14443bEnableSet(new byte[] { 0x01 }) };
            set.Iso14bRxTxBaudRateSet = new Iso14443bRxTxBaudRateSet(new byte[] { 0x03 });

            // iso14bRxTxBaudRateSet [1] IMPLICIT OCTET STRING: 81, length 01, content 03
            var bytes = Encode(set);
            Assert.Equal(new byte[] { 0x81, 0x01, 0x03 }, bytes);

            var back = Decode<Iso14443bConfigSet>(bytes);
            Assert.True(back.isIso14bRxTxBaudRateSetSelected());
            Assert.False(back.isIso14443bEnableSetSelected());
            Assert.Equal(new byte[] { 0x03 }, back.Iso14bRxTxBaudRateSet.Value);
        }

        [Fact]
        public void ReaderReplyUnwrapsTheChoiceUnderTag29()
        {
            // [29] constructed (BD) around the chosen alternative iso14443bEnableSet [0] (80 01 01)
            var reply = Decode<ResponseIso14443bConfigGet>(0xBD, 0x03, 0x80, 0x01, 0x01);

            Assert.True(reply.Value.isIso14443bEnableSetSelected());
            Assert.Equal(new byte[] { 0x01 }, reply.Value.Iso14443bEnableSet.Value);
            Assert.Equal(new byte[] { 0xBD, 0x03, 0x80, 0x01, 0x01 }, Encode(reply));
        }

        [Fact]
        public void TruncatedReplyIsRefused()
        {
            Assert.Throws<AsnContentException>(() => Decode<ResponseIso14443bConfigGet>(0xBD, 0x03, 0x80, 0x01));
        }

        [Fact]
        public void ValueOverItsSizeConstraintIsRefusedWhenEncoded()
        {
            var set = new Iso14443bConfigSet { Iso14443bEnableSet = new Iso14443bEnableSet(new byte[] { 0x01, 0x02 }) };

            Assert.Throws<InvalidOperationException>(() => Encode(set));
        }
    }
}
