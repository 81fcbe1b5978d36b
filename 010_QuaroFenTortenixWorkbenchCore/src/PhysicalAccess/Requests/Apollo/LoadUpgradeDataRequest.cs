/*
 * Frames one block of upgrade data for the reader and returns the reply as a raw response without
 * checking it.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo;

internal class LoadUpgradeDataRequest : Request
{
    public LoadUpgradeDataRequest(IMessageBuilder messageBuilder, byte[] data)
        : base(messageBuilder)
    {
        _data = data;
    }

    private readonly byte[] _data;
    private static readonly byte[] Header = { 0xFF, 0x68, 0x0A, 0x01 };

    /// <summary>
    /// Example: 3 data bytes give FF 68 0A 01 03 followed by the data; the length cast keeps only
    /// the low 8 bits, so 256 bytes would be announced as 0.
    /// </summary>
    public override byte[] GetRawRequest() => Header.Concat(new[] { (byte)_data.Length }).Concat(_data).ToArray();

    public override IResponse CheckAndDecodeResponse() => new RawResponse(MessageBuilder, GetRawResponse());
}
