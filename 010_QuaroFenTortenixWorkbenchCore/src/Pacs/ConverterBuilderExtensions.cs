using System;
using System.Collections;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Pacs;

internal static class ConverterBuilderExtensions
{
    /// <summary>
    /// Appends a step that packs bits into bytes, most significant bit first; a trailing partial
    /// byte is kept and zero-filled in its low bits.
    /// </summary>
    public static IConverterBuilder<T, byte[]> AddToByteArrayConversionStep<T>(this IConverterBuilder<T, BitArray> builder)
    {
        return builder.AddConversion(ConvertFromBitArrayToByteArray);
    }

    private static byte[] ConvertFromBitArrayToByteArray(BitArray input)
    {
        // Rounds up, so 35 bits give 4 full bytes plus 1, that is 5 bytes.
        var output = new byte[input.Count / 8 + (input.Count % 8 > 0 ? 1 : 0)];

        for (var i = 0; i < input.Length; i++)
            output[i / 8] = (byte)(output[i / 8] | (input[i] ? 128 >> (i % 8) : 0));

        return output;
    }

    public static IConverterBuilder<byte[], BitArray> AddToBitArrayConversionStep(this ConverterBuilder<byte[], BitArray> builder)
    {
        return builder.AddConversion(ConvertFromByteArrayToBitArray);
    }

    /// <summary>
    /// Inverse of the byte packing: every byte yields 8 bits, most significant first, so the result
    /// length is always a multiple of 8.
    /// </summary>
    public static BitArray ConvertFromByteArrayToBitArray(byte[] input)
    {
        var output = new BitArray(input.Length * 8, default);

        for (var i = 0; i < output.Length; i++)
        {
            var mask = 128 >> (i % 8);
            var data = input[i / 8];
            output[i] = (mask & data) != 0;
        }

        return output;
    }

    public static IConverterBuilder<T, BitArray> AddPaddingGenerationStep<T>(this IConverterBuilder<T, BitArray> builder)
    {
        return builder.AddConversion(AddPadding);
    }

    private static BitArray AddPadding(BitArray input)
    {
        // Fill bits needed to reach a whole byte: 26 bits give pad 6, 32 bits give pad 0.
        var pad = (8 - (input.Count % 8)) % 8;

        // Grows the stream by a leading header byte plus the fill bits; the new bits start out
        // false.
        input.Length += 8 + pad;

        // LeftShift changes the array in place and returns it, so output and input are the same
        // object and the header is written into the first 8 bits below.
        var output = input.LeftShift(8);

        // The header byte holds the fill count, most significant bit first.
        for (var i = 1; i <= 8; i++)
            input[i - 1] = (pad & (1 << (8 - i))) != 0;

        return output;
    }

    public static IConverterBuilder<T, BitArray> AddPaddingRemovalStep<T>(this IConverterBuilder<T, BitArray> builder)
    {
        return builder.AddConversion(RemovePadding);
    }

    /// <summary>
    /// Reads the header byte written by AddPadding, then drops it together with that many trailing
    /// fill bits.
    /// </summary>
    private static BitArray RemovePadding(BitArray input)
    {
        var padding = 0;
        for (var i = 1; i <= 8; i++)
            padding |= input[i - 1] ? 1 << (8 - i) : 0;

        // Shifting right by 8 moves the header out of the front; the bits left free at the end are
        // cut off with the fill bits.
        var output = input.RightShift(8);
        // A header above 8 can make this length negative, and the BitArray length setter then
        // throws.
        output.Length = output.Count - (8 + padding);

        return output;
    }

    public static IConverterBuilder<T, BitArray> AddFormatLengthVerification<T>(this IConverterBuilder<T, BitArray> builder, int expectedLength)
    {
        return builder.AddConversion(VerifyFormatLength, expectedLength);
    }

    private static BitArray VerifyFormatLength(BitArray input, int expectedLength)
    {
        if (input.Count != expectedLength)
            throw new PacsFormatException($"Incorrect PACS data length, expected {expectedLength} bits but was {input.Count} bits.");

        return input;
    }

    public static IConverterBuilder<T, BitArray> AddParityBitVerification<T>(this IConverterBuilder<T, BitArray> builder, DataConsistencyCheckOptions options)
    {
        return builder.AddConversion(VerifyDataConsistency, options);
    }

    private static BitArray VerifyDataConsistency(BitArray input, DataConsistencyCheckOptions options)
    {
        var inputAsArray = new bool[input.Count];
        input.CopyTo(inputAsArray, 0);

        // Ranges are read against the finished stream, with the parity bit already in place.
        var parityCount = options.ProtectedDataRanges.Sum(r => inputAsArray[r].Sum(bit => bit ? 1 : 0));
        // The expected parity bit is whatever makes the protected ones plus the parity bit come
        // out even or odd.
        var isParityOdd = options.Parity switch
        {
            Parity.Even => parityCount % 2 == 1,
            Parity.Odd => parityCount % 2 == 0,
            _ => throw new InvalidOperationException("Parity can be either even or odd.")
        };

        var parityIndex = 0;
        if (options.BitParityPosition == BitParityPosition.End)
            parityIndex = input.Count - 1;

        if (isParityOdd != input[parityIndex])
            throw new PacsFormatException($"PACS data corrupted, data consistency check failed.");

        return input;
    }

    public static IConverterBuilder<T, BitArray> AddParityBit<T>(this IConverterBuilder<T, BitArray> builder, DataConsistencyCheckOptions options)
    {
        return builder.AddConversion(SetDataConsistencyCheck, options);
    }

    /// <summary>
    /// Appends one parity bit at the front or the end. Ranges refer to the data before this bit is
    /// added.
    /// </summary>
    private static BitArray SetDataConsistencyCheck(BitArray input, DataConsistencyCheckOptions options)
    {
        input.Length += 1;

        if (options.BitParityPosition == BitParityPosition.Begin)
            input = input.LeftShift(1);

        var inputAsArray = new bool[input.Count];
        input.CopyTo(inputAsArray, 0);

        var parityCount = options.ProtectedDataRanges.Sum(r =>
        {
            // Inserting a bit at the front moves every data bit up by one, so the ranges move with
            // them.
            var range = options.BitParityPosition == BitParityPosition.Begin
                ? new Range(r.Start.Value + 1, r.End.Value + 1)
                : r;

            return inputAsArray[range].Sum(bit => bit ? 1 : 0);
        });

        var isParityOdd = options.Parity switch
        {
            Parity.Even => parityCount % 2 == 1,
            Parity.Odd => parityCount % 2 == 0,
            _ => throw new InvalidOperationException("Parity can be either even or odd.")
        };

        if (options.BitParityPosition == BitParityPosition.Begin)
            input[0] = isParityOdd;
        else
            input[^1] = isParityOdd;

        return input;
    }

    /// <summary>
    /// Appends the low count bits of parameter, most significant first; a null input starts a new
    /// array.
    /// </summary>
    public static BitArray AddPacsData<T>(this BitArray input, T parameter, int count) where T : IConvertible
    {
        var excessIndex = 0;

        if (input != null)
        {
            excessIndex = input.Count;
            input.Length += count;
        }
        else
        {
            input = new BitArray(count);
        }

        for (var i = 1; i <= count; i++)
            input[excessIndex++] = ((long)Convert.ToUInt64(parameter) & (1L << (count - i))) != 0L;

        return input;
    }

    /// <summary>
    /// Reads count bits starting at index, most significant first. Convert.ChangeType throws
    /// OverflowException if the value does not fit T.
    /// </summary>
    public static T GetPacsData<T>(this BitArray input, int index, int count) where T : IConvertible
    {
        var value = 0ul;

        for (var i = 0; i < count; i++)
            value |= (ulong)(input[i + index] ? 1L << (count - 1 - i) : 0L);

        return (T)Convert.ChangeType(value, typeof(T));
    }

    public static void VerifyMaximumInputValue<T>(this T parameter, ulong maximumValue) where T : IConvertible
    {
        // Runs before any bits are written, because AddPacsData would otherwise drop the high bits
        // without warning.
        if (Convert.ToUInt64(parameter) > maximumValue)
            throw new InvalidOperationException($"Parameter value: {parameter} exceed maximum value: {maximumValue}");
    }
}
