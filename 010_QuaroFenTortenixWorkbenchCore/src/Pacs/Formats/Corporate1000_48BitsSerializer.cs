namespace QuaroFen.Tortenix.Workbench.Core.Pacs.Formats;

public class Corporate1000_48BitsSerializer : IPacsSerializer<(uint facilityCode, uint identificationNumber), byte[]>
{
    /// <summary>
    /// 45 data bits plus three parity bits.
    /// </summary>
    private const int PacsStreamLength = 48;

    private const int FacilityCodeLength = 22;
    private const int CardNumberLength = 23;

    private static readonly IConverter<(uint facilityCode, uint cardNumber), byte[]> _serializer =
        new ConverterBuilder<(uint facilityCode, uint cardNumber), System.Collections.BitArray>()
            .AddConversion(input =>
            {
                // Limits match the widths: 22 bits, at most 4194303, and 23 bits, at most 8388607.
                ConverterBuilderExtensions.VerifyMaximumInputValue(input.facilityCode, 0x3FFFFFUL);
                ConverterBuilderExtensions.VerifyMaximumInputValue(input.cardNumber, 0x7FFFFFUL);

                var bitArray = new System.Collections.BitArray(0);
                bitArray.AddPacsData(input.facilityCode, FacilityCodeLength);
                bitArray.AddPacsData(input.cardNumber, CardNumberLength);

                return bitArray;
            })
            .AddParityBit(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.Begin,
                ProtectedDataRanges = new[]
                {
                    1..3, 4..6, 7..9,
                    10..12, 13..15, 16..18,
                    19..21, FacilityCodeLength..24, 25..27,
                    28..30, 31..33, 34..36,
                    37..39, 40..42, 43..45
                },
                Parity = Parity.Even
            })
            .AddParityBit(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.End,
                ProtectedDataRanges = new[]
                {
                    1..3, 4..6, 7..9,
                    10..12, 13..15, 16..18,
                    19..21, FacilityCodeLength..24, 25..27,
                    28..30, 31..33, 34..36,
                    37..39, 40..42, 43..45
                },
                Parity = Parity.Odd
            })
            .AddParityBit(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.Begin,
                ProtectedDataRanges = new[]
                {
                    0..47
                },
                Parity = Parity.Odd
            })
            .AddFormatLengthVerification(PacsStreamLength)
            .AddPaddingGenerationStep()
            .AddToByteArrayConversionStep()
            .Build();

    private static readonly IConverter<byte[], (uint facilityCode, uint cardNumber)> _deserializer =
        new ConverterBuilder<byte[], System.Collections.BitArray>()
            .AddToBitArrayConversionStep()
            .AddPaddingRemovalStep()
            .AddFormatLengthVerification(PacsStreamLength)
            .AddParityBitVerification(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.Begin,
                ProtectedDataRanges = new[]
                {
                    1..PacsStreamLength
                },
                Parity = Parity.Odd
            })
            .AddConversion(input =>
            {
                var facilityCode = input.GetPacsData<uint>(2, FacilityCodeLength);
                // 2 front parity bits plus the 22-bit site code put the card number at bit 24.
                var cardNumber = input.GetPacsData<uint>(24, CardNumberLength);
                return (facilityCode, cardNumber);
            })
            .Build();

    public (uint facilityCode, uint identificationNumber) Deserialize(byte[] input)
    {
        return _deserializer.Convert(input);
    }

    public byte[] Serialize((uint facilityCode, uint identificationNumber) input)
    {
        return _serializer.Convert(input);
    }
}
