/*
 * Holds up to three voltage classes to try in order, packed two bits each into one byte. Bits 0–1
 * hold First, bits 2–3 Second and bits 4–5 Third, and a zero field means an empty slot. When all
 * three slots are null, the device driver controls the sequence.
 */
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    public class VoltageSequence
    {
        SCardOperatingConditions? _first;
        SCardOperatingConditions? _second;
        SCardOperatingConditions? _third;

        public SCardOperatingConditions? First
        {
            get { return _first; }
            set
            {
                if (value != null)
                {
                    ThrowIf.EnumIsNotDefined(value.Value, nameof(value));
                }
                _first = value;
            }
        }

        public SCardOperatingConditions? Second
        {
            get { return _second; }
            set
            {
                if (value != null)
                {
                    ThrowIf.EnumIsNotDefined(value.Value, nameof(value));
                }
                _second = value;
            }
        }

        public SCardOperatingConditions? Third
        {
            get { return _third; }
            set
            {
                if (value != null)
                {
                    ThrowIf.EnumIsNotDefined(value.Value, nameof(value));
                }
                _third = value;
            }
        }

        /// <summary>
        /// True right after LetDeviceDriverControlVoltageSequence, and for an encoded byte whose
        /// low six bits are all zero.
        /// </summary>
        public bool IsDeviceDriverResposibleForVoltageSequence
        {
            get { return First == null && Second == null && Third == null; }
        }

        public void LetDeviceDriverControlVoltageSequence()
        {
            First = null;
            Second = null;
            Third = null;
        }

        public byte EncodedSequence
        {
            get
            {
                // An empty slot contributes nothing, so its position is kept. First null and
                // Second set encodes only bits 2–3.
                var encodedSequence =
                      (First == null ? 0 : ((byte) First))
                    | (Second == null ? 0 : ((byte) Second) << 2)
                    | (Third == null ? 0 : ((byte) Third) << 4);

                return (byte) encodedSequence;
            }
        }

        public VoltageSequence(byte encodedSequence)
        {
            // For example, 0x09 gives First = 1, Second = 2 and Third = null, and each non-null
            // field must be a defined SCardOperatingConditions value or its setter throws.
            First = (encodedSequence & 0x03) == 0x00 ? null: ((SCardOperatingConditions) (encodedSequence & 0x03));
            Second = (encodedSequence >> 2 & 0x03) == 0x00 ? null : ((SCardOperatingConditions)(encodedSequence >> 2 & 0x03));
            Third = (encodedSequence >> 4 & 0x03) == 0x00 ? null : ((SCardOperatingConditions)(encodedSequence >> 4 & 0x03));
        }

        public VoltageSequence()
        {
            First = SCardOperatingConditions.ClassA;
            Second = SCardOperatingConditions.ClassB;
            Third = SCardOperatingConditions.ClassC;
        }
    }
}
