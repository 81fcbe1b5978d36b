/*
 * Turns input bytes into ECC200 data codewords in one of four encodations, then pads them to fill
 * a symbol. Ecncode resets the static state and optionally writes the reader-programming codeword
 * 234. It then calls one encoder, asks ExactMatching for the symbol, and adds pad codewords up to
 * that symbol's MaxBytes. The encoders write through the shared finalPos. NonasciiEncotation also
 * calls ExactMatching partway through to decide how to end a C40, Text or X12 run. ExactMatching
 * throws when the data exceeds the largest symbol or the size the caller fixed.
 */
namespace DTMXGenerator
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// This class performs the most of the encodation stuf, like coding the data in differents modes and padding the codewords to the symbol size.
    /// </summary>
    public class Encode
    {
        /// <summary>
        /// Next free index in the output. Every encoder and Ecncode advance it, and it ends as the
        /// codeword count.
        /// </summary>
        private static int finalPos = 0;
        private static string basicSet = "";
        private static string shift2Set = "";
        private static string shift3Set = "";
        /// <summary>
        /// The size chosen by ExactMatching; givenSymbolID below is the size the caller fixed, or
        /// -1.
        /// </summary>
        private static int matchingSymbolID = -1;
        private static int givenSymbolID = -1;
        /// <summary>
        /// Set once NonasciiEncotation has ended its run in ASCII, so no further unlatch is
        /// written.
        /// </summary>
        private static bool backToAscii = false;

        public static int Ecncode(byte[] source, byte[] final, EncodingType encType, int symbolID, bool isProgramming)
        {
            givenSymbolID = symbolID;
            finalPos = 0;
            matchingSymbolID = -1;

            if (isProgramming)
            {
                final[finalPos++] = 234;
            }

            switch (encType)
            {
                case EncodingType.Ascii:
                    AsciiEncotation(source, final);
                    break;
                case EncodingType.C40:
                case EncodingType.Text:
                case EncodingType.X12:
                    NonasciiEncotation(source, final, encType);
                    break;
                case EncodingType.Base256:
                    Base256Encoder(source, final);
                    break;
            }
            // Picks the symbol. A count too large for it throws here, before any padding.
            ExactMatching(finalPos, out matchingSymbolID, givenSymbolID);
            if (finalPos < DTMXEncoder.ecc200AllMatrixSizes[matchingSymbolID].MaxBytes)
            {
                // The first pad is the plain value 129.
                final[finalPos++] = 0x81;
            }
            for (; finalPos < DTMXEncoder.ecc200AllMatrixSizes[matchingSymbolID].MaxBytes; )
            {
                // Later pads are scrambled by their 1-based position. At finalPos 5, position 6
                // gives 149*6 % 253 = 135, so the value is 129 + 136 = 265, which wraps to 11.
                int val = 129 + (((149 * (finalPos + 1)) % 253) + 1);
                if (val > 254)
                {
                    val = val - 254;
                }
                final[finalPos++] = (byte)val;
            }
            return matchingSymbolID;
        }

        /// <summary>
        /// Two digits in a row become one codeword, so "12" becomes 142. Other bytes up to 127
        /// become value + 1. Higher bytes take two codewords: 235, then value - 127.
        /// </summary>
        private static void AsciiEncotation(byte[] barcode, byte[] result)
        {
            for (int i = 0; i < barcode.Length; i++)
            {
                if (barcode[i] < 128)
                {
                    // A digit pair needs a following byte, so a digit at the end is encoded on its
                    // own.
                    if (i + 1 < barcode.Length)
                    {
                        int val;
                        if (char.IsDigit((char)barcode[i]) && char.IsDigit((char)barcode[i + 1]) &&
                            int.TryParse(((char)barcode[i]).ToString() + ((char)barcode[i + 1]).ToString(), out val))
                        {
                            result[finalPos++] = (byte)(val + 130);
                            ++i;
                            continue;
                        }
                    }
                    result[finalPos++] = (byte)(barcode[i] + 1);
                }
                else
                {
                    // For example, byte 200 becomes 235 followed by 73.
                    result[finalPos++] = 235;
                    result[finalPos++] = (byte)(barcode[i] - 127);
                }
            }
        }

        /// <summary>
        /// Packs C40, Text or X12 values three at a time into two codewords after the latch. It
        /// then ends the run so that it either returns to ASCII or exactly fills the symbol.
        /// </summary>
        private static void NonasciiEncotation(byte[] barcode, byte[] result, EncodingType encType)
        {
            backToAscii = false;
            // Basic values are index + 3: space is 3, '0' is 4 and the first letter is 14. Text
            // uses lowercase letters here; C40 and X12 use uppercase.
            basicSet = encType == EncodingType.Text ? " 0123456789abcdefghijklmnopqrstuvwxyz" : " 0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // In the shift 3 set, Text holds the uppercase letters and C40 the lowercase ones; X12
            // has none.
            shift3Set = encType == EncodingType.Text ? "`ABCDEFGHIJKLMNOPQRSTUVWXYZ{|}~" : (encType == EncodingType.C40 ? "`abcdefghijklmnopqrstuvwxyz{|}~" : "");

            // The latch codeword is 239 for Text, 230 for C40 and 238 for X12.
            result[finalPos++] = (byte)(encType == EncodingType.Text ? 239 : (encType == EncodingType.C40 ? 230 : 238));

            shift2Set = "!\"#$%&'()*+,-./:;<=>?@[\\]^_";

            List<byte> NonasciiBuffer = new List<byte>();

            for (int index = 0; index < barcode.Length; ++index)
            {
                byte letter = barcode[index];
                int basicVal = basicSet.IndexOf((char)letter);
                int shift2Val = shift2Set.IndexOf((char)letter);
                int shift3Val = shift3Set.IndexOf((char)letter);

                // Each byte yields either one basic value or a shift value (0, 1 or 2) followed by
                // its value in that set. Control bytes 0–31 go through shift 1, and 127 goes
                // through shift 3 as value 31.
                if (basicVal >= 0)
                {
                    NonasciiBuffer.Add((byte)(basicVal + 3));
                }
                else if (encType == EncodingType.X12)
                {
                    throw (new Exception("'" + ((char)letter).ToString() + (string)Properties.DTMXGeneratorRes.CanNotEncodeWithX12));
                }
                else if (shift2Val >= 0)
                {
                    NonasciiBuffer.Add(1);
                    NonasciiBuffer.Add((byte)shift2Val);
                }
                else if (letter >= 0 && letter <= 31)
                {
                    NonasciiBuffer.Add(0);
                    NonasciiBuffer.Add(letter);
                }
                else if (shift3Val >= 0 || letter == 127)
                {
                    NonasciiBuffer.Add(2);
                    byte val = (letter == 127 ? (byte)31 : (byte)shift3Val);
                    NonasciiBuffer.Add(val);
                }
                else if (letter >= 128)
                {
                    if (encType == EncodingType.X12)
                    {
                        return;
                    }
                    NonasciiBuffer.Add(1); /* Shift 2 */
                    NonasciiBuffer.Add(30); /* Upper shift */
                    if (basicSet.IndexOf((char)(letter - 128)) >= 0)
                    {
                        NonasciiBuffer.Add((byte)(basicSet.IndexOf((char)(letter - 128)) + 3));
                    }
                    else if (letter - 128 >= 0 && letter - 128 <= 31)
                    {
                        NonasciiBuffer.Add(0);
                        NonasciiBuffer.Add((byte)(letter - 128));
                    }
                    else if (shift2Set.IndexOf((char)(letter - 128)) >= 0)
                    {
                        NonasciiBuffer.Add(1);
                        NonasciiBuffer.Add((byte)shift2Set.IndexOf((char)(letter - 128)));
                    }
                    else if (shift3Set.IndexOf((char)(letter - 128)) >= 0 || letter == 255)
                    {
                        NonasciiBuffer.Add(2);
                        NonasciiBuffer.Add((byte)(letter == 255 ? 31 : shift3Set.IndexOf((char)(letter - 128))));
                    }
                }
                // If the last character leaves two values pending after its triples, a 0 value
                // completes the triple. X12 is excluded.
                if (NonasciiBuffer.Count % 3 == 2 && index + 1 == barcode.Length && encType != EncodingType.X12)
                {
                    NonasciiBuffer.Add(0);
                }
                // A shifted last character whose second value would be left alone is written in
                // ASCII below: its shift, the third value of a triple, becomes the 0 pad.
                if (NonasciiBuffer.Count % 3 == 1 && index + 1 == barcode.Length && letter < 128 && basicVal < 0)
                {
                    NonasciiBuffer[NonasciiBuffer.Count - 2] = 0;
                }

                // Each triple becomes 1600*a + 40*b + c + 1, written as two bytes. In C40, "ABC"
                // is 14, 15, 16, giving 23017, which is written as 89 and 233.
                while (NonasciiBuffer.Count >= 3)
                {
                    int val = NonasciiBuffer[0] * 1600 + NonasciiBuffer[1] * 40 + NonasciiBuffer[2] + 1;
                    result[finalPos++] = (byte)(val >> 8);
                    result[finalPos++] = (byte)(val & 0xFF);
                    NonasciiBuffer.RemoveRange(0, 3);
                }

                // X12 has no pad value: two leftover values after the last character are written in
                // ASCII after the unlatch.
                if (NonasciiBuffer.Count == 2 && index + 1 == barcode.Length)
                {
                    result[finalPos++] = 254;
                    result[finalPos++] = (byte)(barcode[index - 1] + 1);
                    result[finalPos++] = (byte)(letter + 1);
                    backToAscii = true;
                }

                // With one value left, the last character goes out in ASCII.
                if (NonasciiBuffer.Count == 1 && index + 1 == barcode.Length)
                {
                    if (letter < 128)
                    {
                        // A single-character input drops its latch: finalPos steps back and the
                        // latch codeword is overwritten, so the symbol is plain ASCII.
                        if (barcode.Length == 1)
                        {
                            result[--finalPos] = (byte)(letter + 1);
                            finalPos++;
                            backToAscii = true;
                        }
                        else if (ExactMatching(finalPos + 1, out matchingSymbolID, givenSymbolID))
                        {
                            result[finalPos++] = (byte)(letter + 1);
                        }
                        else
                        {
                            result[finalPos++] = 254;
                            result[finalPos++] = (byte)(letter + 1);
                            backToAscii = true;
                        }
                    }
                    else
                    {
                        // A high byte needs the unlatch, then upper shift 235, then byte - 127.
                        result[finalPos++] = 254;
                        result[finalPos++] = 235;
                        result[finalPos++] = (byte)(letter - 127);
                        backToAscii = true;
                    }
                }
            }
            // Without an exact fit, 254 returns to ASCII so that the padding that follows is read
            // as ASCII pads.
            if (backToAscii == false && !ExactMatching(finalPos, out matchingSymbolID, givenSymbolID))
            {
                result[finalPos++] = 254; // backToAsciiLatch
                backToAscii = true;
            }
        }

        /// <summary>
        /// Writes latch 231, then a length field, then the bytes, each scrambled by pseudoRandomNum
        /// with its own 1-based position.
        /// </summary>
        private static void Base256Encoder(byte[] barcode, byte[] result)
        {
            result[finalPos++] = 231;

            int length = barcode.Length;
            if (length <= 249)
            {
                // The index finalPos++ is evaluated before the right side, so the position passed
                // is one more than the codeword's index; the length byte at index 1 gets position
                // 2.
                result[finalPos++] = pseudoRandomNum((byte)length, finalPos);
            }
            else if (length > 249 && length < 1555)
            {
                // Lengths from 250 to 1554 take two bytes: a length of 300 gives 250 and 50.
                result[finalPos++] = pseudoRandomNum((byte)(length / 250 + 249), finalPos);
                result[finalPos++] = pseudoRandomNum((byte)(length % 250), finalPos);
            }
            for (int index = 0; index < barcode.Length; ++index)
            {
                result[finalPos++] = pseudoRandomNum(barcode[index], finalPos);
            }
        }

        static byte pseudoRandomNum(byte codeWordValue, int position)
        {
            // The byte cast reduces the sum modulo 256. Value 10 at position 2 gives 149*2 % 255 =
            // 43, plus 1, plus 10 = 54; value 250 at the same position gives 294, which is stored
            // as 38.
            byte v1 = (byte)(149 * position % 255 + 1 + codeWordValue);
            if (v1 <= 255)
            {
                return v1;
            }
            else
            {
                return (byte)(v1 - 255);
            }
        }

        /// <summary>
        /// Returns true only when finalPos codewords exactly fill the chosen symbol. symbolID gets
        /// the given size if it has room, or else the first, smallest row with MaxBytes of at least
        /// finalPos. With no size given, 5 codewords pick 12x12 and return true, while 6 pick 14x14
        /// and return false.
        /// </summary>
        static bool ExactMatching(int finalPos, out int symbolID, int givenSymbolId)
        {
            if (givenSymbolID > -1)
            {
                if (DTMXEncoder.ecc200AllMatrixSizes[givenSymbolID].MaxBytes == finalPos)
                {
                    symbolID = givenSymbolID;
                    return true;
                }
                else if (DTMXEncoder.ecc200AllMatrixSizes[givenSymbolID].MaxBytes > finalPos)
                {
                    symbolID = givenSymbolID;
                    return false;
                }
                else
                {
                    // The data is too large for the fixed size. The loop finds the smallest size
                    // that would hold it, only to name that size's width in the thrown message.
                    int i = 0;
                    for (; i < DTMXEncoder.ecc200AllMatrixSizes.Length; i++)
                    {
                        if (DTMXEncoder.ecc200AllMatrixSizes[i].MaxBytes == finalPos)
                        {
                            symbolID = i;
                            break;
                        }
                        else if (DTMXEncoder.ecc200AllMatrixSizes[i].MaxBytes > finalPos)
                        {
                            symbolID = i;
                            break;
                        }
                    }
                    // No size is large enough.
                    if (i == DTMXEncoder.ecc200AllMatrixSizes.Length)
                    {
                        throw new Exception(Properties.DTMXGeneratorRes.TheAmountOfDataToBeE_Message);
                    }
                    throw new Exception(string.Format(Properties.DTMXGeneratorRes.CannotEncodeTheDataW_Message, DTMXEncoder.ecc200AllMatrixSizes[i].Width));
                }
            }
            else
            {
                for (int i = 0; i < DTMXEncoder.ecc200AllMatrixSizes.Length; i++)
                {
                    if (DTMXEncoder.ecc200AllMatrixSizes[i].MaxBytes == finalPos)
                    {
                        symbolID = i;
                        return true;
                    }
                    else if (DTMXEncoder.ecc200AllMatrixSizes[i].MaxBytes > finalPos)
                    {
                        symbolID = i;
                        return false;
                    }
                }
                symbolID = -1;
                throw new Exception(Properties.DTMXGeneratorRes.TheAmountOfDataToBeE_Message);
            }
        }
    }
}
