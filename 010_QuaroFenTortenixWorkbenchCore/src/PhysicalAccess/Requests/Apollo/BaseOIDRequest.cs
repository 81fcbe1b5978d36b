/*
 * Base for requests that address one configuration value by OID. Subclasses set RequestOid,
 * PduType and PayloadItems in their constructors. GetRawRequest then frames a fixed command header
 * and a payload made of a three-byte status header followed by each item's encoding, in list
 * order.
 */
using System.Collections.Generic;
using System.IO;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Oid;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    internal abstract class BaseOIDRequest : Request
    {
        protected const byte Cla = 0xFF;
        protected const byte Ins = 0x68;
        /// <summary>
        /// P1 and P2 are still zero when the constructor copies them into CommandHeader. The bytes
        /// are copied by value, so setting P1 or P2 later leaves CommandHeader unchanged unless it
        /// is reassigned.
        /// </summary>
        protected byte P1;
        protected byte P2;

        protected byte[] CommandHeader { get; set; }
        protected byte[] PayloadHeader { get; set; }

        protected List<PayloadItem> PayloadItems = new List<PayloadItem>();
        protected PduType PduType;
        protected ErrorStatus ErrorStatus = ErrorStatus.NoError;
        protected byte ErrorIndex = 0;

        protected OidBuilder OidBuilder { get; }

        protected string RequestOid { get; set; }

        protected BaseOIDRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
            CommandHeader = new byte[] { Cla, Ins, P1, P2 };
            OidBuilder = new OidBuilder();
        }

        public override byte[] GetRawRequest()
        {
            return MessageBuilder.Build(CommandHeader, GetPayload(), 0);
        }

        private byte[] GetPayload()
        {
            // Rebuilt on every call, so the header reflects the current PduType, ErrorStatus and
            // ErrorIndex; with no payload items the payload is just these three bytes.
            PayloadHeader = new byte[] { (byte)PduType, (byte)ErrorStatus, ErrorIndex };
            using (var stream = new MemoryStream())
            {
                stream.Write(PayloadHeader, 0, PayloadHeader.Length);

                foreach(var payloadItem in PayloadItems)
                {
                    var encodedPayloadItem = payloadItem.Encode();
                    stream.Write(encodedPayloadItem, 0, encodedPayloadItem.Length);
                }
                return stream.ToArray();
            }
        }
    }
}
