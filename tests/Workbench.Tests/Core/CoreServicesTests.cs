using QuaroFen.Tortenix.Workbench.Core;
using QuaroFen.Tortenix.Workbench.Core.Cards.Models;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ModelService;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using Xunit;

namespace Workbench.Tests.Core
{
    public class CoreServicesTests
    {
        [Fact]
        public void SecretsStoreKeepsAndForgetsReaderPassword()
        {
            // SecretsStore is static and shared, so the test removes what it sets.
            Services.SecretsStore.SetPassword("SN-0042", "secret");
            Assert.Equal("secret", Services.SecretsStore.GetPassword("SN-0042"));

            Assert.True(Services.SecretsStore.RemovePassword("SN-0042"));
            Assert.Null(Services.SecretsStore.GetPassword("SN-0042"));
        }

        [Fact]
        public void GuardRejectsNullReaderBeforeConnecting()
        {
            // The parameter name is checked too, so renaming readerModel breaks this test.
            var error = Assert.Throws<ArgumentNullException>(() => CustomExtensions.InvokeOverConnection(null, _ => 0));
            Assert.Equal("readerModel", error.ParamName);
        }

        // The same 5427 reader name is the secure-element slot when its ATR is a SAM's and the
        // reader itself otherwise.
        [Theory]
        [InlineData(new byte[] { 0x3B, 0x95, 0x96, 0x80, 0xB1, 0xFE, 0x55, 0x1F, 0xC7, 0x47, 0x72, 0x61, 0x63, 0x65, 0x13 }, true)]
        [InlineData(new byte[] { 0x3B, 0x95, 0x13, 0x81, 0x01, 0x80, 0x73, 0xFF, 0x01, 0x00, 0x0B }, false)]
        public void SamSlotIsToldApartByAtr(byte[] atr, bool isSamSlot)
        {
            var slot = new AtrOnly(atr);
            const string name = "HID OMNIKEY 5427 CK 0";

            // For each ATR, exactly one of the two providers must claim this reader name.
            Assert.Equal(isSamSlot, new SEProcessorSlotModelProvider().IsApplicable(VendorName.HID, ReaderPlatform.Apollo, name, slot));
            Assert.Equal(!isSamSlot, new OK5x27ReaderModelProvider().IsApplicable(VendorName.HID, ReaderPlatform.Apollo, name, slot));
        }

        // A SIM's ATR: TD1 offers T=0 and TD2 T=15, the global interface bytes, which is no protocol.
        [Fact]
        public void AtrWithGlobalInterfaceBytesAfterT0IsT0()
        {
            var atr = new AtrModel(new byte[] { 0x3B, 0x9F, 0x96, 0x80, 0x1F, 0xC7, 0x80, 0x31, 0xE0, 0x73, 0xFE, 0x21, 0x1B, 0x63, 0x3A, 0x20, 0x4E, 0x83, 0x00, 0x90, 0x00, 0x93 });

            Assert.Equal(IccProtocolType.T0, atr.IccProtocolType);
        }

        /// <summary>
        /// Answers only the ATR attribute; every other call throws, so IsApplicable has to decide
        /// from the ATR without connecting.
        /// </summary>
        private class AtrOnly : ICommunicationProvider
        {
            private readonly byte[] _atr;
            public AtrOnly(byte[] atr) => _atr = atr;
            public byte[] GetAttrib(string pcscReaderName, SmartCardAttributeId attrId) =>
                attrId == SmartCardAttributeId.AnswerToResetString ? _atr : throw new NotSupportedException();
            public void Connect(string pcscReaderName, AccessMode mode, ProtocolId protocol) => throw new NotSupportedException();
            public void Disconnect(string pcscReaderName, CardAction actionOnDispose) => throw new NotSupportedException();
            public void Reconnect(string pcscReaderName, AccessMode mode, ProtocolId protocol, CardAction actionOnDispose) => throw new NotSupportedException();
            public void SendRequest(string pcscReaderName, IRequest request) => throw new NotSupportedException();
            public byte[] Transmit(string pcscReaderName, byte[] rawBytes) => throw new NotSupportedException();
            public byte[] Control(string pcscReaderName, uint controlCode, byte[] rawBytes) => throw new NotSupportedException();
            public void SetAttrib(string pcscReaderName, SmartCardAttributeId attrId, byte[] attrVal) => throw new NotSupportedException();
            public void RenewContext() => throw new NotSupportedException();
        }
    }
}
