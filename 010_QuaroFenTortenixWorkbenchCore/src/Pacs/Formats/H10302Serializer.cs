namespace QuaroFen.Tortenix.Workbench.Core.Pacs.Formats;

public class H10302Serializer : IPacsSerializer<ulong, byte[]>
{
    /// <summary>
    /// 35-bit card number between a leading even parity bit and a trailing odd parity bit.
    /// </summary>
    private const int  PacsStreamLength = 37;

    private const int CardNumberLength = 35;

    private static readonly IConverter<ulong, byte[]> _serializer =
        new ConverterBuilder<ulong, System.Collections.BitArray>()
            .AddConversion(input =>
            {
                // 0x7FFFFFFFF is the largest value that fits in 35 bits.
                ConverterBuilderExtensions.VerifyMaximumInputValue(input, 0x7FFFFFFFFUL);

                var bitArray = new System.Collections.BitArray(0);
                bitArray.AddPacsData(input, CardNumberLength);

                return bitArray;
            })
            .AddParityBit(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.Begin,
                ProtectedDataRanges = new[]
                {
                    ..18
                },
                Parity = Parity.Even
            })
            .AddParityBit(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.End,
                ProtectedDataRanges = new[]
                {
                    18..36
                },
                Parity = Parity.Odd
            })
            .AddFormatLengthVerification(PacsStreamLength)
            .AddPaddingGenerationStep()
            .AddToByteArrayConversionStep()
            .Build();

    private static readonly IConverter<byte[], ulong> _deserializer =
        new ConverterBuilder<byte[], System.Collections.BitArray>()
            .AddToBitArrayConversionStep()
            .AddPaddingRemovalStep()
            .AddFormatLengthVerification(PacsStreamLength)
            .AddParityBitVerification(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.Begin,
                ProtectedDataRanges = new[]
                {
                    1..19
                },
                Parity = Parity.Even
            })
            .AddParityBitVerification(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.End,
                ProtectedDataRanges = new[]
                {
                    18..36
                },
                Parity = Parity.Odd
            }).AddConversion(input => input.GetPacsData<ulong>(1, CardNumberLength))
            .Build();

    public byte[] Serialize(ulong input)
    {
        return _serializer.Convert(input);
    }

    public ulong Deserialize(byte[] input)
    {
        return _deserializer.Convert(input);
    }
}
