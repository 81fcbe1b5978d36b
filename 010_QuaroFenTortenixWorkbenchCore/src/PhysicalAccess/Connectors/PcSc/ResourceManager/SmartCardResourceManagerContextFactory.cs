/*
 * Builds smart card resource manager contexts by handing its two stored factories to a new safe
 * handle on each Create call, which establishes a system-scope PC/SC context.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager
{
    ///<summary>
    /// Factory class for creating implementations for <see cref="ISmartCardResourceManagerContext"/>
    ///</summary>
    internal class SmartCardResourceManagerContextFactory : IFactory<ISmartCardResourceManagerContext>
    {
        private readonly IFactory<IPcScApi> _pcscApiFactory;
        /// <summary>
        /// Turns a card handle, the protocol actually negotiated and the access mode into a
        /// connection object; the created context calls it after each successful connect to a
        /// reader.
        /// </summary>
        private readonly IParametrizedFactory<System.IntPtr, ProtocolId, AccessMode, SmartCardConnection.ISmartCardConnection> _pcscConnectionFactory;

        ///<summary>
        /// Constructor for <see cref="SmartCardResourceManagerContextFactory"/> 
        ///</summary>
        ///<param name="pcscApiFactory"></param>
        ///<param name="pcscConnectionFactory"></param>
        public SmartCardResourceManagerContextFactory(IFactory<IPcScApi> pcscApiFactory, IParametrizedFactory<System.IntPtr, ProtocolId, AccessMode, SmartCardConnection.ISmartCardConnection> pcscConnectionFactory)
        {
            Guard.ThrowIf.ArgumentIsNull(pcscApiFactory, "pcscApiFactory");
            Guard.ThrowIf.ArgumentIsNull(pcscConnectionFactory, "pcscConnectionFactory");

            _pcscApiFactory = pcscApiFactory;
            _pcscConnectionFactory = pcscConnectionFactory;
        }        

        public ISmartCardResourceManagerContext Create()
        {
            // Nothing is cached: every call creates a fresh API instance and establishes a new
            // context, so an establish failure is thrown from here as a PcScException.
            return new SmartCardResourceManagerContextSafeHandle(_pcscApiFactory, _pcscConnectionFactory);
        }
    }
}
