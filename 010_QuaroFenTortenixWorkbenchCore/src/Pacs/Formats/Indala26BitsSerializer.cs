/*
 * Converts a 12-bit facility code and 12-bit card number to and from a 26-bit stream, padded into
 * bytes. A leading even-parity bit covers the facility code and a trailing odd-parity bit covers
 * the card number. The two pipelines are built once in the static constructor; deserializing
 * verifies the length and both parity bits before reading the fields.
 */
using System;
using System.Collections;

namespace QuaroFen.Tortenix.Workbench.Core.Pacs.Formats
{
    public class Indala26BitsSerializer : IPacsSerializer<(ushort facilityCode, ushort cardNumber), byte[]>
    {
        private const int PacsStreamLength = 26;
        private const int FacilityCodeLength = 12;
        private const int CardNumberLength = 12;

        private static readonly IConverter<(ushort, ushort), byte[]> _serializer;
        private static readonly IConverter<byte[], (ushort, ushort)> _deserializer;

        public (ushort, ushort) Deserialize(byte[] input)
            => _deserializer.Convert(input);

        public byte[] Serialize((ushort, ushort) input)
            => _serializer.Convert(input);

        static Indala26BitsSerializer()
        {
            // Range.EndAt(12) is the 12 facility-code bits before the leading parity bit exists.
            // Range(13, 25) is positions 13–24 of the 25-bit stream after it, the card number, so
            // unlike the 37-bit format the two groups do not overlap.
            _serializer = new ConverterBuilder<(ushort facilityCode, ushort cardNumber), BitArray>()
                .AddConversion((input) =>
                {
                    // 4095 is 2^12 − 1, the largest value a 12-bit field holds.
                    input.facilityCode.VerifyMaximumInputValue(4095);
                    input.cardNumber.VerifyMaximumInputValue(4095);

                    BitArray result = new BitArray(0);

                    result.AddPacsData(input.facilityCode, 12);
                    result.AddPacsData(input.cardNumber, 12);

                    return result;
                })
                .AddParityBit(new DataConsistencyCheckOptions
                {
                    BitParityPosition = BitParityPosition.Begin,
                    ProtectedDataRanges = new Range[] { Range.EndAt(12) },
                    Parity = Parity.Even
                })
                .AddParityBit(new DataConsistencyCheckOptions
                {
                    BitParityPosition = BitParityPosition.End,
                    ProtectedDataRanges = new Range[] { new Range(13, 25) },
                    Parity = Parity.Odd
                })
                .AddFormatLengthVerification(PacsStreamLength)
                .AddPaddingGenerationStep()
                .AddToByteArrayConversionStep()
                .Build();

            // Range(1, 13) and Range(13, 25) are the same two groups counted with the leading
            // parity bit at position 0.
            _deserializer = new ConverterBuilder<byte[], BitArray>()
                .AddToBitArrayConversionStep()
                .AddPaddingRemovalStep()
                .AddFormatLengthVerification(PacsStreamLength)
                .AddParityBitVerification(new DataConsistencyCheckOptions
                {
                    BitParityPosition = BitParityPosition.Begin,
                    ProtectedDataRanges = new Range[] { new Range(1, 13) },
                    Parity = Parity.Even
                })
                .AddParityBitVerification(new DataConsistencyCheckOptions
                {
                    BitParityPosition = BitParityPosition.End,
                    ProtectedDataRanges = new Range[] { new Range(13, 25) },
                    Parity = Parity.Odd
                })
                .AddConversion<(ushort facilityCode, ushort cardNumber)>(input =>
                {
                    // Facility code occupies positions 1–12 and card number 13–24; position 25 is
                    // the odd-parity bit.
                    ushort facilityCode = input.GetPacsData<ushort>(1, 12);
                    ushort cardNumber = input.GetPacsData<ushort>(13, 12);

                    return (facilityCode, cardNumber);
                })
                .Build();
        }
    }
}
