/*
 * Manages scanner hosts. It turns on local auto switching from a CoreScanner topology query,
 * connects local and remote hosts over WMI, and discovers and refreshes scanners on them. Local
 * auto switching parses the topology XML, records bit flags per scanner ID in the static
 * switchingInProgressDictionary, and starts a background thread per scanner, or calls
 * SwitchHostMode directly for SNAPI scanners that report a serial number. The register, unregister
 * and discover workers take an AsyncCallState naming one host, an address range or neither. They
 * loop over hosts, raise progress events computed as TriedCount * 100 / TotalCount, then raise a
 * completion event. Connected hosts live in managedNodes, and WMI queries against one node are
 * serialized on that node's SyncObject. Instance creates the singleton under a lock, and its
 * constructor sets ApplicationAliveState before starting three dispatch threads and then tries to
 * open CoreScanner at most twice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Net;
using System.Threading;
using System.Xml;
using System.Diagnostics;
namespace VeltaVan
{
  /// <summary>
  /// This class provides the methods to discover and configure RSM enabled imager scanners.
  /// </summary>
  public partial class RsmCommunicationManager
  {
    /// <summary>
    /// Sets the local host to auto switching on/off.
    /// </summary>
    /// <param name="enable">true to enable and false to disable</param>
    /// <returns>Result of the operation</returns>
    public ResponseStatusValues SetLocalHostAutoSwitching(bool enable)
    {
      // When communication with the scanner is disabled the method does nothing at all and still
      // reports Success.
      if (EnableCommunicatonWithScanner == true)
      {
        // The topology scan only runs on an off-to-on transition. Enabling when already on, or
        // disabling, just stores the flag further down.
        if ((coreScannerAutoSwitching == false) & (enable == true))
        {
          // Returning here leaves coreScannerAutoSwitching unchanged, so a later call with enable
          // true repeats the whole scan.
          if (!isCoreScnrOpen)
          {
            return ResponseStatusValues.CoreScannerOpenFailure;
          }
          short returnCode;
          string outXml;
          string inXml = GET_DEVICE_TOPOLOGY_INARG;
          string scannerIDList="";
          int responseCode=-1;
          int[] scannerIdArray = new int[MAX_NUM_DEVICES];
          InvokeCoreScannerGetScanners(out returnCode, scannerIdArray, out outXml, out responseCode);
          // The topology XML arrives in scannerIDList. If it is empty or malformed, LoadXml throws
          // and the outer catch skips every loop, but the flag is still stored afterwards.
          InvokeCoreScannerExecCommand(OP_GET_DEVICE_TOPOLOGY, ref inXml, out scannerIDList, out responseCode, true);
          try
          {
            XmlDocument outDoc = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities referenced by
            // the returned XML.
            outDoc.XmlResolver = null;
            outDoc.LoadXml(scannerIDList);
            // Selects the text of scannerID for each scanner whose type attribute is USBHIDKB.
            // Values that do not parse as Int32 are skipped without error.
            foreach (XmlNode node in outDoc.SelectNodes("/outArgs/arg-xml/scanners/scanner[@type=\"USBHIDKB\"]/scannerID/text()"))
            {
              Int32 scannerID;
              if (Int32.TryParse(node.InnerText, out scannerID))
              {
                // A new ID starts at 0 so that the OR below has a value. An existing entry keeps
                // its bits, so flags from several interfaces of one ID accumulate.
                if(!switchingInProgressDictionary.ContainsKey(scannerID))
                {
                  switchingInProgressDictionary.Add(scannerID, 0);
                }
                // The scanner is marked with the loopback address and empty serial and model
                // strings. Only Id and ScannerType are filled in before it is passed to the worker
                // thread.
                Scanner scanner =new Scanner
                        (IPAddress.Loopback, "", "");
                scanner.Id = scannerID;
                scanner.ScannerType = SCANNER_HIDKB;
                // The bit is set before the thread starts, so the entry already carries it when
                // switchToRSMAsync receives the scanner.
                switchingInProgressDictionary[scannerID] |= SWITCHING_HIDKB;
                // Each scanner gets its own thread. IsBackground keeps these threads from holding
                // the process open, and copying both cultures makes formatting and resource
                // lookups in the worker match the caller.
                Thread switchtoRsmThread = new Thread(switchToRSMAsync);
                switchtoRsmThread.IsBackground = true;
                switchtoRsmThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                switchtoRsmThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                switchtoRsmThread.Start(scanner);
              }
            }
            foreach (XmlNode node in outDoc.SelectNodes("/outArgs/arg-xml/scanners/scanner[@type=\"USBIBMHID\"]/scannerID/text()"))
            {
              Int32 scannerID;
              if (Int32.TryParse(node.InnerText, out scannerID))
              {
                if (!switchingInProgressDictionary.ContainsKey(scannerID))
                {
                  switchingInProgressDictionary.Add(scannerID, 0);
                }
                Scanner scanner =new Scanner
                        (IPAddress.Loopback, "", "");
                scanner.Id = scannerID;
                scanner.ScannerType = SCANNER_IBMHID;
                switchingInProgressDictionary[scannerID] |= 2;
                Thread switchtoRsmThread = new Thread(switchToRSMAsync);
                switchtoRsmThread.IsBackground = true;
                switchtoRsmThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                switchtoRsmThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                switchtoRsmThread.Start(scanner);
              }
            }
            // SNAPI scanners are selected as whole elements because both the scannerID and the
            // serial child are read. The per-node try means a node missing a child, which throws
            // on InnerText, only skips that node.
            foreach (XmlNode node in outDoc.SelectNodes("/outArgs/arg-xml/scanners/scanner[@type=\"SNAPI\"]"))
            {
              try
              {
                Int32 scannerID;
                if (Int32.TryParse(node.SelectSingleNode(TAG_NAME_SCANNERID).InnerText, out scannerID))
                {
                  if (!switchingInProgressDictionary.ContainsKey(scannerID))
                  {
                    switchingInProgressDictionary.Add(scannerID, 0);
                  }
                  Scanner scanner =new Scanner
                          (IPAddress.Loopback, "", "");
                  scanner.Id = scannerID;
                  scanner.ScannerType = SCANNER_SNAPI;
                  try
                  {
                    string serialNumber = node.SelectSingleNode(TAG_NAME_SERIAL).InnerText;
                    // With an empty serial number, the scanner gets both the SNAPI and SNAPI error
                    // bits and goes to a worker thread. With a serial number present, it is
                    // switched synchronously on the calling thread instead.
                    if (serialNumber.Equals(""))
                    {
                      switchingInProgressDictionary[scannerID] |= SWITCHING_SNAPI | SWITCHING_SNAPI_ERROR;
                      Thread switchtoRsmThread = new Thread(switchToRSMAsync);
                      switchtoRsmThread.IsBackground = true;
                      switchtoRsmThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                      switchtoRsmThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                      switchtoRsmThread.Start(scanner);
                    }
                    else
                    {
                      SwitchHostMode(scanner, SCANNER_SNAPI);
                    }
                  }
                  catch (Exception)
                  {
                  }
                }
              }
              catch (Exception)
              {
              }
            }
            foreach (XmlNode node in outDoc.SelectNodes("/outArgs/arg-xml/scanners/scanner[@type=\"USBOPOS\"]/scannerID/text()"))
            {
              Int32 scannerID;
              if (Int32.TryParse(node.InnerText, out scannerID))
              {
                if (!switchingInProgressDictionary.ContainsKey(scannerID))
                {
                  switchingInProgressDictionary.Add(scannerID, 0);
                }
                Scanner scanner =new Scanner
                        (IPAddress.Loopback, "", "");
                scanner.Id = scannerID;
                // SCANNER_UBS_OPOS is the constant's existing name. It is assigned for the USBOPOS
                // topology type.
                scanner.ScannerType = SCANNER_UBS_OPOS;
                // The USB OPOS interface sets its own SWITCHING_USB_OPOS bit.
                switchingInProgressDictionary[scannerID] |= SWITCHING_USB_OPOS;
                Thread switchtoRsmThread = new Thread(switchToRSMAsync);
                switchtoRsmThread.IsBackground = true;
                switchtoRsmThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                switchtoRsmThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                switchtoRsmThread.Start(scanner);
              }
            }
            foreach (XmlNode node in outDoc.SelectNodes("/outArgs/arg-xml/scanners/scanner[@type=\"USBIBMTT\"]/scannerID/text()"))
            {
              Int32 scannerID;
              if (Int32.TryParse(node.InnerText, out scannerID))
              {
                if (!switchingInProgressDictionary.ContainsKey(scannerID))
                {
                  switchingInProgressDictionary.Add(scannerID, 0);
                }
                Scanner scanner =new Scanner
                        (IPAddress.Loopback, "", "");
                scanner.Id = scannerID;
                scanner.ScannerType = SCANNER_IBMTT;
                // No switching bit is ORed in for this type, so the entry keeps its earlier value,
                // or 0 when it was just added.
                Thread switchtoRsmThread = new Thread(switchToRSMAsync);
                switchtoRsmThread.IsBackground = true;
                switchtoRsmThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                switchtoRsmThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                switchtoRsmThread.Start(scanner);
              }
            }
          }
          catch (Exception)
          {
          }
        }
        // Stored for both true and false. Disabling only clears the flag and does not stop threads
        // already started.
        coreScannerAutoSwitching = enable;
      }
      return ResponseStatusValues.Success;
    }
    /// <summary>
    /// Sets the host to auto switching on/off.
    /// </summary>
    /// <param name="enable">true to enable and false to disable</param>
    /// <returns>Result of the operation</returns>
    public ResponseStatusValues SetHostAutoSwitching(bool enable)
    {
      // Writes the property on every RSM driver object of every registered node. The first
      // exception returns ManagementError, leaving nodes already processed changed and later ones
      // untouched.
      foreach (KeyValuePair<IPAddress, ManagedNode> pair in managedNodes)
      {
        ManagedNode managedNode = pair.Value;
        try
        {
          ManagementObjectSearcher managementObjectSearcher =
             new ManagementObjectSearcher(managedNode.MgmtScope,
                  new WqlObjectQuery(WMI_RSM_DRIVER_QUERY));
          foreach (ManagementObject managementObject in managementObjectSearcher.Get())
          {
            managementObject.SetPropertyValue(HOST_AUTO_SWITCHING_ENABLED, enable);
            // SetPropertyValue only changes the local copy of the WMI instance; Put writes it back
            // to the host.
            managementObject.Put();
          }
        }
        catch
        {
          Instance().Log("Failed in setting HostAutSwitchingEnabaled property to True");
          return ResponseStatusValues.ManagementError;
        }
      }
      return ResponseStatusValues.Success;
    }
    /// <summary>
    /// Gets the RSM driver provider version on the host.
    /// </summary>
    /// <param name="hostIpAddress">IP address of the host</param>
    /// <param name="version">RSM driver version</param>
    /// <returns>Result of the operation</returns>
    public ResponseStatusValues GetRSMDriverProviderVersion(IPAddress hostIpAddress, out string version)
    {
      // Cleared first, so every failure path returns with an empty version string.
      version = string.Empty;
      // Connect and get mgmt scope reference if Mgmt scope is not there
      // else ignore this operation.
      ManagedNode node = null;
      // An unregistered host is connected on demand. The overload taking only an address raises no
      // progress events and adds the node on success.
      if (!managedNodes.GetNode(hostIpAddress, out node))
      {
        if (!ConnectHost(hostIpAddress))
        {
          Instance().Log("Failed to connect to host. Host IP address: " + hostIpAddress.ToString());
          return ResponseStatusValues.HostRegistrationFailure;
        }
        // Fetches the node that ConnectHost just added to managedNodes.
        managedNodes.GetNode(hostIpAddress, out node);
      }
      try
      {
        ManagementObjectSearcher managementObjectSearcher =
          new ManagementObjectSearcher(node.MgmtScope,
                new WqlObjectQuery(WMI_RSM_DRIVER_QUERY));
        // The first driver object with a non-null provider version wins, and the rest are not
        // read.
        foreach (ManagementBaseObject resultObj in managementObjectSearcher.Get())
        {
          ManagementObject manageMentobj = (ManagementObject)resultObj;
          object providerVersion = manageMentobj[RSM_DRIVER_PROVIDER_VERSION];
          if (providerVersion != null)
          {
            version = providerVersion.ToString();
            break;
          }
        }
        // Covers no matching driver objects, a missing property on all of them, and a value whose
        // string form is empty.
        if (string.IsNullOrEmpty(version))
        {
          return ResponseStatusValues.PropertyNotSupported;
        }
      }
      catch
      {
        // Query exceptions are reported as PropertyNotSupported rather than ManagementError.
        Instance().Log("Failed to obtain RSM Driver WMI Object Version property");
        return ResponseStatusValues.PropertyNotSupported;
      }
      return ResponseStatusValues.Success;
    }
    /// <summary>
    /// Switches to image mode.
    /// </summary>
    /// <param name="ScannerID">Scanner ID to switch</param>
    /// <returns>Result of the operation</returns>
    public bool SwitchToImageMode(int ScannerID)
    {
      string outXML;
      int status = 1;

      // The ID is an int, so concatenating it into the inArgs XML needs no escaping. For example,
      // ID 5 gives <inArgs><scannerID>5</scannerID></inArgs>.
      string inXML = "<inArgs><scannerID>"
        + ScannerID + "</scannerID></inArgs>";

      // Only the status returned by the CoreScanner command decides the result, by comparison with
      // CSCNR_STATUS_SUCCESS.
      InvokeCoreScannerExecCommand(3000, ref inXML,
        out outXML, out status, true);
      if (status == CSCNR_STATUS_SUCCESS) return true;
      else return false;
    }

    public bool UninstallSymbolDevices()
    {
      string outXML;
      int status = 1;

      // Reuses the device topology argument string as input to the uninstall command.
      string inXML = GET_DEVICE_TOPOLOGY_INARG;

      InvokeCoreScannerExecCommand(OP_UNINSTALL_SYMBOL_DEVICES, ref inXML,
        out outXML, out status, true);
      if (status == CSCNR_STATUS_SUCCESS) return true;
      else return false;
    }
    /// <summary>
    /// Switches to barcode mode.
    /// </summary>
    /// <param name="ScannerID">Scanner ID to switch</param>
    /// <returns>Result of the operation</returns>
    public bool SwitchToBarcodeMode(int ScannerID)
    {
      string outXML;
      int status = 1;

      // Builds the same inArgs shape as SwitchToImageMode. Only the opcode passed to CoreScanner
      // differs.
      string inXML = "<inArgs><scannerID>"
        + ScannerID + "</scannerID></inArgs>";

      InvokeCoreScannerExecCommand(3500, ref inXML,
        out outXML, out status, true);
      if (status == CSCNR_STATUS_SUCCESS) return true;
      else return false;
    }
    /// <summary>
    /// Refreshes the properties of the scanner.
    /// </summary>
    /// <param name="scanner">reference to the scanner</param>
    /// <returns>Result of the operation</returns>
    public ResponseStatusValues RefreshScanner(ref IScanner scanner)
    {
      // Default is returned when the host is registered but no WMI object matches the serial
      // number. The caller's scanner is replaced only on Success.
      ResponseStatusValues ret = ResponseStatusValues.Default;
      Scanner tempScnr;
      // Local scanners are refreshed through CoreScanner when it is available. Everything else
      // goes through a WMI query on the registered node.
      if (IsLocalScanner(scanner) && IsCoreScannerAvailable())
      {
        // A fresh Scanner is filled so that a failed lookup leaves the caller's reference
        // untouched.
        tempScnr = new Scanner(scanner.HostIpAddress, scanner.SerialNumber, scanner.Model);
        if (GetLocalScannerDetails(ref tempScnr, scanner) == true)
        {
          scanner = tempScnr;
          ret = ResponseStatusValues.Success;
        }
        else
        {
          ret = ResponseStatusValues.GenericFailure;
        }
        return ret;
      }
      ManagedNode node = null;
      // Unlike GetRSMDriverProviderVersion, an unregistered host is not connected here; the method
      // reports HostRegistrationFailure.
      if (managedNodes.GetNode(scanner.HostIpAddress, out node))
      {
        // Uses the same per-node lock as DiscoverScannersOnHost, so a refresh and a discovery on
        // one host never query concurrently.
        lock (node.SyncObject)
        {
          // Backslashes are doubled before quotes are escaped, so the backslashes added for quotes
          // are not doubled again. For example, a'b\c becomes a\'b\\c. A null serial becomes an
          // empty string.
          string escapedSerial = (scanner.SerialNumber ?? string.Empty)
            .Replace("\\", "\\\\").Replace("'", "\\'");
          ManagementObjectSearcher mgmtSearcher =
            new ManagementObjectSearcher(node.MgmtScope,
            new WqlObjectQuery("SELECT * FROM Symbol_BarcodeScanner" +
            " WHERE SerialNumber = '" + escapedSerial + "'"));
          try
          {
            foreach (ManagementObject scannerObj in mgmtSearcher.Get())
            {
              // Matches against the original, unescaped serial number, so only an exact string
              // match is accepted.
              if (scannerObj[SERIAL_NUM] != null && scannerObj[SERIAL_NUM].ToString() == scanner.SerialNumber)
              {
                Scanner scnr = new Scanner(scanner.HostIpAddress,
                  scannerObj[SERIAL_NUM].ToString(), scannerObj[MODEL_NUM].ToString());
                GetAdditionalScannerDetails(node, scannerObj, ref scnr);
                scnr.ReadProperties(scannerObj.Properties);
                instance.Log(5, String.Format("Refreshed scanner: {0}", scnr.ToString()));
                scanner = scnr;
                ret = ResponseStatusValues.Success;
                break;
              }
            }
          }
          catch (Exception e)
          {
            instance.Log(e.Message);
            instance.Log(e.StackTrace);
            ret = ResponseStatusValues.ManagementError;
          }
        }
      }
      else
      {
        ret = ResponseStatusValues.HostRegistrationFailure;
      }
      return ret;
    }

    /// <summary>
    /// Returns the single instance of the communication manager.
    /// </summary>
    /// <returns>The communication manager</returns>
    public static RsmCommunicationManager Instance()
    {
      // Takes the lock on every call. The first caller runs the whole constructor, with its thread
      // starts and CoreScanner open, while other callers wait.
      lock (syncLock)
      {
        if (instance == null)
        {
          instance = new RsmCommunicationManager();
        }
      }
      return instance;
    }

    /// <summary>
    /// Read through EnableCommunicatonWithScanner. When false, SetLocalHostAutoSwitching returns
    /// without touching CoreScanner.
    /// </summary>
    private bool enableCommunicatonWithScanner = true;
    private ScannerIdCollection scannerIdCollection = ScannerIdCollection.Instance();
    /// <summary>
    /// Static and shared with the switching threads. It maps a scanner ID to bit flags that are
    /// ORed in per interface and never reset in this file.
    /// </summary>
    private static Dictionary<int, int> switchingInProgressDictionary = new Dictionary<int, int>();
    /// <summary>
    /// Keyed by the same scanner type names that the topology XPath filters select on.
    /// </summary>
    private Dictionary<string, string> modeSynapseMap = new Dictionary<string, string>()
    {
      { "USBHIDKB", "XUA-45001-3" },
      { "USBIBMHID", "XUA-45001-1" },
      { "SNAPI", "XUA-45001-9" },
      { "USBOPOS", "XUA-45001-8" }
    };
    #region Singleton implementation
    /// <summary>
    /// Private constructor
    /// </summary>
    private RsmCommunicationManager()
    {
      // Logging is configured first, so every later step, including the dispatch threads, can log.
      SetLogingParams(out loglevel, out logfileWriter, out logging);
      callStateCollection = AsyncCallStateCollection.Instance();
      managedNodes = ManagedNodeCollection.Instance();
      scannerCollection = ScannerCollection.Instance();
      scnrMgmtObjects = ScnrMgmtObjectCollection.Instance();
      // Set before the dispatch threads start: each loops only while it is true.
      ApplicationAliveState = true;
      // Each dispatch thread is a background thread, so none of them keeps the process alive. Each
      // copies the creator's cultures.
      Thread discoveryEventThread = new Thread(DispatchDiscoveryEvents);
      discoveryEventThread.Name = "Discovery event dispath thread";
      discoveryEventThread.IsBackground = true;
      discoveryEventThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
      discoveryEventThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
      discoveryEventThread.Start();
      Thread firmwareUpdateEventThread = new Thread(DispatchFirmwareUpdateProgressEvents);
      firmwareUpdateEventThread.Name = "Firmware update event dispatch thread";
      firmwareUpdateEventThread.IsBackground = true;
      firmwareUpdateEventThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
      firmwareUpdateEventThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
      firmwareUpdateEventThread.Start();
      Thread barcodeDataEventThread = new Thread(DispatchBarcodeDataEvents);
      barcodeDataEventThread.Name = "Barcode data event dispatch thread";
      barcodeDataEventThread.IsBackground = true;
      barcodeDataEventThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
      barcodeDataEventThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
      barcodeDataEventThread.Start();
      // Resolves this machine's addresses before any host connection is attempted.
      FindHostAddresses();
      // Set before CoreScanner is opened. ConnectHost and DisconnectHost check it together with
      // IsLocalHost and IsCoreScannerAvailable to decide whether WMI event watchers are used for a
      // host.
      directCoreScannerAccess = true;
      int tryCount = 0;
      // Runs at most twice. A first failure raises tryCount to 1, which still satisfies tryCount
      // <= 1, and a second failure raises it to 2 and ends the loop.
      do
      {
        InitCoreScanner();
        if (!isCoreScnrOpen)
        {
          tryCount++;
        }
      } while (isCoreScnrOpen == false && tryCount <= 1);
    }
    #endregion Singleton implementation

    /// <summary>
    /// Cleans up the state
    /// </summary>
    ~RsmCommunicationManager()
    {
      // Closes CoreScanner when the object is finalized. Since the singleton is held in a static
      // field, that is at process shutdown.
      CloseCoreScanner();
    }

    #region Private methods
    /// <summary>
    /// Finds the IP addresses of the host
    /// </summary>
    private void FindHostAddresses()
    {
      // Holds every address that DNS returns for the local host name, which can include both IPv4
      // and IPv6 entries.
      hostAddresses = Dns.GetHostAddresses(Dns.GetHostName());
    }
    #endregion Private methods

    #region Static methods
    /// <summary>
    /// Registers the hosts
    /// </summary>
    /// <param name="callStateObj">AsyncCallState object</param>
    private static void RegisterHosts(object callStateObj)
    {
      AsyncCallState callState;

      // Any other argument type returns at once, with no completion event and no removal from
      // callStateCollection.
      if (!(callStateObj is AsyncCallState))
      {
        return;
      }

      callState = (AsyncCallState)callStateObj;
      Exception ex = null;
      // A single address takes priority. Otherwise the start and end range must validate, or the
      // completion event carries an invalid-range exception.
      if (callState.HostIpAddress != null)
      {
        callState.TotalCount = 1;
        ConnectHost(callState);
      }
      else if (IsValidIpAddressRange(callState.StartIpAddress,
        callState.EndIpAddress) == true)
      {
        int totalCount = FindHostCount(callState.StartIpAddress,
          callState.EndIpAddress);
        callState.TotalCount = totalCount;
        IPAddress currentIpAddress = callState.StartIpAddress;
        IPAddress nextIpAddress;
        // The start address is processed first. GetNextIPAddress then supplies each following
        // address until it returns false, and cancellation is checked before each host.
        do
        {
          if (callState.Cancelled)
          {
            break;
          }
          nextIpAddress = currentIpAddress;
          callState.HostIpAddress = nextIpAddress;
          ConnectHost(callState);
        } while (GetNextIPAddress(callState.StartIpAddress,
          callState.EndIpAddress, nextIpAddress,
          out currentIpAddress) == true);
      }
      else
      {
        ex = new Exception(INVALID_IP_ADDRESS_RANGE);
      }
      // The completion event carries the range error, if any, plus the cancelled flag and the
      // caller's user state.
      if (instance.RegisterHostsCompleted != null)
      {
        AsyncCompletedEventArgs e = new AsyncCompletedEventArgs
          (ex, callState.Cancelled, callState.UserState);
        instance.RegisterHostsCompleted(instance, e);
      }
      // The call state is keyed by UserState, and removing it ends this asynchronous operation's
      // tracking.
      callStateCollection.RemoveValue(callState.UserState);
    }
    private static bool ConnectHost(AsyncCallState callState)
    {
      // This overload always raises the progress event.
      return ConnectHost(callState, true);
    }
    /// <summary>
    /// Connects to the host
    /// </summary>
    /// <param name="callState">AsyncCallState object</param>
    /// <param name="fireProgressEvent">Specifies whether to fire the RegisterHostProgressChanged event</param>
    /// <returns>True indicating success and False for failure</returns>
    private static bool ConnectHost(AsyncCallState callState, bool fireProgressEvent)
    {
      bool connected = false;
      Exception ex = null;
      // A cancelled call returns false without counting the host or raising progress.
      if (!callState.Cancelled)
      {
        ManagedNode node;
        bool isNodeRegistered = managedNodes.GetNode(callState.HostIpAddress, out node);
        //remove node if registered with error count > 0
        if (isNodeRegistered == true && node.ErrorCount > 0)
        {
          managedNodes.Remove(node.IpAddress);
          isNodeRegistered = false;
        }
        if (isNodeRegistered == false)
        {
          ManagedNode newNode = new ManagedNode(callState.HostIpAddress);
          // Packet-level authentication with impersonation and enabled privileges is used for
          // every host connection made here.
          ConnectionOptions connOption = new ConnectionOptions();
          connOption.Authentication = AuthenticationLevel.Packet;
          connOption.Impersonation = ImpersonationLevel.Impersonate;
          connOption.EnablePrivileges = true;
          // The WMI path is \\ plus the host address plus WMI_NAMESPACE.
          ManagementScope mgmtScope =
            new ManagementScope(@"\\" + callState.HostIpAddress.ToString() +
            WMI_NAMESPACE, connOption);

          // validate the management scope
          try
          {
            // Connect validates the scope up front. On failure the node is never added and the
            // exception is passed on in the progress event.
            mgmtScope.Connect();
            connected = true;
          }
          catch (Exception excep)
          {
            string excMsg = CONNECTION_FAILURE;
            ex = new Exception(excMsg, excep);
            connected = false;
            instance.Log(excep.Message);
            instance.Log(excep.StackTrace);
          }
          if (connected)
          {
            // WMI discovery and firmware watchers are skipped only for the local host when direct
            // CoreScanner access is on and CoreScanner is available.
            if (!(instance.DirectCoreScannerAccess == true &&
              IsLocalHost(callState.HostIpAddress) == true &&
              IsCoreScannerAvailable() == true))
            {
              EventQuery discEventQuery = new EventQuery(WMI_DISCOVERY_EVENT_QUERY);
              ManagementEventWatcher discEventWatcher =
                new ManagementEventWatcher(mgmtScope, discEventQuery);
              WmiDiscoveryEventsHandler discEventHandler =
                new WmiDiscoveryEventsHandler(callState.HostIpAddress);
              discEventWatcher.EventArrived +=
                new EventArrivedEventHandler(discEventHandler.EventArrived);
              discEventWatcher.Stopped +=
                new StoppedEventHandler(discEventHandler.StoppedEvent);

              EventQuery fmwDldEventQuery = new EventQuery(WMI_FIRMWAREUPDATE_EVENT_QUERY);
              ManagementEventWatcher fmwDldEventWatcher =
                new ManagementEventWatcher(mgmtScope, fmwDldEventQuery);
              WmiFirmwareUpdateEventsHandler fmwDldEventHandler =
                new WmiFirmwareUpdateEventsHandler(callState.HostIpAddress);
              fmwDldEventWatcher.EventArrived +=
                new EventArrivedEventHandler(fmwDldEventHandler.EventArrived);
              try
              {
                // If either Start throws, neither watcher is stored on the node. The node is still
                // added with its scope, connected stays true, and the error goes into the progress
                // event.
                discEventWatcher.Start();
                fmwDldEventWatcher.Start();
                newNode.DiscoveryEventWatcher = discEventWatcher;
                newNode.FirmwareUpdateEventWatcher = fmwDldEventWatcher;
              }
              catch (Exception excep)
              {
                string excMsg = EVENT_SUBSCRIPTION_FAILURE;
                ex = new Exception(excMsg, excep);
                instance.Log(excep.Message);
                instance.Log(excep.StackTrace);
              }
            }
            newNode.MgmtOptions = connOption;
            newNode.MgmtScope = mgmtScope;
            // The node is added only after its watchers and scope are set, so other threads never
            // see a half-built node.
            managedNodes.AddNode(newNode);
            // To enable RSM Host auto switching by default
            try
            {
              // Every newly connected node gets auto switching turned on. A failure is logged and
              // does not change the connected result.
              ManagementObjectSearcher managementObjectSearcher =
                  new ManagementObjectSearcher(newNode.MgmtScope,
                      new WqlObjectQuery(WMI_RSM_DRIVER_QUERY));
              foreach (ManagementObject managementObject in
              managementObjectSearcher.Get())
              {
                managementObject.SetPropertyValue(HOST_AUTO_SWITCHING_ENABLED, true);
                managementObject.Put();
              }
            }
            catch
            {
              instance.Log("Failed to set HostAutSwitchingEnbaled property to True");
              //Suppresing this exception since it occurs with old USB drivers
            }
          }
        }
        else
        {
          // An already registered node with no errors counts as connected without a new WMI
          // connection.
          connected = true;
        }
        callState.TriedCount++;
        if (fireProgressEvent)
        {
          // Integer percentage. With TotalCount 3, successive hosts report 33, 66 and 100.
          int progressValue = (callState.TriedCount * 100) / callState.TotalCount;
          if (instance.RegisterHostsProgressChanged != null)
          {
            RegisterHostsProgressChangedEventArgs pe =
              new RegisterHostsProgressChangedEventArgs
              (callState.HostIpAddress.ToString(), ex,
              progressValue, callState.UserState);
            instance.RegisterHostsProgressChanged(instance, pe);
          }
        }
      }
      return connected;
    }
    /// <summary>
    /// Connects to the host
    /// </summary>
    /// <param name="hostIPAddress">Host IP address</param>
    /// <returns>True indicating success and False for failure</returns>
    private static bool ConnectHost(IPAddress hostIPAddress) {
      // Does the same work as the AsyncCallState overload but never checks cancellation, raises no
      // progress event and only logs errors.
      bool connected = false;
      ManagedNode node;
      bool isNodeRegistered =
        managedNodes.GetNode(hostIPAddress, out node);
      if (isNodeRegistered == true && node.ErrorCount > 0) {
        managedNodes.Remove(node.IpAddress);
        isNodeRegistered = false;
      }
      if (isNodeRegistered == false) {
        ManagedNode newNode = new ManagedNode(hostIPAddress);
        ConnectionOptions connOption = new ConnectionOptions();
        connOption.Authentication = AuthenticationLevel.Packet;
        connOption.Impersonation = ImpersonationLevel.Impersonate;
        connOption.EnablePrivileges = true;
        ManagementScope mgmtScope =
            new ManagementScope(@"\\" + hostIPAddress.ToString() +
            WMI_NAMESPACE, connOption);

        // validate the management scope
        try {
          mgmtScope.Connect();
          connected = true;
        }
        catch (Exception excep) {
          string excMsg = CONNECTION_FAILURE;
          connected = false;
          instance.Log(excMsg);
          instance.Log(excep.Message);
          instance.Log(excep.StackTrace);
        }
				if (connected) {
					if (!(instance.DirectCoreScannerAccess == true &&
						IsLocalHost(hostIPAddress) == true &&
						IsCoreScannerAvailable() == true)) {
						EventQuery discEventQuery =
							new EventQuery(WMI_DISCOVERY_EVENT_QUERY);
						ManagementEventWatcher discEventWatcher =
							new ManagementEventWatcher(mgmtScope, discEventQuery);
						WmiDiscoveryEventsHandler discEventHandler =
							new WmiDiscoveryEventsHandler(hostIPAddress);
						discEventWatcher.EventArrived +=
							new EventArrivedEventHandler(discEventHandler.EventArrived);
						discEventWatcher.Stopped +=
							new StoppedEventHandler(discEventHandler.StoppedEvent);

						EventQuery fmwDldEventQuery =
							new EventQuery(WMI_FIRMWAREUPDATE_EVENT_QUERY);
						ManagementEventWatcher fmwDldEventWatcher =
							new ManagementEventWatcher(mgmtScope,
								fmwDldEventQuery);
						WmiFirmwareUpdateEventsHandler fmwDldEventHandler =
							new WmiFirmwareUpdateEventsHandler(hostIPAddress);
						fmwDldEventWatcher.EventArrived +=
							new EventArrivedEventHandler(fmwDldEventHandler.EventArrived);
						try {
							discEventWatcher.Start();
							fmwDldEventWatcher.Start();
							newNode.DiscoveryEventWatcher = discEventWatcher;
							newNode.FirmwareUpdateEventWatcher = fmwDldEventWatcher;
						}
						catch (Exception excep) {
							string excMsg = EVENT_SUBSCRIPTION_FAILURE;
							instance.Log(excMsg);
							instance.Log(excep.Message);
							instance.Log(excep.StackTrace);
						}
					}
					newNode.MgmtOptions = connOption;
            newNode.MgmtScope = mgmtScope;
            // Added before the auto switching write, so the node stays registered even if that
            // write fails.
            managedNodes.AddNode(newNode);
            
            // To enable RSM Host auto switching by default
            try {
                ManagementObjectSearcher managementObjectSearcher =
                    new ManagementObjectSearcher(newNode.MgmtScope,
                        new WqlObjectQuery(WMI_RSM_DRIVER_QUERY));
                foreach (ManagementObject managementObject in
                managementObjectSearcher.Get()) {
                  managementObject.SetPropertyValue(HOST_AUTO_SWITCHING_ENABLED, true);
                  managementObject.Put();
                }
            }
            catch {
              instance.Log("Failed in setting HostAutoSwitchingEnbaled property to True");
              //Suppresing this exception since it occurs with old USB drivers
            }
          }
        }
        else {
          connected = true;
        }
      return connected;
    }
    /// <summary>
    /// Unregisters the hosts
    /// </summary>
    /// <param name="callStateObj">AsyncCallState object</param>
    private static void UnregisterHosts(object callStateObj)
    {
      AsyncCallState callState;

      if (!(callStateObj is AsyncCallState))
      {
        return;
      }

      callState = (AsyncCallState)callStateObj;
      Exception ex = null;
      // A single host is disconnected first and then removed, because DisconnectHost looks the
      // node up to stop its watchers.
      if (callState.HostIpAddress != null)
      {
        callState.TotalCount = 1;
        DisconnectHost(callState);
        managedNodes.Remove(callState.HostIpAddress);
      }
      else if (callState.StartIpAddress != null &&
        callState.EndIpAddress != null)
      {
        // A range is not checked with IsValidIpAddressRange here, unlike in RegisterHosts and
        // DiscoverScanners.
        IPAddress startIpAddress = callState.StartIpAddress;
        IPAddress endIpAddress = callState.EndIpAddress;
        int totalCount = FindHostCount(startIpAddress, endIpAddress);
        callState.TotalCount = totalCount;
        IPAddress currentIpAddress = callState.StartIpAddress;
        IPAddress nextIpAddress;
        do
        {
          if (callState.Cancelled)
          {
            break;
          }
          nextIpAddress = currentIpAddress;
          callState.HostIpAddress = nextIpAddress;
          DisconnectHost(callState);
          managedNodes.Remove(callState.HostIpAddress);
        } while (GetNextIPAddress(startIpAddress,
          endIpAddress, nextIpAddress, out currentIpAddress) == true);
      }
      else
      {
        // With no address and no range, all nodes are removed under the collection lock.
        // DisconnectHost is not called on this path, so no watchers are stopped here and no
        // progress events are raised.
        lock (managedNodes.SyncObject)
        {
          foreach (KeyValuePair<IPAddress, ManagedNode> pair in
              managedNodes)
          {
            callState.HostIpAddress = pair.Key;
          }
          managedNodes.RemoveAll();
        }
      }
      // The completion event always carries a null exception, because nothing on this path assigns
      // ex.
      if (instance.UnregisterHostsCompleted != null)
      {
        AsyncCompletedEventArgs e = new AsyncCompletedEventArgs
          (ex, callState.Cancelled, callState.UserState);
        instance.UnregisterHostsCompleted(instance, e);
      }
    }
    /// <summary>
    /// Disconnect from the host
    /// </summary>
    /// <param name="callState">AsyncCallState object</param>
    /// <returns>True indicating success and False for failure</returns>
    private static bool DisconnectHost(AsyncCallState callState)
    {
      bool disconnected = false;
      Exception ex = null;
      // A cancelled call returns false without counting the host or raising progress.
      if (!callState.Cancelled)
      {
        ManagedNode node;
        if (managedNodes.GetNode(callState.HostIpAddress, out node))
        {
          // Uses the same condition as ConnectHost, so watchers are stopped only on hosts where
          // they could have been created.
          bool dewatch = !(instance.DirectCoreScannerAccess == true &&
                            IsLocalHost(callState.HostIpAddress) == true &&
                            IsCoreScannerAvailable() == true);
          if(dewatch)
          {
            ManagementEventWatcher discEventWatcher = node.DiscoveryEventWatcher;
            ManagementEventWatcher fmwDldEventWatcher = node.FirmwareUpdateEventWatcher;
            if (discEventWatcher != null)
            {
              discEventWatcher.Stop();
            }
            if (fmwDldEventWatcher != null)
            {
              fmwDldEventWatcher.Stop();
            }
          }
        }
        else
        {
          // An unregistered host is still counted and returns true. The error only appears in the
          // progress event.
          ex = new Exception(HOST_NOT_REGISTERED);
        }
        disconnected = true;
        callState.TriedCount++;
        // Computed the same way as for registration; for a single host TotalCount is 1, so it
        // reports 100.
        int progressValue = (callState.TriedCount * 100) / callState.TotalCount;
        UnregisterHostsProgressChangedEventArgs pe =
          new UnregisterHostsProgressChangedEventArgs
          (callState.HostIpAddress.ToString(), ex,
          progressValue, callState.UserState);
        if (instance.UnregisterHostsProgressChanged != null)
        {
          instance.UnregisterHostsProgressChanged(instance, pe);
        }
      }
      return disconnected;
    }
    private static void DiscoverScanners(object callStateObj)
    {
      // This overload raises both progress and completion events.
      DiscoverScanners(callStateObj, true);
    }
    /// <summary>
    /// Discovers the scanners
    /// </summary>
    /// <param name="callStateObj">AsyncCallState object</param>
    /// <param name="fireEvents">Specifies whether to fire the DiscoverScannerProgressChange event</param>
    private static void DiscoverScanners(object callStateObj, bool fireEvents)
    {
      AsyncCallState callState;

      if (!(callStateObj is AsyncCallState))
      {
        return;
      }

      callState = (AsyncCallState)callStateObj;
      Exception ex = null;
      // There are three modes: one host, a validated address range, or every registered node.
      if (callState.HostIpAddress != null)
      {
        callState.TotalCount = 1;
        DiscoverScannersOnHost(callState, fireEvents);
      }
      else if (callState.StartIpAddress != null &&
        callState.EndIpAddress != null)
      {
        if (IsValidIpAddressRange(callState.StartIpAddress,
        callState.EndIpAddress) == true)
        {
          int totalCount = FindHostCount(callState.StartIpAddress,
            callState.EndIpAddress);
          callState.TotalCount = totalCount;
          IPAddress currentIpAddress = callState.StartIpAddress;
          IPAddress nextIpAddress;
          do
          {
            if (callState.Cancelled)
            {
              break;
            }
            nextIpAddress = currentIpAddress;
            callState.HostIpAddress = nextIpAddress;
            DiscoverScannersOnHost(callState, fireEvents);
          } while (GetNextIPAddress(callState.StartIpAddress,
            callState.EndIpAddress, nextIpAddress,
            out currentIpAddress) == true);
        }
        else
        {
          ex = new Exception(INVALID_IP_ADDRESS_RANGE);
        }
      }
      else
      {
        // GetKeys returns an array snapshot, so nodes added or removed during discovery do not
        // disturb the loop, and TotalCount is its length.
        IPAddress[] nodeArray = managedNodes.GetKeys();
        if (nodeArray != null)
        {
          int totalCount = nodeArray.GetLength(0);
          callState.TotalCount = totalCount;
          foreach (IPAddress item in nodeArray)
          {
            if (callState.Cancelled)
            {
              break;
            }
            callState.HostIpAddress = item;
            DiscoverScannersOnHost(callState, fireEvents);
          }
        }
      }
      // With fireEvents false the completion event is suppressed, but the call state is still
      // removed below.
      if (fireEvents == true && instance.DiscoverScannersCompleted != null)
      {
        AsyncCompletedEventArgs e = new AsyncCompletedEventArgs
          (ex, callState.Cancelled, callState.UserState);
        instance.DiscoverScannersCompleted(instance, e);
      }
      callStateCollection.RemoveValue(callState.UserState);
    }
    /// <summary>
    /// Discover scanners on the host
    /// </summary>
    /// <param name="callState">AsyncCallState object</param>
    /// <param name="fireProgressEvent">Specifies whether to fire the DiscoverScannerProgressChange event</param>
    private static void DiscoverScannersOnHost(AsyncCallState callState, bool fireProgressEvent)
    {
      // A null address does nothing, so TriedCount is not advanced.
      if (callState.HostIpAddress != null)
      {
        Exception ex = null;
        ManagedNode node = null;
        DiscoverScannersProgressChangedEventArgs pe = null;
        if (managedNodes.GetNode(callState.HostIpAddress, out node))
        {
          // Holds the node lock for the query and for building the event data, but not for raising
          // the event.
          lock (node.SyncObject)
          {
            ManagementObjectSearcher mgmtSearcher =
                  new ManagementObjectSearcher(node.MgmtScope,
                  new WqlObjectQuery(WMI_BARCODE_SCANNER_QUERY));
            // The node's list is cleared before querying so it reflects only this pass. A failure
            // partway through leaves the node with the scanners read so far.
            node.ClearScanners();
            try
            {
              foreach (ManagementObject scannerObj in
                  mgmtSearcher.Get())
              {
                // A null serial or model property throws here and ends the loop for this host
                // through the catch.
                Scanner scnr = new Scanner(callState.HostIpAddress,
                  scannerObj[SERIAL_NUM].ToString(),
                  scannerObj[MODEL_NUM].ToString());
                GetAdditionalScannerDetails(node, scannerObj, ref scnr);
                scnr.ReadProperties(scannerObj.Properties);
                // Each scanner is recorded in the global collection, on its node and, with its WMI
                // object, in scnrMgmtObjects.
                scannerCollection.AddScanner(scnr);
                node.AddScanner(scnr);
                instance.Log(5, String.Format("Discovered scanner: {0}", scnr.ToString()));
                scnrMgmtObjects.Add(scnr, scannerObj);
              }
            }
            catch (Exception mgmtException)
            {
              instance.Log(mgmtException.Message);
              instance.Log(mgmtException.StackTrace);
              ex = new Exception(SCANNER_SEARCH_ERROR, mgmtException);
              // A raised ErrorCount makes the next ConnectHost for this address drop and rebuild
              // the node.
              node.ErrorCount++;
            }
            if (fireProgressEvent)
            {
              // On this branch TriedCount advances only when progress is reported. On the
              // unregistered branch it always advances.
              callState.TriedCount++;
              int progressValue = (callState.TriedCount * 100)
                / callState.TotalCount;
              // The event arguments take the node's scanners while the lock is still held, so they
              // match the list just built.
              pe =
                new DiscoverScannersProgressChangedEventArgs
                (node.IpAddress.ToString(), ex, node.GetScanners(),
                progressValue, callState.UserState);
            }
          }
        }
        else
        {
          // An unregistered host gets an empty scanner array and a HOST_NOT_REGISTERED error in
          // its progress event.
          ex = new Exception(HOST_NOT_REGISTERED);
          callState.TriedCount++;
          int progressValue = (callState.TriedCount * 100)
            / callState.TotalCount;
          if (fireProgressEvent)
          {
            pe =
              new DiscoverScannersProgressChangedEventArgs
              (callState.HostIpAddress.ToString(), ex,
              new IScanner[0],
              progressValue, callState.UserState);
          }
        }
        if (fireProgressEvent == true)
        {
          if (instance.DiscoverScannersProgressChanged != null)
          {
            // Handlers run after the node lock is released, so a handler can call RefreshScanner
            // on the same host without blocking on that lock.
            instance.DiscoverScannersProgressChanged(instance, pe);
          }
        }
      }
    }
    #endregion Static methods


  }
}
