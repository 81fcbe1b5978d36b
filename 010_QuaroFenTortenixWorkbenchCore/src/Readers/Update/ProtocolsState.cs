/*
 * Reads a reader's contactless polling protocol settings once, during construction, into read-only
 * flags. The constructor opens a channel, queries the polling-configuration capability for each
 * protocol flag, and closes the channel in a finally block. Which queries run, and whether BLE is
 * asked about, depends on the model type. A model of any other type, or a MibAccessException while
 * querying, ends in NotSupportedException.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update
{
  internal class ProtocolsState
  {
    public ProtocolsState(BaseReaderModel model)
    {
      try
      {
        // Opens in shared mode here, so the exclusive branch of OpenCommunicationChannel is not
        // taken from this constructor.
        OpenCommunicationChannel(model, false);
        // These two types are tested before CommonApolloReaderModel, so they get the BLE query
        // even if they would also match the later check.
        if (model is ApolloSEProcessor || model is CommonApolloBleReaderModel)
        {
          Iso14443AEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetIso14443AEnable();
          Iso14443BEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetIso14443BEnable();
          FeliCaEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetFeliCaEnable();
          IClass15693Enable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetiClass15693Enable();
          Iso15693Enable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetIso15693Enable();
          IClass14443BEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetiClass14443BEnable();
          ProxEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetProxEnable();
          ConfigCardsEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetConfigCardsEnable();
          var bleVersion = model.GetCapabilities<IBleCapabilities>().GetBleVersion();
          // An empty or "n/a" BLE version sets BleEnable to false without asking for the BLE
          // enable state.
          if (bleVersion == string.Empty || bleVersion == "n/a")
          {
            BleEnable = false;
          }
          else
          {
            BleEnable = model.GetCapabilities<IBleCapabilities>().GetBleEnable();
          }
        }
        else if (model is CommonApolloReaderModel)
        {
          Iso14443AEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetIso14443AEnable();
          Iso14443BEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetIso14443BEnable();
          FeliCaEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetFeliCaEnable();
          IClass15693Enable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetiClass15693Enable();
          Iso15693Enable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetIso15693Enable();
          IClass14443BEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetiClass14443BEnable();
          ProxEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetProxEnable();
          ConfigCardsEnable = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>().GetConfigCardsEnable();
          // Models matched only as CommonApolloReaderModel always report BLE as disabled.
          BleEnable = false;
        }
        else
        {
          // This exception is not a MibAccessException, so it passes through the catch below
          // unchanged. The channel is still closed by the finally block.
          throw new NotSupportedException("Reader model does not support protocol MIB request.");
        }
      } 
      catch (MibAccessException)
      {
        // Only a message is given. The MibAccessException is not kept as the inner exception.
        throw new NotSupportedException("Reader does not supported protocol MIB request.");
      }
      finally
      {
        // Runs on every path, including when opening the channel failed. The card is left in
        // place.
        CloseCommunicationChannel(model);
      }
    }
    private static void CloseCommunicationChannel(BaseReaderModel baseReaderModel)
    {
      baseReaderModel.Disconnect(CardAction.Leave);
    }

    private static void OpenCommunicationChannel(BaseReaderModel readerModel, bool forceExclusive = false)
    {
      var opened = false;
      try
      {
        if (forceExclusive)
        {
          CustomExtensions.ExecuteWithRetries(() =>
          {
            readerModel.Connect(AccessMode.Exclusive, ProtocolId.T0 | ProtocolId.T1);
          }, 20, 250);
        } 
        else
        {
          readerModel.Connect(AccessMode.Shared, ProtocolId.T0 | ProtocolId.T1);
        }
        opened = true;
      }
      catch
      {
      }

      // Any failure of the first connect, in either mode, falls through to a direct-mode connect
      // with no protocol. If those retries also fail, the exception reaches the constructor.
      if (!opened)
      {
        CustomExtensions.ExecuteWithRetries(() =>
        {
          readerModel.Connect(AccessMode.Direct, ProtocolId.Undefined);
        }, 5, 250);
      }
    }

    /// <summary>
    /// All flags are fixed when the object is built and do not follow later changes on the reader.
    /// </summary>
    public bool Iso14443AEnable { get; }
    public bool Iso14443BEnable { get; }
    public bool FeliCaEnable { get; }
    public bool IClass15693Enable { get; }
    public bool Iso15693Enable { get; }
    public bool IClass14443BEnable { get; }
    public bool ProxEnable { get; }
    public bool ConfigCardsEnable { get; }
    public bool BleEnable { get; }
  }
}
