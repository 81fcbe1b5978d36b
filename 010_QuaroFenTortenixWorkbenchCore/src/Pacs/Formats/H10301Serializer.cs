namespace QuaroFen.Tortenix.Workbench.Core.Pacs.Formats;

public class H10301Serializer : IPacsSerializer<(byte facilityCode, ushort cardNumber), byte[]>
{
    /// <summary>
    /// Layout: even parity, 8-bit site code, 16-bit card number, odd parity.
    /// </summary>
    private const int PacsStreamLength = 26;

    private const int FacilityCodeLength = 8;
    private const int CardNumberLength = 16;

    private static readonly IConverter<(byte facilityCode, ushort cardNumber), byte[]> _serializer =
        new ConverterBuilder<(byte facilityCode, ushort cardNumber), System.Collections.BitArray>()
            .AddConversion(input =>
            {
                ConverterBuilderExtensions.VerifyMaximumInputValue(input.facilityCode, 0xFFUL);
                ConverterBuilderExtensions.VerifyMaximumInputValue(input.cardNumber, 0xFFFFUL);

                var bitArray = new System.Collections.BitArray(0);
                bitArray.AddPacsData(input.facilityCode, 8);
                bitArray.AddPacsData(input.cardNumber, CardNumberLength);

                return bitArray;
            })
            .AddParityBit(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.Begin,
                ProtectedDataRanges = new[]
                {
                    ..12
                },
                Parity = Parity.Even
            })
            .AddParityBit(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.End,
                ProtectedDataRanges = new[]
                {
                    13..25
                },
                Parity = Parity.Odd
            })
            .AddFormatLengthVerification(PacsStreamLength)
            .AddPaddingGenerationStep()
            .AddToByteArrayConversionStep()
            .Build();

    private static readonly IConverter<byte[], (byte facilityCode, ushort cardNumber)> _deserializer =
        new ConverterBuilder<byte[], System.Collections.BitArray>()
            .AddToBitArrayConversionStep()
            .AddPaddingRemovalStep()
            .AddFormatLengthVerification(PacsStreamLength)
            .AddParityBitVerification(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.Begin,
                ProtectedDataRanges = new[]
                {
                    1..13
                },
                Parity = Parity.Even
            })
            .AddParityBitVerification(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.End,
                ProtectedDataRanges = new[]
                {
                    13..25
                },
                Parity = Parity.Odd
            })
            .AddConversion(input =>
            {
                // Site code directly after the leading parity bit.
                var facilityCode = input.GetPacsData<byte>(1, 8);
                var cardNumber = input.GetPacsData<ushort>(9, CardNumberLength);
                return (facilityCode, cardNumber);
            })
            .Build();

    public (byte facilityCode, ushort cardNumber) Deserialize(byte[] input)
    {
        return _deserializer.Convert(input);
    }

    public byte[] Serialize((byte facilityCode, ushort cardNumber) input)
    {
        return _serializer.Convert(input);
    }
}
