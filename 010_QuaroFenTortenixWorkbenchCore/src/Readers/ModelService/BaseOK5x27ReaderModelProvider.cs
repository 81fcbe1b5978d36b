/*
 * Picks out PC/SC readers whose names contain "5127" or "5427" and tells their slots apart by the
 * slot's answer-to-reset bytes. IsApplicable looks only at the name. Derived providers combine it
 * with a platform check and with IsSAMSlot, which reads the slot's ATR attribute over PC/SC and
 * compares it with four fixed byte sequences.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ModelService
{
    internal abstract class BaseOK5x27ReaderModelProvider : BaseConcreteModelProvider
    {
        /// <summary>
        /// Matched as substrings anywhere in the reader name, ignoring case, by IsApplicable here
        /// and by the GetModel methods of derived providers.
        /// </summary>
        protected const string OK5127Reader = "5127";
        protected const string OK5427Reader = "5427";

        /// <summary>
        /// Each of the four ATR tables is compared whole, so a slot matches only when its ATR has
        /// exactly this length and these bytes. A shorter or longer ATR never matches.
        /// </summary>
        private static readonly byte[] SamBaseATR =
        {
            0x3B, 0x95, 0x96, 0x80, 0xB1, 0xFE, 0x55, 0x1F, 0xC7, 0x47, 0x72, 0x61, 0x63, 0x65, 0x13
        };

        private static readonly byte[] SamBaseATRSt33 =
        {
            0x3B, 0x95, 0x97, 0x80, 0x11, 0xFC, 0x47, 0x72, 0x61, 0x63, 0x65, 0x3D
        };

        private static readonly byte[] SamSNMPLoaderSt33ATR =
        {
            0x3b, 0xda, 0x97, 0xff, 0x80, 0x31, 0xfc, 0x45, 0x53, 0x6e, 0x6d,
            0x70, 0x4c, 0x6f, 0x61, 0x64, 0x65, 0x72, 0xab
        };

        private static readonly byte[] SamSNMPLoaderATR =
        {
            0x3b, 0xda, 0x96, 0xff, 0x80, 0x31, 0xfe, 0x45, 0x53, 0x6e, 0x6d,
            0x70, 0x4c, 0x6f, 0x61, 0x64, 0x65, 0x72, 0xa8
        };

        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName,
                                          ICommunicationProvider communicationProvider)
        {
            Guard.ThrowIf.ArgumentIsNull(readerName, nameof(readerName));
            // A null name throws from the guard. Otherwise "ok5127" anywhere in the name matches,
            // for example "Reader OK5127 0".
            return readerName.Contains(OK5127Reader, StringComparison.OrdinalIgnoreCase) ||
                   readerName.Contains(OK5427Reader, StringComparison.OrdinalIgnoreCase);
        }

        protected bool IsSAMSlot(string readerName, ICommunicationProvider communicationProvider)
        {
            byte[] atr;

            try
            {
                // Any exception while reading the ATR is swallowed, so IsSAMSlot never throws
                // because of PC/SC errors.
                atr = GetCardAttrib(readerName, communicationProvider, SmartCardAttributeId.AnswerToResetString);
            }
            catch
            {
                // An empty array has a different length from every table, so a failed ATR read
                // makes the slot count as not a SAM slot.
                atr = new byte[] { };
            }

            // SequenceEqual needs equal lengths and equal bytes. Only one of the four tables has
            // to match.
            return atr.AsSpan().SequenceEqual(SamBaseATR.AsSpan()) ||
                   atr.AsSpan().SequenceEqual(SamSNMPLoaderATR.AsSpan()) ||
                   atr.AsSpan().SequenceEqual(SamBaseATRSt33.AsSpan()) ||
                   atr.AsSpan().SequenceEqual(SamSNMPLoaderSt33ATR.AsSpan());
        }
    }
}
