/*
 * Keeps the ordered list of contactless technologies the reader tries. It is filled from raw
 * bytes, from a caller's list, or from an 18-entry default. Every replacement goes through
 * ReplaceTechOrderSequence, which enforces a minimum length of 16 and defined enum values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    public class TechOrderSequence
    {
        private const int MinimalTechOrderSequenceSize = 16;

        readonly List<ContactlessTechnology> _techOrderSequence;

        /// <summary>
        /// The bytes are cast without checks here. Validation happens in ReplaceTechOrderSequence,
        /// which throws on fewer than 16 entries or on any undefined value.
        /// </summary>
        internal TechOrderSequence(IEnumerable<byte> rawSequence)
        {
            _techOrderSequence = new List<ContactlessTechnology>();
            var synchronousCardTechnologiesData = rawSequence.ToList().ConvertAll(x => (ContactlessTechnology)x);

            ReplaceTechOrderSequence(synchronousCardTechnologiesData);
        }

        public TechOrderSequence()
        {
            _techOrderSequence = new List<ContactlessTechnology>()
            {
                ContactlessTechnology.ISO_14443A_3,
                ContactlessTechnology.ISO_15693_3,
                ContactlessTechnology.MV_Desfire_EV1,
                ContactlessTechnology.MV_Ultralight_ev1_Level_4_ISO_14443,
                ContactlessTechnology.MV_Ultralight_ev1_ISO_14443_4,
                ContactlessTechnology.MV_Ultralight_ev2_ISO_14443_4,
                ContactlessTechnology.MIFARE_DESFire_EV2,
                ContactlessTechnology.ISO_15693_6,
                ContactlessTechnology.iClass_15693_3,
                ContactlessTechnology.iClass_15693,
                ContactlessTechnology.ISO_14443_4,
                ContactlessTechnology.ISO_14443B_3,
                ContactlessTechnology.ISO_14443B_4,
                ContactlessTechnology.FeliCa,
                ContactlessTechnology.ISO_14443B_iClass_4B,
                ContactlessTechnology.ISO_14443B_iClass_4E,
                ContactlessTechnology.ISO_14443B_iClass_4C,
                ContactlessTechnology.ISO_14443B_iClass_4A,
            };
        }

        /// <summary>
        /// The getter returns a read-only wrapper, so callers must use the setter to change the
        /// order. The setter replaces the whole list.
        /// </summary>
        public IList<ContactlessTechnology> TechOrder
        {
            get
            {
                return _techOrderSequence.AsReadOnly();
            }
            set
            {
                ReplaceTechOrderSequence(value);
            }
        }

        internal byte[] RawValue
        {
            get
            {
                // One byte per entry in list order, copied to a new array on each call.
                return _techOrderSequence.ConvertAll(x => (byte)x).ToArray();
            }
        }

        void ReplaceTechOrderSequence(IList<ContactlessTechnology> techOrderSequence)
        {
            // Sixteen is a lower bound, not an exact size. The 18-entry default passes, and longer
            // lists are accepted as they are.
            if (techOrderSequence.Count < MinimalTechOrderSequenceSize)
            {
                throw new ArgumentOutOfRangeException($"Expected length of {nameof(techOrderSequence)} is {MinimalTechOrderSequenceSize}");
            }

            // All entries are checked before anything is cleared, so a bad value leaves the old
            // order unchanged.
            foreach (var technology in techOrderSequence)
            {
                CheckEnum(technology);
            }

            // The copy is taken before Clear. If the caller passes back the TechOrder wrapper, it
            // reads this same list, and clearing first would empty the source.
            var newTechOrderSequence = techOrderSequence.ToList();
            _techOrderSequence.Clear();
            _techOrderSequence.AddRange(newTechOrderSequence);
        }

        void CheckEnum(ContactlessTechnology value)
        {
            ThrowIf.EnumIsNotDefined(value, nameof(value));
        }
    }
}
