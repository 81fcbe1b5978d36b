/*
 * Builds smart card connection objects that all share one PC/SC connection API and one protocol
 * control provider. The API is taken from its factory once, in the constructor, and every
 * connection created later gets that same instance together with the caller's handle, protocol and
 * access mode.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection;

internal class SmartCardConnectionFactory : IParametrizedFactory<IntPtr, ProtocolId, AccessMode, ISmartCardConnection>
{
    private readonly IPcScConnectionApi _pcScConnectionApi;
    private readonly IProtocolControlInformationProvider _protocolControlInformationProvider;

    public SmartCardConnectionFactory(IFactory<IPcScConnectionApi> connectionManagerFactory, IProtocolControlInformationProvider protocolControlInformationProvider)
    {
        ThrowIf.ArgumentIsNull(connectionManagerFactory, nameof(connectionManagerFactory));
        ThrowIf.ArgumentIsNull(protocolControlInformationProvider, nameof(protocolControlInformationProvider));

        _pcScConnectionApi = connectionManagerFactory.Create();
        _protocolControlInformationProvider = protocolControlInformationProvider;
    }

    /// <summary>
    /// parameter is passed through unchanged as the handle of the new connection, and no check is
    /// made on it here.
    /// </summary>
    public ISmartCardConnection Create(IntPtr parameter, ProtocolId protocolId, AccessMode accessMode)
    {
        return new SmartCardConnectionSafeHandle(_pcScConnectionApi, _protocolControlInformationProvider, parameter, protocolId, accessMode);
    }
}
