/*
 * Logs in to the reader with a password. The string is sent as ASCII bytes in a login request, and
 * the reply's status word is compared with the security-condition code to detect a rejected
 * password.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.PasswordProviders
{
    class LoginFeatureProvider : BaseFeatureProvider<string>
    {
        /// <summary>
        /// Holds the same constructor argument given to the base. The request is built through
        /// ReaderApi but sent through this field.
        /// </summary>
        private IReaderApi readerApi;

        public LoginFeatureProvider(IReaderApi readerApi) : base(readerApi)
        {
            this.readerApi = readerApi;
        }

        /// <summary>
        /// The status word that marks the login as rejected.
        /// </summary>
        const UInt16 SecurityConditionNotSatisfied = 0x6982;

        public override void SetFeature(string value)
        {
            // A null password throws ArgumentNullException from the encoder. Non-ASCII characters
            // become '?'.
            var pwdAsAscii = Encoding.ASCII.GetBytes(value);
            IRequest request = ReaderApi.RequestsFactory.CreateLoginRequest(pwdAsAscii);
            readerApi.SendRequest(request);
            var response = request.CheckAndDecodeResponse();
            // Only this one status word becomes SecurityConditionNotSatisfiedException. This
            // method raises nothing itself for any other status word.
            if (response.StatusWord == SecurityConditionNotSatisfied)
            {
                throw new SecurityConditionNotSatisfiedException();
            }
        }
    }
}
