using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider
{
    /// <summary>
    /// Facilitates the communication with any given smart card using a known PC/SC API.
    /// </summary>
    internal class CommunicationProvider : ICommunicationProvider
    {
        #region Fields
        private readonly IFactory<ISmartCardResourceManagerContext> _resourceManagerFactory;
        private ISmartCardResourceManagerContext _connectionProviderHandle;
        private readonly ILogger _logger;
        private readonly ConcurrentDictionary<string, ISmartCardConnection> _connections;
        #endregion

        /// <summary>
        /// Gets the logical handle which acts as provider for all the sub smart card connections. All the 
        /// outgoing calls to connect smart card readers must go through it. It is the entry point for all PC/SC 
        /// outgoing connections.
        /// </summary>
        private ISmartCardResourceManagerContext ConnectionProviderHandle
        {
            get
            {
                // A null, invalid or closed context is replaced on first use. Renewing also clears
                // every cached reader connection, so any property read can drop all open
                // connections.
                if (_connectionProviderHandle == null || _connectionProviderHandle.IsInvalid || _connectionProviderHandle.IsClosed)
                {
                    RenewContext();
                }

                return _connectionProviderHandle;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationProvider"/> class.
        /// </summary>
        /// <exception cref="ArgumentNullException">Can't be null.</exception>
        public CommunicationProvider(IFactory<ISmartCardResourceManagerContext> resourceManagerFactory, IDiagnosticLogger diagnosticLogger)
        {
            ThrowIf.ArgumentIsNull(resourceManagerFactory, nameof(resourceManagerFactory));
            ThrowIf.ArgumentIsNull(diagnosticLogger, nameof(diagnosticLogger));

            _resourceManagerFactory = resourceManagerFactory;
            _logger = diagnosticLogger.GetLogger<CommunicationProvider>();

            //Dictionary of smart card handles i.e. connections to the readers.
            _connections = new ConcurrentDictionary<string, ISmartCardConnection>();
        }

        /// <summary>
        /// Establish the connection to the given reader.
        /// </summary>
        /// <exception cref="PcScException">The connection attempt failed.</exception>
        public void Connect(string pcscReaderName, AccessMode mode, ProtocolId protocol)
        {
            // Null when the reader has never been connected or was last disconnected; the null
            // path acquires a new handle below.
            var connection = GetConnectionHandle(pcscReaderName);

            try
            {
                // A cached connection that is still valid is reconnected rather than replaced,
                // keeping the same handle object.
                if (IsBrokenOrNoConnection(connection))
                {
                    try
                    {
                        // Attempt to establish connection. This executes PC/SC ScardConnect API through platform-specific implementation.
                        connection = ConnectionProviderHandle.AcquireConnectionHandle(pcscReaderName, mode, protocol);
                    }
                    catch (PcScException ex) when (ex.PcScError == PcScError.ScardESharingViolation)
                    {
                        // The reader is held by another connection; release it first.
                        Disconnect(pcscReaderName, CardAction.Leave);

                        // Retry in shared mode explicitly.
                        connection = ConnectionProviderHandle.AcquireConnectionHandle(pcscReaderName, AccessMode.Shared, protocol);
                    }
                }
                else
                {
                    // Reconnect an existing connection if variable was not null and exception doesn't occur.
                    // This executes ScardReconnect API through platform-specific implementation.
                    try
                    {
                        // CardAction.Leave keeps the card powered across the reconnect. A failure
                        // here is logged as a warning and falls back to a fresh acquire.
                        connection.Reconnect(CardAction.Leave, mode, protocol);
                    }
                    catch (PcScException ex)
                    {
                        // If reconnecting fails, acquire a fresh connection instead.
                        _logger.Warn($"Reconnect failed: reader={pcscReaderName}, reason={ex.Message}");
                        // The broken handle is overwritten without being disposed. Only the new
                        // handle is stored below.
                        connection = ConnectionProviderHandle.AcquireConnectionHandle(pcscReaderName, mode, protocol);
                    }
                }
            }
            catch (Exception ex)
            {
                // The connection may still be null here, so the access mode can log as empty. The
                // exception is rethrown unchanged after logging.
                _logger.Info($"Failed tp establish connection to reader={pcscReaderName}, accessMode={connection?.AccessMode}, due to {ex.Message}");
                throw;
            }

            // Set this connection in dictionary of reader handles. This is important because application may be 
            // sending APDUs to multiple readers at the same time based upon threading implementation at the end user 
            // application, therefore, we must have multiple connection identifiers at hand.
            SetConnectionHandle(pcscReaderName, connection);

            // Reached only when one of the acquire or reconnect paths succeeded.
            _logger.Info($"Connection established: reader={pcscReaderName}, accessMode={connection?.AccessMode}, ");
        }

        /// <summary>
        /// Gets the connection handle of the given reader.
        /// </summary>
        /// <exception cref="ArgumentNullException">Can't be null.</exception>
        private ISmartCardConnection GetConnectionHandle(string pcscReaderName)
        {
            ThrowIf.ArgumentIsNull(pcscReaderName, nameof(pcscReaderName));

            // This scans every entry linearly instead of using a keyed lookup. The result is the
            // same: null when the key is absent, because the default pair has a null value.
            return _connections.FirstOrDefault((pair) => { return pair.Key == pcscReaderName; }).Value;
        }

        /// <summary>
        /// Sets the connection handle for the given reader.
        /// </summary>
        /// <exception cref="ArgumentNullException">Can't be null.</exception>
        private void SetConnectionHandle(string pcscReaderName, ISmartCardConnection connection)
        {
            ThrowIf.ArgumentIsNull(pcscReaderName, nameof(pcscReaderName));

            // The indexer overwrites any existing entry. Storing null keeps the key but marks the
            // reader as disconnected.
            _connections[pcscReaderName] = connection;
        }

        /// <summary>
        /// Disconnects the connection to the already connected smart card.
        /// </summary>
        /// <exception cref="ArgumentNullException">Can't be null.</exception>
        public void Disconnect(string pcscReaderName, CardAction actionOnDispose)
        {
            ThrowIf.ArgumentIsNull(pcscReaderName, nameof(pcscReaderName));

            var connection = GetConnectionHandle(pcscReaderName);
            if (connection == null)
            {
                // Disconnecting a reader that is unknown or already disconnected does nothing.
                return;
            }

            // Set the new disposition.
            connection.CardActionOnDispose = actionOnDispose;

            // Release the connection using the currently set disposition.
            connection.Dispose();

            // The entry is nulled rather than removed, so the next Connect takes the acquire path.
            SetConnectionHandle(pcscReaderName, null);
            _logger.Info($"Reader disconnected: name={pcscReaderName} with disposition={actionOnDispose}");
        }

        /// <summary>
        /// Reconnects the connection to the smart card reader with new access mode and protocol.
        /// </summary>
        /// <exception cref="ArgumentNullException">Can't be null.</exception>
        public void Reconnect(string pcscReaderName, AccessMode mode, ProtocolId protocol, CardAction actionOnDispose)
        {
            ThrowIf.ArgumentIsNull(pcscReaderName, nameof(pcscReaderName));

            var connection = GetConnectionHandle(pcscReaderName);
            if (connection == null)
            {
                // Only a null entry is rejected here. An invalid or closed handle still reaches
                // Reconnect and fails there.
                throw new InvalidOperationException("Prior PC/SC Connect is required for this operation.");
            }

            // Here the disposition argument is passed as the card action for the reconnect itself.
            connection.Reconnect(actionOnDispose, mode, protocol);
            SetConnectionHandle(pcscReaderName, connection);
            _logger.Info($"Reconnection established: reader={pcscReaderName}, accessMode={connection?.AccessMode}.");
        }

        /// <summary>
        /// Sends the request APDU to the smart card reader.
        /// </summary>
        /// <exception cref="InvalidOperationException">No prior connection to the reader.</exception>
        /// <exception cref="ArgumentNullException">Can't be null</exception>
        public void SendRequest(string pcscReaderName, IRequest request)
        {
            ThrowIf.ArgumentIsNull(pcscReaderName, nameof(pcscReaderName));

            var connection = GetConnectionHandle(pcscReaderName);
            // The request is sent only on a live handle. Otherwise the caller must call Connect
            // first.
            if (IsBrokenOrNoConnection(connection))
            {
                throw new InvalidOperationException("Prior PC/SC Connect is required for this operation.");
            }

            // In Direct mode no card needs to be present, so the bytes go to the reader as an
            // escape command instead of an APDU transmit.
            try
            {
                // Transmit the APDU request.
                var rawResponse = (connection.AccessMode == AccessMode.Direct) ?
                    connection.SendEscapeCommand(request.GetRawRequest()) :
                    connection.Transmit(request.GetRawRequest());

                // Set the response bytes to request.
                request.SetRawResponse(rawResponse.ToArray());

                _logger.Info($"APDU command sent: reader={pcscReaderName}, request={request.GetRawRequest().ToHexString()}, response={rawResponse.ToArray().ToHexString()}");
            }
            catch (Exception ex)
            {
                _logger.Error($"Failed to send APDU command: reader={pcscReaderName}, request={request.GetRawRequest().ToHexString()}, reason={ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Sends the raw bytes to the smart card reader.
        /// </summary>
        /// <exception cref="ArgumentNullException">Can't be null</exception>
        /// <exception cref="InvalidOperationException">No prior connection to the reader.</exception>
        public byte[] Transmit(string pcscReaderName, byte[] rawBytes)
        {
            ThrowIf.ArgumentIsNull(pcscReaderName, nameof(pcscReaderName));

            var connection = GetConnectionHandle(pcscReaderName);
            // Raw transmit always uses Transmit, even in Direct mode, unlike SendRequest.
            if (IsBrokenOrNoConnection(connection))
            {
                throw new InvalidOperationException("Prior PC/SC Connect is required for this operation.");
            }

            try
            {
                // Transmit the APDU request.
                var rawResponse = connection.Transmit(rawBytes).ToArray();

                _logger.Info($"APDU command sent: reader={pcscReaderName}, request={rawBytes.ToHexString()}, response={rawResponse.ToHexString()}");
                return rawResponse;
            }
            catch (PcScException ex) when (ex.PcScError == PcScError.ScardECommDataLost)
            {
                // Only lost-data errors are retried, and only once. An exception from the retry
                // propagates without this logging.
                _logger.Error($"Re-try of sending APDU command: reader={pcscReaderName}, request={rawBytes.ToHexString()}, reason={ex.Message}");

                // Try once more to transmit the request.
                return connection.Transmit(rawBytes).ToArray();
            }
            catch (Exception ex)
            {
                _logger.Error($"Failed to send APDU command: reader={pcscReaderName}, request={rawBytes.ToHexString()}, reason={ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Sends a control command to the smart card reader.
        /// </summary>
        /// <exception cref="ArgumentNullException">Can't be null</exception>
        /// <exception cref="InvalidOperationException">No prior connection to the reader.</exception>
        public byte[] Control(string pcscReaderName, uint controlCode, byte[] rawBytes)
        {
            ThrowIf.ArgumentIsNull(pcscReaderName, nameof(pcscReaderName));

            var connection = GetConnectionHandle(pcscReaderName);
            // Control works for any live connection, including Direct mode.
            if (IsBrokenOrNoConnection(connection))
            {
                throw new InvalidOperationException("Prior PC/SC Connect is required for this operation.");
            }

            try
            {
                // Transmit the control request.
                var rawResponse = connection.Control(controlCode, rawBytes).ToArray();

                _logger.Info($"APDU control sent: reader={pcscReaderName}, request={rawBytes.ToHexString()}, response={rawResponse.ToHexString()}");
                return rawResponse;
            }
            catch (Exception ex)
            {
                _logger.Error($"Failed to send APDU control: reader={pcscReaderName}, request={rawBytes.ToHexString()}, reason={ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Gets the card attribute from the given reader context.
        /// </summary>
        /// <exception cref="ArgumentNullException">Can't be null.</exception>
        /// <exception cref="InvalidOperationException">No prior connection to the reader.</exception>
        public byte[] GetAttrib(string pcscReaderName, SmartCardAttributeId attrId)
        {
            ThrowIf.ArgumentIsNull(pcscReaderName, nameof(pcscReaderName));

            var smartCardConnection = GetConnectionHandle(pcscReaderName);
            if (IsBrokenOrNoConnection(smartCardConnection))
            {
                // Unlike the other operations, this path logs before throwing.
                _logger.Error("Prior PC / SC Connect is required for this operation.");
                throw new InvalidOperationException("Prior PC/SC Connect is required for this operation.");
            }

            try
            {
                // Get the card attribute.
                var attributeValue = smartCardConnection.GetAttribute(attrId).ToArray();

                _logger.Info($"GetAttribute command sent: reader={pcscReaderName}, attrId={attrId}, response={attributeValue.ToHexString()}");
                return attributeValue;
            }
            catch (Exception ex)
            {
                _logger.Error($"Failed to send GetAttrib: reader={pcscReaderName}, attrId={attrId}, reason={ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Sets the card attribute in the given reader context.
        /// </summary>
        /// <exception cref="ArgumentNullException">Can't be null.</exception>
        /// <exception cref="InvalidOperationException">No prior connection to the reader.</exception>
        public void SetAttrib(string pcscReaderName, SmartCardAttributeId attrId, byte[] attrVal)
        {
            ThrowIf.ArgumentIsNull(pcscReaderName, nameof(pcscReaderName));

            var connection = GetConnectionHandle(pcscReaderName);
            if (IsBrokenOrNoConnection(connection))
            {
                throw new InvalidOperationException("Prior PC/SC Connect is required for this operation.");
            }

            try
            {
                // Set the card attribute value.
                connection.SetAttribute(attrId, attrVal.ToList());

                // The log text says GetAttribute although this method sets an attribute.
                _logger.Info($"GetAttribute command sent: reader={pcscReaderName}, attrId={attrId}, atrVal={attrVal.ToHexString()}");
            }
            catch (Exception ex)
            {
                _logger.Error($"Failed to send SetAttrib: reader={pcscReaderName}, attrId={attrId}, attrVal={attrVal.ToHexString()}, reason={ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Renews the PC/SC handle i.e. creates a new resource manager context for reader connectivity.
        /// </summary>
        /// <remarks>All the existing open connections are lost and must be re-established.</remarks>
        public void RenewContext()
        {
            // Remove all of the open and broken handles.
            _connections.Clear();

            // Create a new connection for all the readers in the system.
            _connectionProviderHandle = _resourceManagerFactory.Create();
        }

        /// <summary>
        /// Determines whether specified connection object is broken or null.
        /// </summary>
        private bool IsBrokenOrNoConnection(ISmartCardConnection connection)
        {
            // Invalid or closed handles count the same as absent ones. Every send and attribute
            // path requires this to be false.
            return connection == null || connection.IsInvalid || connection.IsClosed;
        }
    }
}
