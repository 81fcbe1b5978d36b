using System;

namespace QuaroFen.Tortenix.Workbench.Core.Pacs.Formats;

public class Corporate1000_35BitsSerializer : IPacsSerializer<(ushort facilityCode, uint cardNumber), byte[]>
{
    /// <summary>
    /// 32 data bits plus three parity bits.
    /// </summary>
    private const int PacsStreamLength = 35;

    private const int FacilityCodeLength = 12;
    private const int CardNumberLength = 20;

    private static readonly IConverter<(ushort facilityCode, uint cardNumber), byte[]> _serializer =
        new ConverterBuilder<(ushort facilityCode, uint cardNumber), System.Collections.BitArray>()
            .AddConversion(input =>
            {
                // The limits match the field widths: 12 bits, at most 4095, and 20 bits, at most
                // 1048575.
                ConverterBuilderExtensions.VerifyMaximumInputValue(input.facilityCode, 0xFFFUL);
                ConverterBuilderExtensions.VerifyMaximumInputValue(input.cardNumber, 0xFFFFFUL);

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
                    ..2,
                    3..5,
                    6..8,
                    9..11,
                    FacilityCodeLength..14,
                    15..17,
                    18..CardNumberLength,
                    21..23,
                    24..26,
                    27..29,
                    30..32
                },
                Parity = Parity.Even
            })
            .AddParityBit(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.End,
                ProtectedDataRanges = new[]
                {
                    ..2,
                    3..5,
                    6..8,
                    9..11,
                    FacilityCodeLength..14,
                    15..17,
                    18..CardNumberLength,
                    21..23,
                    24..26,
                    27..29,
                    30..32
                },
                Parity = Parity.Odd
            })
            .AddParityBit(new DataConsistencyCheckOptions
            {
                BitParityPosition = BitParityPosition.Begin,
                ProtectedDataRanges = new[]
                {
                    0..34
                },
                Parity = Parity.Odd
            })
            .AddFormatLengthVerification(PacsStreamLength)
            .AddPaddingGenerationStep()
            .AddToByteArrayConversionStep()
            .Build();

    private static readonly IConverter<byte[], (ushort facilityCode, uint cardNumber)> _deserializer =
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
                // Data starts at bit 2, after two front parity bits.
                var facilityCode = input.GetPacsData<ushort>(2, FacilityCodeLength);
                var cardNumber = input.GetPacsData<uint>(2 + FacilityCodeLength, CardNumberLength);
                return (facilityCode, cardNumber);
            })
            .Build();

    public (ushort facilityCode, uint cardNumber) Deserialize(byte[] input)
    {
        return _deserializer.Convert(input);
    }

    public byte[] Serialize((ushort facilityCode, uint cardNumber) input)
    {
        return _serializer.Convert(input);
    }
}
