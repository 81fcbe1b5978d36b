/*
 * Reads and writes the reader's voltage sequence as a single byte. The getter wraps the byte in
 * VoltageSequence, and the setter sends EncodedSequence.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class VoltageSequenceFeatureProvider : BaseFeatureProvider<VoltageSequence>
    {
        public VoltageSequenceFeatureProvider(IReaderApi readerApi) : base(readerApi){}

        public override VoltageSequence GetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreateVoltageSequenceGetRequest();
            ReaderApi.SendRequest(request);
            // Only the first reply byte reaches the VoltageSequence constructor. An empty reply
            // throws InvalidOperationException.
            return new VoltageSequence(request.CheckAndDecodeResponse().GetValue().First());
        }

        public override void SetFeature(VoltageSequence value)
        {
            // The sequence goes out as a one-byte array holding EncodedSequence, mirroring the
            // single byte the getter reads.
            var request = ReaderApi.RequestsFactory.CreateVoltageSequenceSetRequest(new[] { value.EncodedSequence });
            ReaderApi.SendRequest(request);
            request.CheckAndDecodeResponse();
        }
    }
}
