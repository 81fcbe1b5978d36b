/*
 * Base for responses that need at least four raw bytes. The base constructor applies its two-byte
 * check first and this one second, so a three-byte reply passes the first check and throws
 * SerializationException here.
 */
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
    using Encoding = System.Text.Encoding;

    internal abstract class MinimalValidResponse : Response
    {
        private const int MinimalResponseLength = 4;

        protected MinimalValidResponse(IMessageBuilder messageBuilder, byte[] rawResponse)
            : base(messageBuilder, rawResponse)
        {
            if (rawResponse.Length < MinimalResponseLength) 
            {
                throw new SerializationException(
                    $"Raw response contains too few items: {rawResponse.Length}, " +
                    $"since at least {MinimalResponseLength} are expected.");
            }
        }
    }
}
