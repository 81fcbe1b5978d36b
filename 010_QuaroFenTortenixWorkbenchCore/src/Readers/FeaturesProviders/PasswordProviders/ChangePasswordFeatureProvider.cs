/*
 * Changes the reader password. The old and new strings are encoded as ASCII and sent in one
 * request. Success is judged by the first two bytes of the decoded reply, and any other reply
 * throws PasswordChangeException.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.PasswordProviders
{
    class ChangePasswordFeatureProvider : BaseFeatureProvider<(string old, string newPwd)>
    {
        /// <summary>
        /// Holds the constructor argument that was also passed to the base. The request is created
        /// through ReaderApi but sent through this field.
        /// </summary>
        private IReaderApi readerApi;

        public ChangePasswordFeatureProvider(IReaderApi readerApi) : base(readerApi)
        {
            this.readerApi = readerApi;
        }

        public override void SetFeature((string old, string newPwd) value)
        {
            // ASCII encoding turns each non-ASCII character into '?'. A null string throws
            // ArgumentNullException.
            var oldData = Encoding.ASCII.GetBytes(value.old);
            var newData = Encoding.ASCII.GetBytes(value.newPwd);

            var request = ReaderApi.RequestsFactory.CreateChangePasswordRequest(oldData, newData);
            readerApi.SendRequest(request);

            var data = request.CheckAndDecodeResponse().GetValue();
            // Success needs byte 0 to be 0x03 and byte 1 to be 0x00. A reply shorter than two
            // bytes throws IndexOutOfRangeException instead.
            if (data[0] != 0x03 || data[1] != 0x00)
            {
                throw new PasswordChangeException("Could not change password.");
            }
        }
    }
}
