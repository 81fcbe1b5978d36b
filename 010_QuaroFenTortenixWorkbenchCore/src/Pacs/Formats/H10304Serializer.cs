/*
 * Converts a facility code and card number to and from a 37-bit access-control stream: a leading
 * even-parity bit, 16 bits of facility code, 19 bits of card number and a trailing odd-parity bit,
 * padded and packed into bytes. Both pipelines are built once in the static constructor and shared
 * by all instances. Deserializing checks both parity bits before extracting the fields.
 */
using System;
using System.Collections;

namespace QuaroFen.Tortenix.Workbench.Core.Pacs.Formats
{
    public class H10304Serializer : IPacsSerializer<(ushort facilityCode, uint cardNumber), byte[]>
    {
        private const int PacsStreamLength = 37;
        private const int FacilityCodeLength = 16;
        private const int CardNumberLength = 19;

        private static readonly IConverter<(ushort, uint), byte[]> _serializer;
        private static readonly IConverter<byte[], (ushort, uint)> _deserializer;
        public (ushort, uint) Deserialize(byte[] input)
            => _deserializer.Convert(input);

        public byte[] Serialize((ushort, uint) input)
            => _serializer.Convert(input);
        static H10304Serializer()
        {
            // Range ends are exclusive. Range.EndAt(18) covers the first 18 data bits before the
            // leading parity bit is added. Range(18, 36) covers positions 18–35 of the 36-bit
            // stream after it, the last 18 data bits, so data bit 17 belongs to both groups.
            _serializer = new ConverterBuilder<(ushort facilityCode, uint cardNumber), BitArray>()
                .AddConversion((input) =>
                {
                    input.facilityCode.VerifyMaximumInputValue(ushort.MaxValue);
                    input.cardNumber.VerifyMaximumInputValue(524287); // 2^19-1

                    BitArray result = new BitArray(0);

                    // Facility code is appended first, then card number, giving 16 + 19 = 35 data
                    // bits.
                    result.AddPacsData(input.facilityCode, FacilityCodeLength);
                    result.AddPacsData(input.cardNumber, CardNumberLength);

                    return result;
                })
                .AddParityBit(new DataConsistencyCheckOptions
                {
                    BitParityPosition = BitParityPosition.Begin,
                    ProtectedDataRanges = new Range[] { Range.EndAt(18) },
                    Parity = Parity.Even
                })
                .AddParityBit(new DataConsistencyCheckOptions
                {
                    BitParityPosition = BitParityPosition.End,
                    ProtectedDataRanges = new Range[] { new Range(18, 36) },
                    Parity = Parity.Odd
                })
                .AddFormatLengthVerification(PacsStreamLength)
                .AddPaddingGenerationStep()
                .AddToByteArrayConversionStep()
                .Build();

            // Padding is removed before the 37-bit length check. The parity ranges here already
            // count the leading parity bit at position 0, so Range(1, CardNumberLength) means
            // positions 1–18.
            _deserializer = new ConverterBuilder<byte[], BitArray>()
                .AddToBitArrayConversionStep()
                .AddPaddingRemovalStep()
                .AddFormatLengthVerification(PacsStreamLength)
                .AddParityBitVerification(new DataConsistencyCheckOptions
                {
                    BitParityPosition = BitParityPosition.Begin,
                    ProtectedDataRanges = new Range[] { new Range(1, CardNumberLength) },
                    Parity = Parity.Even
                })
                .AddParityBitVerification(new DataConsistencyCheckOptions
                {
                    BitParityPosition = BitParityPosition.End,
                    ProtectedDataRanges = new Range[] { new Range(18, 36) },
                    Parity = Parity.Odd
                })
                .AddConversion<(ushort facilityCode, uint cardNumber)>(input =>
                {
                    // Position 0 is the even-parity bit, so the facility code spans 1–16 and the
                    // card number 17–35, leaving 36 for the odd-parity bit.
                    ushort facilityCode = input.GetPacsData<ushort>(1, FacilityCodeLength);
                    uint cardNumber = input.GetPacsData<uint>(17, CardNumberLength);

                    return (facilityCode, cardNumber);
                })
                .Build();
        }
    }
}
