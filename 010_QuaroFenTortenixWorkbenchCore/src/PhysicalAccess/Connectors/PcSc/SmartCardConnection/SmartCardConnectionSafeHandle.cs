using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection
{
    /// <summary>
    /// SCARDHANDLE
    /// This handle is NOT thread safe!
    /// </summary>
    internal sealed class SmartCardConnectionSafeHandle : SafeHandle, ISmartCardConnection
    {
        /// <summary>
        /// Wraps one card connection handle. It owns the handle and disconnects it on release. A
        /// single instance must not be used from several threads at once.
        /// </summary>
        private readonly IPcScConnectionApi _pcScConnectionApi;
        private readonly IProtocolControlInformationProvider _protocolControlInformationProvider;
        private ProtocolId _connectionProtocolId;
        /// <summary>
        /// ReleaseHandle reads this when it runs, so set it before disposing to pick what happens
        /// to the card. The constructor sets it to Unpower.
        /// </summary>
        public CardAction CardActionOnDispose { get; set; }
        public AccessMode AccessMode { get; }
        
        /// <summary>
        /// Size of the first receive buffer. A longer response takes a second call with a buffer of
        /// the size the service reports.
        /// </summary>
        private const int InitialBufferSize = 64;

        /// <summary>
        /// The handle starts as zero and is only set after the argument checks. If a check throws,
        /// IsInvalid stays true and ReleaseHandle is never called.
        /// </summary>
        public SmartCardConnectionSafeHandle(IPcScConnectionApi connectionApi,
                                             IProtocolControlInformationProvider protocolControlInformationProvider,
                                             IntPtr connectionHandle,
                                             ProtocolId connectionProtocol,
                                             AccessMode accessMode)
            : base(IntPtr.Zero, true)
        {
            Guard.ThrowIf.ArgumentIsNull(connectionApi, nameof(connectionApi));
            Guard.ThrowIf.ArgumentIsNull(protocolControlInformationProvider, nameof(protocolControlInformationProvider));

            _pcScConnectionApi = connectionApi;
            _protocolControlInformationProvider = protocolControlInformationProvider;
            _connectionProtocolId = connectionProtocol;
            AccessMode = accessMode;
            CardActionOnDispose = CardAction.Unpower;

            // Setting the handle here hands it to this object, so it is disconnected on dispose or
            // finalization.
            SetHandle(connectionHandle);
        }

        /// <summary>
        /// Method that actually releases the handle.  It is called when SafeHandle is finalized 
        /// and checks IsInvalid to determine if it should be called.
        /// </summary>
        /// <returns>True if the handle is released successfully; otherwise, in the case of a catastrophic failure, false.</returns>

        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        protected override bool ReleaseHandle()
        {
            // SafeHandle calls this at most once, and only while IsInvalid is false. Returning
            // false reports the failed disconnect to the runtime.
            return _pcScConnectionApi.Disconnect(handle, (uint)CardActionOnDispose) == PcScError.ScardSSuccess;
        }


        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the handle value is invalid.
        /// True if the handle is not valid; otherwise, false.  This default implementation 
        /// returns true if its value is null or zero.                     
        /// </summary>
        public override bool IsInvalid
        {
            // Zero is the only value treated as invalid. Any other handle is disconnected on
            // release.
            get { return handle == IntPtr.Zero; }
        }

        /// <summary>
        /// If the call fails, this throws and the stored protocol is left unchanged.
        /// </summary>
        public ProtocolId Reconnect(CardAction cardAction, AccessMode mode, ProtocolId prefferedProtocol)
        {
            var pcScError = _pcScConnectionApi.Reconnect(this, (uint) mode, (uint) prefferedProtocol, (uint) cardAction, out var activeProtocol);
            if (pcScError != PcScError.ScardSSuccess)
            {
                throw new PcScException(pcScError);
            }

            // The protocol chosen by the service replaces the stored one, so later Transmit calls
            // pick the matching protocol control information.
            _connectionProtocolId = (ProtocolId)activeProtocol;
            return _connectionProtocolId;
        }

        public System.Collections.Generic.IList<byte> Transmit(System.Collections.Generic.ICollection<byte> transmitData)
        {
            IntPtr requestData;
            // The send protocol control information must match the active protocol. For any value
            // other than T0, T1 or Raw, a zero pointer is passed.
            switch (_connectionProtocolId)
            {
                case ProtocolId.T0:
                    requestData = _protocolControlInformationProvider.T0Pci;
                    break;
                case ProtocolId.T1:                    
                    requestData = _protocolControlInformationProvider.T1Pci;
                    break;
                case ProtocolId.Raw:
                    requestData = _protocolControlInformationProvider.RawPci;
                    break;
                default:
                    requestData = IntPtr.Zero;
                    break;
            }

            // A zero receive pointer means no receive protocol control information is asked for.
            return Transmit(requestData, IntPtr.Zero, transmitData);
        }

        public System.Collections.Generic.IList<byte> Transmit(IntPtr sendPci, IntPtr recvPci, System.Collections.Generic.ICollection<byte> transmitData)
        {
            // This is in/out. On input it is the buffer capacity. On output it is the received
            // length or, on insufficient buffer, the size needed.
            uint rxBufferSize = InitialBufferSize;
            byte[] receiveBuffer = new byte[rxBufferSize];
            PcScError scErr = _pcScConnectionApi.Transmit(this, sendPci, transmitData.ToArray(), (uint)transmitData.Count, recvPci, receiveBuffer, ref rxBufferSize);

            if (scErr == PcScError.ScardSSuccess)
            {
                // Trims to the received length. For example, a two-byte status word in the 64-byte
                // buffer returns two bytes.
                return receiveBuffer.Take((int)rxBufferSize).ToArray();
            }

            // Only an insufficient buffer leads to a retry. Every other error throws.
            if (scErr != PcScError.ScardEInsufficientBuffer)
            {
                throw new PcScException(scErr);
            }

            //transmit operation has failed
            //new rxBufferSize should be set by PCSC and contain the required size of receive buffer
            receiveBuffer = new byte[rxBufferSize];
            // The command is sent again with the larger buffer. Any failure here throws, and there
            // is no further retry.
            scErr = _pcScConnectionApi.Transmit(this, sendPci, transmitData.ToArray(), (uint)transmitData.Count, recvPci, receiveBuffer, ref rxBufferSize);

            if (scErr != PcScError.ScardSSuccess)
            {
                throw new PcScException(scErr);
            }

            return receiveBuffer.Take((int)rxBufferSize).ToArray();
        }       

        public System.Collections.Generic.IList<byte> Control(uint controlCode, System.Collections.Generic.ICollection<byte> transmitData)
        {
            // Like Transmit, this uses a 64-byte first buffer and retries once, but only on an
            // insufficient buffer.
            byte[] receiveBuffer = new byte[InitialBufferSize];
            uint bytesReturned;

            PcScError scError = _pcScConnectionApi.Control(this, controlCode, transmitData.ToArray(), 
                                                           (uint)transmitData.Count,
                                                           receiveBuffer,
                                                           (uint)receiveBuffer.Length,
                                                           out bytesReturned);

            if (scError == PcScError.ScardSSuccess)
            {
                return receiveBuffer.Take((int)bytesReturned).ToArray();
            }

            if (scError != PcScError.ScardEInsufficientBuffer)
            {
                throw new PcScException(scError);
            }

            receiveBuffer = new byte[bytesReturned];

            scError = _pcScConnectionApi.Control(this, controlCode, transmitData.ToArray(), 
                                                 (uint)transmitData.Count,
                                                  receiveBuffer,
                                                  (uint)receiveBuffer.Length,
                                                  out bytesReturned);

            if (scError != PcScError.ScardSSuccess)
            {
                throw new PcScException(scError);
            }

            return receiveBuffer.Take((int)bytesReturned).ToArray();
        }


        public System.Collections.Generic.IList<byte> SendEscapeCommand(System.Collections.Generic.ICollection<byte> transmitData)
        {
            // Sends the bytes as a reader escape command through Control, with the same buffer
            // handling and errors.
            return Control(ControlCodes.IoctlCcidEscape, transmitData);
        }

        public void SetAttribute(SmartCardAttributeId attrId, System.Collections.Generic.ICollection<byte> attrValue)
        {
            // The length comes from Count, so an empty collection sends a zero-length value.
            uint len = (uint)attrValue.Count;
            PcScError scError = _pcScConnectionApi.SetAttribute(this, (uint)attrId, attrValue.ToArray(), len);
            if (scError != PcScError.ScardSSuccess)
            {
                throw new PcScException(scError);
            }             
        }

        public System.Collections.Generic.IList<byte> GetAttribute(SmartCardAttributeId attrId)
        {
            uint attrLen = 0;           

            // With a null buffer, only the needed length is written to attrLen. The second call
            // then fills a buffer of that size.
            PcScError scError = _pcScConnectionApi.GetAttribute(this, (uint)attrId, null, ref attrLen);

            if (scError != PcScError.ScardSSuccess)
            {
                throw new PcScException(scError);
            }            

            byte[] attrValue = new byte[attrLen];
            scError = _pcScConnectionApi.GetAttribute(this, (uint)attrId, attrValue, ref attrLen);
            if (scError != PcScError.ScardSSuccess)
            {
                throw new PcScException(scError);
            }

            return attrValue;
        }        

        /// <summary>
        ///Begin Session advice the Service Layer, that the card would be used, and dont allow to other application
        /// to use the card
        /// SCardBeginTransaction
        ///Establishes a temporary exclusive access mode for doing a series of commands in a transaction
        ///You might want to use this when you are selecting a few files and then writing a large file so you can make
        ///sure that another application will not change the cwd (Current Work Directory) between your commands.
        ///Note that transactions will not block others
        /// from talking to the reader.
        /// https://msdn.microsoft.com/en-us/library/aa379469(VS.85).aspx
        /// </summary>
        public void BeginTransaction()
        {
            // On success the card is held exclusively until EndTransaction is called on this
            // connection. On failure this throws and no transaction is held.
            var pcScError = _pcScConnectionApi.BeginTransaction(this);
            if (pcScError != PcScError.ScardSSuccess)
            {
                throw new PcScException(pcScError);
            }            
        }

        /// <summary>
        /// End Session
        /// </summary>
        /// <param name="cardAction">The action to be taken on the card when the transaction is ended</param>
        public void EndTransaction(CardAction cardAction)
        {
            // The card action is applied when the transaction ends. If it fails, this throws.
            var pcScError = _pcScConnectionApi.EndTransaction(this, (uint)cardAction);
            if (pcScError != PcScError.ScardSSuccess)
            {
                throw new PcScException(pcScError);
            }            
        }

        /// <summary>
        /// Returns the reader name, card state, active protocol and ATR bytes, in that order.
        /// </summary>
        public (string, CardState, ProtocolId, System.Collections.Generic.IList<byte>) GetStatus()
        {
            uint readerLenDVC = 0;
            uint atrLenDVC = 0;
            // This call only gathers lengths, so both success and insufficient buffer are
            // accepted. Any other error throws.
            PcScError retValDVC = _pcScConnectionApi.Status(this, null, ref readerLenDVC, out _, out _, null, ref atrLenDVC);
            if (retValDVC != PcScError.ScardEInsufficientBuffer && retValDVC != PcScError.ScardSSuccess)
            {
                throw new PcScException(retValDVC);
            }

            // The reader length counts characters, and each takes two bytes to match the Unicode
            // decoding below. For example, 12 characters need 24 bytes.
            byte[] readerName = new byte[readerLenDVC * 2];
            byte[] atr = new byte[atrLenDVC];

            retValDVC = _pcScConnectionApi.Status(this, readerName, ref readerLenDVC, out var state, out var protocol, atr, ref atrLenDVC);
            if (retValDVC != PcScError.ScardSSuccess)
            {
                throw new PcScException(retValDVC);
            }

            return (System.Text.Encoding.Unicode.GetString(readerName).TrimEnd('\0'), (CardState)state, (ProtocolId)protocol, atr);
        }

        #region ISafeHandle implementation
        /// <summary>
        /// These explicit interface members forward to the SafeHandle members with the same names.
        /// </summary>
        bool ISafeHandle.IsClosed { get { return IsClosed; } }
        
        void ISafeHandle.Close()
        {
            Close();
        }

        void ISafeHandle.SetHandleAsInvalid()
        {
            SetHandleAsInvalid();
        }
        #endregion
    }
}
