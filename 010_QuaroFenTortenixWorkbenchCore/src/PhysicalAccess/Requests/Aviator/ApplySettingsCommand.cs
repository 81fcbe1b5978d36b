/*
 * Builds a reader configuration control set request whose payload holds only an ApplyChanges
 * element, by overriding GenerateASN1Request from CommonSetRequest.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    internal class ApplySettingsCommand : CommonSetRequest
    {
        /// <summary>
        /// ApplySettingsCommand
        /// </summary>
        /// <param name="messageBuilder"></param>
        public ApplySettingsCommand(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            ASN1.Request asn1Request = Asn1ObjectsFactory.GenerateRequestUpToReaderConfigurationControlPayloadSetObject();
            // The factory builds the path only down to the payload set; this empty ApplyChanges
            // element is the one thing this command adds to it.
            asn1Request.ReaderInformationAPI.ReaderConfigurationControlSet.ReaderConfigurationControlPayloadSet.ApplyChanges = new ApplyChanges();
            return asn1Request;
        }
    }
}
