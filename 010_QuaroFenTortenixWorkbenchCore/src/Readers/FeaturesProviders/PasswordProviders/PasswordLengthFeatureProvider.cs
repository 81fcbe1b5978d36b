/*
 * Reads and sets the configured password length. The getter takes the value from index 14 of the
 * reply. The setter treats any reply that is not exactly 15 bytes long as a failure.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.PasswordProviders
{
    class PasswordLengthFeatureProvider : BaseFeatureProvider<uint>
    {
        public PasswordLengthFeatureProvider(IReaderApi readerApi) : base(readerApi) { }

        public override uint GetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreatePasswordLengthGetRequest();
            ReaderApi.SendRequest(request);
            // Widens the single byte at index 14 to uint. A reply shorter than 15 bytes throws
            // IndexOutOfRangeException.
            return request.CheckAndDecodeResponse().GetValue()[14];
        }

        public override void SetFeature(uint value)
        {
            // The cast keeps only the low 8 bits, so 300 is sent as 44.
            var request = ReaderApi.RequestsFactory.CreatePasswordLengthSetRequest((byte)value);
            ReaderApi.SendRequest(request);

            var response = request.CheckAndDecodeResponse().GetValue();
            // Success is judged only by the 15-byte length, not by the content of the reply.
            if (response.Length != 15)
            {
                throw new PasswordRelatedException("Could not set password length.");
            }
        }
    }
}
