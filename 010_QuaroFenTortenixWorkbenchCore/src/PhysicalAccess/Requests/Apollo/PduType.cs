/*
 * Byte codes for the message type of an Apollo request or reply.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    internal enum PduType : byte
    {
        GetRequest = 0,
        GetNextReuest = 1,
        SetRequest = 2,
        GetResponse = 3,
    }
}
