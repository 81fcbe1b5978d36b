/*
 * Reads the stored reader password as ASCII text. It sends a get request, decodes the reply, and
 * then parses a fixed layout: a status byte at index 1, a length at index 13 and the text from
 * index 14.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System.Linq;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.PasswordProviders
{
    class GetPasswordFeatureProvider : BaseFeatureProvider<string>
    {
        public GetPasswordFeatureProvider(IReaderApi readerApi) : base(readerApi) { }

        public override string GetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreateGetPasswordRequest();
            ReaderApi.SendRequest(request);
            var responseData = request.CheckAndDecodeResponse().GetValue();

            return ParseResponse(responseData);
        }

        /// <summary>
        /// Parses the decoded reply data. ElementAt throws ArgumentOutOfRangeException if the reply
        /// has fewer than three bytes.
        /// </summary>
        private string ParseResponse(byte[] rawResponse)
        {
            var p1 = rawResponse.ElementAt(0);
            var p2 = rawResponse.ElementAt(1);
            var lp = rawResponse.ElementAt(2);

            // A nonzero byte at index 1 means the reader refused the readout.
            if(p2!=0)
            { 
                throw new PasswordNotRetrievedException("Password not retrieved. Readout might be blocked by security conditions.");
            }

            // The length byte selects how many bytes are decoded. For example, a value of 5
            // decodes indices 14 through 18. A reply too short for that range makes GetString
            // throw ArgumentOutOfRangeException.
            var dataLength = rawResponse[13];
            return Encoding.ASCII.GetString(rawResponse, 14, dataLength);
        }
    }
}
