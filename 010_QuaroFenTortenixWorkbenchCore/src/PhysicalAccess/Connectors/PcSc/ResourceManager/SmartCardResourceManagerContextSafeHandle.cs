using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager
{
    /// <summary>
    /// Represents a context that is established by the resource manager.
    /// </summary>
    internal sealed class SmartCardResourceManagerContextSafeHandle : SafeHandle, ISmartCardResourceManagerContext, IReadersManager,
                                                                      SmartCardConnection.ISmartCardConnectionProvider
    {
        /// <summary>
        /// Owns one resource manager context. All reader listing, connecting, waiting and
        /// cancelling go through this handle.
        /// </summary>
        private readonly IPcScResourceManagerApi _pcScResourceManagerApi;
        private readonly IParametrizedFactory<System.IntPtr, ProtocolId, AccessMode, SmartCardConnection.ISmartCardConnection> _pcscConnectionFactory;
        /// <summary>
        /// A one-element char array defaults to the null character. It splits the null-separated
        /// reader list.
        /// </summary>
        private static readonly System.Char[] NullDelimeter = new System.Char[1];

        /// <summary>
        /// Uses system scope unless a scope is given.
        /// </summary>
        public SmartCardResourceManagerContextSafeHandle(IFactory<IPcScApi> pcscApiFactory,
                                                         IParametrizedFactory<System.IntPtr, ProtocolId, AccessMode, SmartCardConnection.ISmartCardConnection> pcscConnectionFactory)
            : this(SmartCardResourceManagerContextScope.System, pcscApiFactory, pcscConnectionFactory)
        { }

        public SmartCardResourceManagerContextSafeHandle(SmartCardResourceManagerContextScope scope,
                                                         IFactory<IPcScApi> pcscApiFactory,
                                                         IParametrizedFactory<System.IntPtr, ProtocolId,AccessMode, SmartCardConnection.ISmartCardConnection> pcscConnectionFactory)
            : base(IntPtr.Zero, true)
        {
            Guard.ThrowIf.ArgumentIsNull(pcscApiFactory, "pcscApiFactory");
            Guard.ThrowIf.ArgumentIsNull(pcscConnectionFactory, "pcscConnectionFactory");

            _pcScResourceManagerApi = pcscApiFactory.Create();
            _pcscConnectionFactory = pcscConnectionFactory;

            // If establishing fails, this throws before SetHandle, so there is nothing to release.
            var err = _pcScResourceManagerApi.EstablishContext((uint)scope, out var hContext);
            if (err != PcScError.ScardSSuccess)
            {
                throw new PcScException(err);
            }

            SetHandle(hContext);
        }

        ///<summary>
        /// When overridden in a derived class gets a value indicating whether the handle value is invalid.
        ///</summary>
        public override bool IsInvalid
        {
            get
            {
                // This also asks the service, so a context the service no longer recognizes counts
                // as invalid and ReleaseHandle is skipped for it.
                return handle == IntPtr.Zero || _pcScResourceManagerApi.IsValidContext(handle) != PcScError.ScardSSuccess;
            }
        }
        
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        protected override bool ReleaseHandle()
        {
            return _pcScResourceManagerApi.ReleaseContext(handle) == PcScError.ScardSSuccess;
        }

        public System.Collections.Generic.ICollection<string> AcquireReadersCollection()
        {
            uint pcchReaders = 0;
            var nResult = _pcScResourceManagerApi.ListReaders(this, null, ref pcchReaders);
            // When no readers are attached, this returns an empty collection and does not throw.
            if (nResult == PcScError.ScardENoReadersAvailable)
            {
                return new string[0];
            }
            if (nResult != PcScError.ScardSSuccess)
            {
                throw new PcScException(nResult);
            }


            pcchReaders += 100; //in case there is a reader inserted during open reader collection first call and second
            // The buffer is sized at two bytes per counted character. For example, 40 characters
            // plus 100 slack gives 280 bytes.
            var readersBuf = new byte[pcchReaders * 2];

            nResult = _pcScResourceManagerApi.ListReaders(this, readersBuf, ref pcchReaders);
            if (nResult != PcScError.ScardSSuccess)
            {
                throw new PcScException(nResult);
            }

            // Unused zero bytes and the separating nulls decode as empty entries, and
            // RemoveEmptyEntries drops them.
            return _pcScResourceManagerApi.TextEncoding.GetString(readersBuf).Split(NullDelimeter, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// By default, shared access with either T0 or T1 allowed. The returned connection owns the
        /// card handle and keeps the protocol the service chose.
        /// </summary>
        public SmartCardConnection.ISmartCardConnection AcquireConnectionHandle(string pcscReaderName, AccessMode accessMode = AccessMode.Shared,
                                                                               ProtocolId preferedProtocol = ProtocolId.T0 | ProtocolId.T1)
        {
            var err = _pcScResourceManagerApi.Connect(this, pcscReaderName, (uint)accessMode,
                                                      (uint)preferedProtocol, out var hCard, out var activeProtocol);
            if (err != PcScError.ScardSSuccess)
            {
                throw new PcScException(err);
            }

            return _pcscConnectionFactory.Create(hCard, (ProtocolId) activeProtocol, accessMode);
        }        

        /// <summary>
        /// Release resource by calling SCardFreeMemory function
        /// Releases memory that has been returned from the resource manager using: the SCARD_AUTOALLOCATE length designator.
        /// </summary>
        /// <param name="memoryHandle">The allocated memory</param>
        public void FreeMemory(IntPtr memoryHandle)
        {
            var err = _pcScResourceManagerApi.FreeMemory(this, memoryHandle);
            if (err != PcScError.ScardSSuccess)
            {
                throw new PcScException(err);
            }           
        }

        /// <summary>
        /// Cancels a pending wait for reader status changes
        /// </summary>
        public void CancelGetStatusChange()
        {
            // A wait cut short by this returns an error that is neither success nor timeout, so
            // the waiting GetStatusChange throws.
            var err = _pcScResourceManagerApi.Cancel(this);
            if (err != PcScError.ScardSSuccess)
            {
                throw new PcScException(err);
            }                       
        }

        /// <summary>
        /// Retrieves the current availability of a named reader.
        /// </summary>
        /// <param name="msTimeout">The maximum amount of time (in milliseconds) to wait for an action,
        /// a value of zero causes the function to return immediately. Use INFINITE (0xffffffff) to wait forever</param>
        /// <param name="readerStates">The collection of reader states</param>
        public void GetStatusChange(uint msTimeout, ref List<CommonReaderState> readerStates)
        {
            var error = _pcScResourceManagerApi.GetStatusChange(this, msTimeout, ref readerStates);
            // A timeout is a normal return here. The states hold whatever the service last
            // reported.
            if ((error != PcScError.ScardSSuccess) && (error != PcScError.ScardETimeout))
            {
                throw new PcScException(error);
            }            
        }

        #region ISafeHandle implementation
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
