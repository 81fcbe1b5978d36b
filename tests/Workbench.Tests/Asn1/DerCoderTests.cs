using System.Formats.Asn1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using Xunit;

namespace Workbench.Tests.Asn1
{
    // The DER coder of stubs/OrgBn through 010's generated ASN.1 classes and its Utils/Encoder and Utils/Decoder.
    public class DerCoderTests
    {
        private static byte[] Encode<T>(T value) where T : org.bn.coders.IASN1PreparedElement => Encoder.EncodeAsByteArray(value);

        private static T Decode<T>(params byte[] message) => Decoder.Decode<T>(message);

        [Fact]
        public void ChosenAlternativeEncodesUnderItsImplicitTagAndDecodesBack()
        {
            var frame = new Iso14443BRxTxBaudRatesSetRequest(new MessageBuilder(), new byte[] { 0x03 }).GetRawRequest();

            // header FF 70 07 6B, length 0B, then the explicit choice wrappers readerInformationAPI [2] A2,
            // contactlessSlotConfigurationSet [1] A1, payloadSet [4] A4, iso14443bConfigSet [3] A3 around
            // iso14bRxTxBaudRateSet [1] IMPLICIT OCTET STRING: 81, length 01, content 03; then Le 00
            Assert.Equal(new byte[] { 0xFF, 0x70, 0x07, 0x6B, 0x0B, 0xA2, 0x09, 0xA1, 0x07, 0xA4, 0x05, 0xA3, 0x03, 0x81, 0x01, 0x03, 0x00 }, frame);

            var back = Decode<Iso14443bConfigSet>(frame[13..16]);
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
