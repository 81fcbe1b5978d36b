using System;
using System.Linq;
using DTMXGenerator;
using Xunit;
using ZXing.Common;
using ZXing.Datamatrix.Internal;

namespace Desktop.Tests.DTMXGenerator
{
    // 016's encoder keeps its working state in static fields: the classes that encode run one at a time.
    [Collection("DataMatrix")]
    public class DataMatrixEncodeTests
    {
        [Fact]
        public void AutoModeSymbolReadsBackAsTheText()
        {
            const string text = "Report 2026-12-14 ab/CD 0815";
            var symbol = new DataMatrix();
            symbol.Encode(text, EncodingType.Auto);

            Assert.Equal(text, new Decoder().decode(Bits(symbol)).Text);
        }

        // The largest symbol's data is split over eight blocks of 156 codewords and two of 155: each block's
        // error correction covers only its own codewords and sits where the interleave of whole blocks puts it.
        [Fact]
        public void LargestSymbolReadsBackAsTheText()
        {
            const string text = "Report 2026-12-14 ab/CD 0815";
            var symbol = new DataMatrix();
            symbol.Encode(text, MatrixSizes._144x144);

            Assert.Equal(144, symbol.Width);
            Assert.Equal(text, new Decoder().decode(Bits(symbol)).Text);
        }

        // Row 0 of the pixel array is the bottom row; ZXing counts rows from the top.
        private static BitMatrix Bits(DataMatrix symbol)
        {
            byte[,] pixels = symbol.PixelArray;
            var bits = new BitMatrix(symbol.Width, symbol.Height);
            for (int x = 0; x < symbol.Width; x++)
                for (int y = 0; y < symbol.Height; y++)
                    if (pixels[x, y] == 1)
                        bits[x, symbol.Height - 1 - y] = true;
            return bits;
        }

        // The reports' programming barcodes carry binary buffers (035 BarcodeReport): every byte reads back.
        [Fact]
        public void BufferOfEveryByteReadsBackUnchanged()
        {
            byte[] buffer = new byte[256];
            for (int i = 0; i < buffer.Length; i++)
                buffer[i] = (byte)i;
            var symbol = new DataMatrix();
            symbol.EncodeBuffer(buffer, EncodingType.Auto);

            Assert.Equal(buffer, new Decoder().decode(Bits(symbol)).Text.Select(c => (byte)c));
        }

        // C40, Text and X12 end of data and Upper Shift (ISO/IEC 16022): a single character is its ASCII
        // codeword; X12 writes two leftover values in ASCII after the unlatch; two leftover C40 values take
        // a Shift 1 pad; a byte of 128 or more is Shift 2, Upper Shift, then the C40 values of byte - 128,
        // or 235 and byte - 127 in ASCII when it ends the data.
        [Theory]
        [InlineData(new byte[] { 0x41 }, EncodingType.C40)]
        [InlineData(new byte[] { 0x41, 0x42 }, EncodingType.X12)]
        [InlineData(new byte[] { 0x41, 0xE1 }, EncodingType.C40)]
        [InlineData(new byte[] { 0xC1, 0x81, 0xA1, 0xE1, 0xFF, 0x41, 0x42 }, EncodingType.C40)]
        [InlineData(new byte[] { 0x41, 0xC1 }, EncodingType.C40)]
        public void C40TextAndX12BufferReadsBackUnchanged(byte[] buffer, EncodingType encType)
        {
            var symbol = new DataMatrix();
            symbol.EncodeBuffer(buffer, encType);

            Assert.Equal(buffer, new Decoder().decode(Bits(symbol)).Text.Select(c => (byte)c));
        }

        // "AB!" in C40 is A, B, Shift 2 and 0: the triple A, B, Shift 1 pad, then the unlatch and '!' in
        // ASCII; no triple may end in a shift whose value never follows.
        [Fact]
        public void C40LastShiftedCharacterLeavesNoDanglingShift()
        {
            byte[] final = new byte[3000];
            Encode.Ecncode(System.Text.Encoding.ASCII.GetBytes("AB!"), final, EncodingType.C40, -1, false);

            Assert.Equal(new byte[] { 230, 89, 217, 254, 34 }, final.Take(5));
        }

        [Fact]
        public void TextTooLongForTheLargestSymbolGivesTheSizeMessage()
        {
            var symbol = new DataMatrix();
            var ex = Assert.ThrowsAny<Exception>(() => symbol.Encode(new string('a', 3200), EncodingType.Auto));
            Assert.IsNotType<IndexOutOfRangeException>(ex);
            Assert.StartsWith("The amount of data to be encoded is greater than the maximum", ex.Message);
        }
    }
}
