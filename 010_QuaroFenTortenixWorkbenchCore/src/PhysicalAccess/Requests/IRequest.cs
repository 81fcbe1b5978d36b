/*
 * One device request: it supplies its raw bytes, stores the raw reply given back, and decodes that
 * reply into an IResponse.
 */
using org.bn.attributes.constraints;
using org.bn.attributes;
using org.bn.coders;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
    internal interface IRequest
    {
        public byte[] GetRawRequest();
        
        public byte[] GetRawResponse();
        public void SetRawResponse(byte[] responseBytes);
        IResponse CheckAndDecodeResponse();
    }
}
