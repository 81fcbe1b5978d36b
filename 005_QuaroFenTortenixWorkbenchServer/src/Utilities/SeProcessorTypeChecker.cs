/*
 * Maps an ATR byte sequence to a SeProcessorEnum value by comparing it in full against a fixed
 * table of four known ATRs. Any ATR not in the table yields Unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Server.Utilities
{
    internal static class SeProcessorTypeChecker
    {
        /// <summary>
        /// As dictionary keys, byte arrays compare by reference, so this table is never looked up
        /// by key, only enumerated. Each entry's bytes must differ from the others' so that an ATR
        /// maps to one value.
        /// </summary>
        private static readonly Dictionary<byte[], SeProcessorEnum> AtrToProcessorMapping = new Dictionary<byte[], SeProcessorEnum>
        {
            { new byte[]
                {
                    0x3B, 0x95, 0x96, 0x80, 0xB1, 0xFE,
                    0x55, 0x1F, 0xC7, 0x47, 0x72, 0x61,
                    0x63, 0x65, 0x13
                },
                SeProcessorEnum.Sle88
            },
            { new byte[]
                {
                    0x3B, 0x95, 0x97, 0x80, 0x11, 0xFC,
                    0x47, 0x72, 0x61, 0x63, 0x65, 0x3D
                },
                SeProcessorEnum.St33
            },
            { new byte[]
                {
                    0x3B, 0xDA, 0x96, 0xFF, 0x80, 0x31,
                    0xFE, 0x45, 0x53, 0x6E, 0x6D, 0x70,
                    0x4C, 0x6F, 0x61, 0x64, 0x65, 0x72,
                    0xA8
                },
                SeProcessorEnum.Sle88SNMPLoader
            },
            {
                new byte[]
                {
                    0x3B, 0xDA, 0x97, 0xFF, 0x80, 0x31,
                    0xFC, 0x45, 0x53, 0x6E, 0x6D, 0x70,
                    0x4C, 0x6F, 0x61, 0x64, 0x65, 0x72,
                    0xAB
                },
                SeProcessorEnum.St33SNMPLoader
            }
        };

        /// <summary>
        /// Check the processor type using ATR bytes sent by it
        /// </summary>
        /// <param name="atr">The ATR sent by the processor</param>
        /// <returns>The processor type value</returns>
        public static SeProcessorEnum CheckProcessorUsingAtr(byte[] atr)
        {
            // Scans the entries in turn, and the first whose bytes equal atr decides the result.
            foreach (var (atrBytes, se) in AtrToProcessorMapping)
            {
                // SequenceEqual needs the same length and the same byte at every position, so a
                // longer, truncated or empty ATR never matches. A null atr makes it throw
                // ArgumentNullException.
                if (atr.SequenceEqual(atrBytes))
                {
                    return se;
                }
            }

            // Reached for any ATR that matched no entry.
            return SeProcessorEnum.Unknown;
        }
    }
}
