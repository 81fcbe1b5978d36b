/*
 * Checks that a reader model reads and writes two enable switches as separate MIB settings,
 * talking to MibReader, a fake IReaderApi that keeps one value per OID. Each model call sends a
 * request from the factory through SendRequest. MibReader slices the raw request to find the
 * payload and the OID, stores the value on a set, and answers with the value it holds. The test
 * seeds both values beforehand, keyed by the hex form of each get request's OID.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using Xunit;

namespace Workbench.Tests.Readers
{
    // An Apollo model's settings through its capabilities and the Apollo MIB requests, answered by a
    // reader that keeps a value per OID (no pcscd needed).
    public class ApolloModelSettingsTests
    {
        // The iCLASS 15693 switch is its own MIB setting, apart from ISO 15693's.
        [Fact]
        public void ICLASS15693AndIso15693AreReadAndWrittenApart()
        {
            var requests = new ApolloRequestsFactory(new MessageBuilder());
            var reader = new MibReader(requests);
            // A switch's set request must carry the same OID as its get, or the lookup in
            // SendRequest throws KeyNotFoundException.
            reader.Values[MibReader.Oid(requests.CreateiClass15693EnableGetRequest())] = new byte[] { 0x01, 0x01, 0xFF };
            reader.Values[MibReader.Oid(requests.CreateIso15693EnableGetRequest())] = new byte[] { 0x01, 0x01, 0x00 };
            var model = new Ok5427Gen2ApolloReaderModel(reader, new ReaderCapabilitiesFactory(new FeatureProvidersFactory()), "SN-1");

            Assert.Equal((true, false), (model.GetiClass15693Enable(), model.GetIso15693Enable()));
            model.SetiClass15693Enable(false);
            model.SetIso15693Enable(true);
            // Each switch shows only its own write.
            Assert.Equal((false, true), (model.GetiClass15693Enable(), model.GetIso15693Enable()));
        }

        // Answers a MIB get with the OID's value and a set by storing it: PduType, ErrorStatus,
        // ErrorIndex, then the OID and the value.
        private sealed class MibReader : IReaderApi
        {
            public MibReader(IRequestsFactory requests) => RequestsFactory = requests;

            public Dictionary<string, byte[]> Values { get; } = new();

            public string ReaderName => "Tortenix Workbench Apollo 5427";

            public IRequestsFactory RequestsFactory { get; }

            public static string Oid(IRequest request) => Convert.ToHexString(Oid(Payload(request)));

            /// <summary>
            /// Drops the first five bytes and the last byte of the raw request, so a 20-byte
            /// request gives a 14-byte payload.
            /// </summary>
            private static byte[] Payload(IRequest request) => request.GetRawRequest()[5..^1];

            /// <summary>
            /// The byte at index 4 is a length. With payload[4] == 3 this takes indices 3 to 7,
            /// five bytes, so the result includes the bytes at indices 3 and 4.
            /// </summary>
            private static byte[] Oid(byte[] payload) => payload[3..(5 + payload[4])];

            public void SendRequest(IRequest request)
            {
                var payload = Payload(request);
                var oid = Oid(payload);
                // A set stores the rest of the payload after the OID bytes. With the five-byte OID
                // above, that is everything from index 8.
                if (payload[0] == (byte)PduType.SetRequest) Values[Convert.ToHexString(oid)] = payload[(3 + oid.Length)..];
                request.SetRawResponse([3, 0, 0, .. oid, .. Values[Convert.ToHexString(oid)], 0x90, 0x00]);
            }

            /// <summary>
            /// The model may use only SendRequest; any other call fails the test with
            /// NotSupportedException.
            /// </summary>
            public void Connect(AccessMode mode, ProtocolId protocolId) => throw new NotSupportedException();
            public void Disconnect(CardAction actionOnDispose) => throw new NotSupportedException();
            public void Reconnect(AccessMode mode, ProtocolId protocol, CardAction actionOnDispose) => throw new NotSupportedException();
            public byte[] Transmit(byte[] rawBytes) => throw new NotSupportedException();
            public byte[] Control(uint controlCode, byte[] rawBytes) => throw new NotSupportedException();
            public byte[] GetAttrib(SmartCardAttributeId attrId) => throw new NotSupportedException();
            public void SetAttrib(SmartCardAttributeId attrId, byte[] attrVal) => throw new NotSupportedException();
        }
    }
}
