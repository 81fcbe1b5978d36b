/*
 * Holds the five-slot order in which the reader polls for protocols. Slots are filled from five
 * raw bytes or from the built-in default order. RawValue turns them back into bytes in the same
 * slot order. Every write goes through a property setter, so undefined enum values are rejected
 * before they are stored.
 */
using System;
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    public class PollingSearchOrder
    {
        /// <summary>
        /// The list is pre-filled with five entries because the setters assign by index, and
        /// assigning to index 0 of an empty List would throw.
        /// </summary>
        readonly List<PollingProtocol> _pollingSequence = new List<PollingProtocol>(5){PollingProtocol.none, PollingProtocol.none, PollingProtocol.none, PollingProtocol.none, PollingProtocol.none};

        /// <summary>
        /// Byte i goes to slot i. A byte that is not a defined PollingProtocol makes its setter
        /// throw, so construction stops at the first bad byte.
        /// </summary>
        internal PollingSearchOrder(IList<byte> rawValue)
        {
            if (rawValue.Count != 5)
            {
                throw new ArgumentOutOfRangeException("Expected length of rawValue is 5");
            }

            FirstProtocol = (PollingProtocol)rawValue[0];
            SecondProtocol = (PollingProtocol)rawValue[1];
            ThirdProtocol = (PollingProtocol)rawValue[2];
            FourthProtocol = (PollingProtocol)rawValue[3];
            FifthProtocol = (PollingProtocol)rawValue[4];
        }

        /// <summary>
        /// The default order used when nothing has been read from a device.
        /// </summary>
        public PollingSearchOrder()
        {
            FirstProtocol = PollingProtocol.ISO_14443A;
            SecondProtocol = PollingProtocol.ISO_14443B;
            ThirdProtocol = PollingProtocol.iClass_15693;
            FourthProtocol = PollingProtocol.FeliCa;
            FifthProtocol = PollingProtocol.ISO_15693;
        }

        public PollingProtocol FirstProtocol
        {
            get { return _pollingSequence[0]; }
            set
            {
                CheckEnum(value);
                _pollingSequence[0] = value;
            }
        }

        public PollingProtocol SecondProtocol
        {
            get { return _pollingSequence[1]; }
            set
            {
                CheckEnum(value);
                _pollingSequence[1] = value;
            }
        }

        public PollingProtocol ThirdProtocol
        {
            get { return _pollingSequence[2]; }
            set
            {
                CheckEnum(value);
                _pollingSequence[2] = value;
            }
        }

        public PollingProtocol FourthProtocol
        {
            get { return _pollingSequence[3]; }
            set
            {
                CheckEnum(value);
                _pollingSequence[3] = value;
            }
        }

        public PollingProtocol FifthProtocol
        {
            get { return _pollingSequence[4]; }
            set
            {
                CheckEnum(value);
                _pollingSequence[4] = value;
            }
        }

        /// <summary>
        /// Builds a new array on each call, so changes to it do not affect the slots. Its layout
        /// matches what the internal constructor expects, so raw values round-trip.
        /// </summary>
        internal byte[] RawValue
        {
            get
            {
                return new byte[]
                {
                    (byte) FirstProtocol,
                    (byte) SecondProtocol,
                    (byte) ThirdProtocol,
                    (byte) FourthProtocol,
                    (byte) FifthProtocol,
                };
            }
        }

        void CheckEnum(PollingProtocol value)
        {
            ThrowIf.EnumIsNotDefined(value, nameof(value));
        }
    }
}
