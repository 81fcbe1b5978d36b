/*
 * Base for requests described as an ASN1.Request object. Subclasses build that object, and
 * GetRawRequest passes a freshly generated one to MessageBuilder.Build on every call; decoding the
 * response is left to subclasses.
 */
using BinaryNotes;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
    using Encoding = System.Text.Encoding;

    internal abstract class BaseASN1Request : Request
    {
        protected BaseASN1Request(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        protected abstract ASN1.Request GenerateASN1Request();

        public override byte[] GetRawRequest()
        {
            return MessageBuilder.Build(GenerateASN1Request());
        }
    }
}
