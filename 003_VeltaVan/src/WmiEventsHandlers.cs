/*
 * Turns WMI events from one managed host into work items for dispatch threads. The discovery
 * handler checks each event, builds a Scanner for the host and queues a found or removed entry.
 * The firmware handler finds the update state already registered under the scanner's key, updates
 * its block counts and stage from the event, and queues a Clone of it. Both handlers share
 * RsmCommunicationManager's queues with other threads. They change a queue only while holding its
 * lock, and they signal its notifier after adding an entry.
 */
using System;
using System.Management;
using System.Net;

namespace VeltaVan
{
    /// <summary>
    /// Receives the discovery events of the WMI provider on a managed host (SymbScnrDiscoveryEvent)
    /// and queues them for the discovery dispatch thread. The event names the scanner by its
    /// SerialNumber and PartNumber and tells with its Status whether it was found (1) or lost (0).
    /// </summary>
    internal class WmiDiscoveryEventsHandler
    {
        /// <summary>
        /// Every Scanner built from this handler's events is stamped with this address. The event
        /// names only the serial number and part number, so the host is what separates the keys of
        /// scanners on different hosts.
        /// </summary>
        private IPAddress hostIpAddress;

        public WmiDiscoveryEventsHandler(IPAddress hostIpAddress)
        {
            this.hostIpAddress = hostIpAddress;
        }

        public void EventArrived(object sender, EventArrivedEventArgs e)
        {
            ManagementBaseObject wmiEvent = e.NewEvent;
            object serial = wmiEvent["SerialNumber"];
            object model = wmiEvent["PartNumber"];
            int status;
            // The event is dropped without logging if the serial number or part number is missing,
            // or if Status is missing or not an integer. Convert.ToString of null gives an empty
            // string, and TryParse rejects it.
            if (serial == null || model == null || !int.TryParse(Convert.ToString(wmiEvent["Status"]), out status))
            {
                return;
            }
            Scanner scanner = new Scanner(hostIpAddress, serial.ToString(), model.ToString());
            // Any status other than the value of DeviceFound counts as a removal, not only the
            // lost value.
            DiscoveryStatusValues discoveryStatus = (status == (int)DiscoveryStatusValues.DeviceFound)
                ? DiscoveryStatusValues.DeviceFound : DiscoveryStatusValues.DeviceRemoved;
            // The entry is added and the notifier set inside the same lock, so the woken thread
            // finds the entry already queued.
            lock (RsmCommunicationManager.discoveryEventQueueSync)
            {
                RsmCommunicationManager.discoveryEventQueue.Enqueue(new DiscoveryArgs(discoveryStatus, new IScanner[] { scanner }));
                RsmCommunicationManager.discoveryEventNotifier.Set();
            }
        }

        /// <summary>
        /// The stop is only logged; the subscription is not restarted here.
        /// </summary>
        public void StoppedEvent(object sender, StoppedEventArgs e)
        {
            RsmCommunicationManager.Instance().Log(string.Format("Discovery events of host {0} stopped", hostIpAddress));
        }
    }

    /// <summary>
    /// Receives the firmware update events of the WMI provider on a managed host
    /// (SymbScnrFirmwareUpdateEvent) and queues the updated state of the scanner's update for the
    /// firmware update dispatch thread. Events of scanners with no update running are dropped.
    /// </summary>
    internal class WmiFirmwareUpdateEventsHandler
    {
        private IPAddress hostIpAddress;

        public WmiFirmwareUpdateEventsHandler(IPAddress hostIpAddress)
        {
            this.hostIpAddress = hostIpAddress;
        }

        public void EventArrived(object sender, EventArrivedEventArgs e)
        {
            ManagementBaseObject wmiEvent = e.NewEvent;
            object serial = wmiEvent["SerialNumber"];
            object model = wmiEvent["PartNumber"];
            FirmwareUpdateState state;
            // This Scanner is built only to compute the host/model/serial key. Events whose key
            // has no entry in FirmwareUpdateStateCollection are dropped.
            if (serial == null || model == null
                || !FirmwareUpdateStateCollection.Instance().GetValue(new Scanner(hostIpAddress, serial.ToString(), model.ToString()).Key, out state))
            {
                return;
            }
            int value;
            // A count that is missing or not numeric keeps its previous value; for example, a
            // status-only event leaves TotalBlocks as it was.
            if (int.TryParse(Convert.ToString(wmiEvent["FirmwareUpdateTotalBlocks"]), out value))
            {
                state.TotalBlocks = value;
            }
            if (int.TryParse(Convert.ToString(wmiEvent["FirmwareUpdateBlockCount"]), out value))
            {
                state.DownloadedBlocks = value;
            }
            // Text must match exactly. Anything else, including a missing status, becomes Error
            // with FirmwareUpdateError. Only Session Ended sets Success; the other stages leave
            // Status unchanged.
            switch (Convert.ToString(wmiEvent["FirmwareUpdateStatus"]))
            {
                case "Session Started":
                    state.State = FirmwareUpdateStateValues.SessionStarted;
                    break;
                case "Download Started":
                    state.State = FirmwareUpdateStateValues.DownloadStarted;
                    break;
                case "Download in Progress":
                    state.State = FirmwareUpdateStateValues.DownloadInProgress;
                    break;
                case "Download Ended":
                    state.State = FirmwareUpdateStateValues.DownloadEnded;
                    break;
                case "Session Ended":
                    state.State = FirmwareUpdateStateValues.SessionEnded;
                    state.Status = ResponseStatusValues.Success;
                    break;
                default:
                    state.State = FirmwareUpdateStateValues.Error;
                    state.Status = ResponseStatusValues.FirmwareUpdateError;
                    break;
            }
            lock (RsmCommunicationManager.fwUpdateEventQueueSync)
            {
                // A Clone is queued rather than the state that later events keep changing.
                RsmCommunicationManager.fwUpdateEventQueue.Add((FirmwareUpdateState)state.Clone());
                RsmCommunicationManager.fwUpdateEventNotifier.Set();
            }
        }
    }
}
