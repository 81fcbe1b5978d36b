/*
 * A decoded reply: an error flag, a 16-bit status word, payload bytes, and GetValue to extract the
 * value.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
    internal interface IResponse
    {
        public bool IsError { get; }
        public ushort StatusWord { get; }
        public byte[] PayloadBytes { get; }
        public byte[] GetValue();
    }
}
