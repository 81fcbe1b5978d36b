using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using MeltaLor;
using NGWebServiceManager.eHostAliases;
using NLog;

namespace NGWebServiceManager
{
    /// <summary>
    /// How a web service query ended.
    /// </summary>
    public enum WebServiceQueryStatus
    {
        Success,
        /// <summary>
        /// The service could not be reached or gave no usable answer.
        /// </summary>
        NotAvailable,
    }

    /// <summary>
    /// Stages of a list download; the lower-case names are the ones the application uses.
    /// </summary>
    public enum DownloadStage
    {
        START,
        END,
        CANCELED,
        FAILURE,
        /// <summary>
        /// These aliases share values with the upper-case names. A switch cannot have a case for
        /// both Start and START, and ToString may give either name.
        /// </summary>
        Start = START,
        End = END,
        Cancel = CANCELED,
        Error = FAILURE,
    }

    /// <summary>
    /// Client of the update web service: queries it for plug-ins and the application update
    /// manifest, and downloads lists of files. Queries and downloads run on their own thread and
    /// report through the events.
    /// <para/>The service answers GET {service url}/{query}?{arguments}: CheckServiceAvailability
    /// ("true"), GetAppUpdateManifestFileURL (the manifest's address as text) and the plug-in
    /// queries GetAllPlugins, GetPluginForFamily, GetPluginsForModel and
    /// GetPluginForModelFirmwareAndRevision, each with a list
    /// &lt;plugins&gt;&lt;plugin name family models revision build firmware size url description release-date type/&gt;&lt;/plugins&gt;.
    /// </summary>
    public class WebServiceManager
    {
        public delegate void WebServiceQueryStartedEventHandler(object sender, WebServiceQueryStartedEventArgs a);
        public delegate void URLAvailableEventHandler(object sender, URLAvailableEventArgs a);
        public delegate void PluginListAvailableEventHandler(object sender, PluginsListAvailableEventArgs a);
        public delegate void LanguageListAvailableEventHandler(object sender, LanguageListAvailableEventArgs a);
        public delegate void DownLoadListEventHandler(object sender, DownLoadListEventArgs a);
        public delegate void DownloadListProgressEventHandler(object sender, DownloadListProgressEventArgs a);
        public delegate void OnErrorEventHandler(object sender, ErrorEventArgs a);

        public event WebServiceQueryStartedEventHandler WebServiceQueryStartedEvent;
        public event URLAvailableEventHandler AppUpdateManifestURLAvailableEvent;
        public event PluginListAvailableEventHandler AllPluginsListAvailableEvent;
        public event PluginListAvailableEventHandler PluginListByFamilyAvailableEvent;
        public event PluginListAvailableEventHandler PluginListByModelAvailableEvent;
        public event PluginListAvailableEventHandler PluginListByModelandFirmwareVersionAvailableEvent;
        public event DownLoadListEventHandler DownLoadListEvent;
        public event DownloadListProgressEventHandler DownloadListProgressEvent;
        public event EventHandler<DownloadWebItemEventArgs> DownloadWebItemEvent;
        public event OnErrorEventHandler ErrorEvent;

        /// <summary>
        /// This single static lock guards singleton creation, the DownloadList start, and appends
        /// to the log file.
        /// </summary>
        private static readonly object syncObj = new object();
        private static WebServiceManager instance;

        internal readonly Logger logger = LogManager.GetCurrentClassLogger();
        private string serviceUrl = string.Empty;

        private WebServiceManager()
        {
        }

        /// <summary>
        /// The one manager of the application.
        /// </summary>
        public static WebServiceManager GetWebServiceManager()
        {
            // The lock stops two threads that call at the same time from each creating an
            // instance.
            lock (syncObj)
            {
                if (instance == null)
                {
                    instance = new WebServiceManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Folder files are downloaded to when no target is given.
        /// </summary>
        public string TempDownloadFolder { get; set; }

        /// <summary>
        /// Only AuthenticateServer sets this. When it is null, requests are sent without
        /// credentials.
        /// </summary>
        public ICredentials Credentials { get; private set; }

        /// <summary>
        /// Id of the thread running the latest query or download; every event carries it.
        /// </summary>
        public int ThreadKey { get; private set; }

        /// <summary>
        /// DownloadList sets this under the lock, and download code inside the assembly clears it.
        /// </summary>
        public bool IsDownloadListInProgress { get; internal set; }
        public bool IsDownloadUrlInProgress { get; internal set; }

        /// <summary>
        /// Set by CancelDownloads; the running download stops at its next check.
        /// </summary>
        public bool CancelDownload { get; private set; }

        public void SetServiceUrl(string url)
        {
            // Surrounding spaces and trailing '/' are removed so Query can append "/" + method
            // without doubling the slash. For example, " x/ " becomes "x". A null url becomes
            // empty, and then Query throws.
            serviceUrl = (url ?? string.Empty).Trim().TrimEnd('/');
            logger.Info(GetFunctionName(GetType().Name, WebServiceManagerResource.SetServiceUrl) + serviceUrl);
        }

        /// <summary>
        /// Credentials sent with every request; none when no user name is given.
        /// </summary>
        public void AuthenticateServer(string userName, string password)
        {
            // A null or empty user name also clears any credentials set earlier.
            Credentials = string.IsNullOrEmpty(userName) ? null : new NetworkCredential(userName, password);
            logger.Info(GetFunctionName(GetType().Name, WebServiceManagerResource.AuthenticatingCredentials));
        }

        /// <summary>
        /// Where updates come from: "Local" for a service on this machine, else the country this
        /// machine is set to.
        /// </summary>
        public string GetHostLocation()
        {
            Uri uri;
            // An empty or relative serviceUrl fails TryCreate and falls through to the region, as
            // does any address that is not loopback.
            if (Uri.TryCreate(serviceUrl, UriKind.Absolute, out uri) && uri.IsLoopback)
            {
                return HostAlias.Local.ToString();
            }
            // This follows the machine's regional settings, not the location of the service.
            return RegionInfo.CurrentRegion.EnglishName;
        }

        /// <summary>
        /// Asks the service whether it answers; false when it cannot be reached.
        /// </summary>
        public bool CheckServiceAvailability(string applicationVersion, string systemType)
        {
            try
            {
                // Arguments after the method name are name/value pairs.
                string answer = Query("CheckServiceAvailability", "version", applicationVersion, "systemType", systemType);
                // Only the text "true" counts, in any case and with surrounding whitespace
                // ignored. Any other answer means unavailable without throwing.
                bool available = answer.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
                logger.Info(GetFunctionName(GetType().Name, WebServiceManagerResource.CheckServiceAvailability) +
                    (available ? WebServiceManagerResource.WebServiceAvailable : WebServiceManagerResource.WebServiceUnavailable));
                return available;
            }
            catch (Exception ex)
            {
                // Every failure, including a missing service URL, gives false instead of an
                // exception.
                logger.Error(GetFunctionName(GetType().Name, WebServiceManagerResource.CheckServiceAvailability) + WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Asks for the address of the application update manifest; AppUpdateManifestURLAvailableEvent
        /// gives it.
        /// </summary>
        public void GetAppUpdateManifestFileURL(string applicationVersion, string languageCode)
        {
            RunQuery(WebServiceManagerResource.GetAppUpdateManifestFileURL, () =>
            {
                string url = null;
                WebServiceQueryStatus status = WebServiceQueryStatus.NotAvailable;
                try
                {
                    // The answer is trimmed before the check, since a trailing newline would make
                    // the address invalid.
                    url = Query("GetAppUpdateManifestFileURL", "version", applicationVersion, "language", languageCode).Trim();
                    if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
                    {
                        status = WebServiceQueryStatus.Success;
                    }
                    else
                    {
                        ReportError(WebServiceManagerResource.NoValidManifestFileURL);
                        // The address is cleared so a rejected answer never reaches listeners;
                        // they get null with NotAvailable.
                        url = null;
                    }
                }
                catch (Exception ex)
                {
                    ReportError(ex.Message);
                }
                // The event is raised on every path, so each call yields exactly one answer.
                AppUpdateManifestURLAvailableEvent?.Invoke(this, new URLAvailableEventArgs(ThreadKey, status, url));
            });
        }

        public void GetAllPlugins(string languageCode)
        {
            // The event is passed as a Func so it is read when the answer arrives. Subscribers
            // added after the call still receive it.
            QueryPlugins(WebServiceManagerResource.GetAllPlugins, () => AllPluginsListAvailableEvent,
                "GetAllPlugins", "language", languageCode);
        }

        public void GetPluginListByFamily(string family, string languageCode)
        {
            QueryPlugins(WebServiceManagerResource.GetPluginListByFamily, () => PluginListByFamilyAvailableEvent,
                "GetPluginForFamily", "family", family, "language", languageCode);
        }

        public void GetPluginListByModel(string model, string languageCode)
        {
            QueryPlugins(WebServiceManagerResource.GetPluginListByModel, () => PluginListByModelAvailableEvent,
                "GetPluginsForModel", "model", model, "language", languageCode);
        }

        public void GetPluginListByModelAndFirmware(string model, string firmware, string languageCode)
        {
            QueryPlugins(WebServiceManagerResource.GetPluginListByModelandFirmwareVersion, () => PluginListByModelandFirmwareVersionAvailableEvent,
                "GetPluginForModelFirmwareAndRevision", "model", model, "firmware", firmware, "language", languageCode);
        }

        /// <summary>
        /// Downloads each address (key) to its target path (value). totalSize, when above 0, is
        /// taken as the size of the whole list. Progress and the end come through
        /// DownloadListProgressEvent and DownLoadListEvent.
        /// </summary>
        public void DownloadList(Dictionary<string, string> urlsAndTargets, long totalSize)
        {
            lock (syncObj)
            {
                // A second list is refused while one is running. It gets only an ErrorEvent, not a
                // DownLoadListEvent.
                if (IsDownloadListInProgress)
                {
                    Log(WebServiceManagerResource.DownloadIsInProgress);
                    OnErrorEvent(new ErrorEventArgs(ThreadKey, WebServiceManagerResource.DownloadIsInProgress));
                    return;
                }
                // A null or empty list raises an error without starting a thread or setting the
                // in-progress flag.
                if (urlsAndTargets == null || urlsAndTargets.Count == 0)
                {
                    OnErrorEvent(new ErrorEventArgs(ThreadKey, WebServiceManagerResource.NoItemsInTheList));
                    return;
                }
                // The flag is cleared first so a cancel meant for an earlier download does not
                // stop this one.
                CancelDownload = false;
                // The flag is set under the same lock as the check above, so two concurrent
                // callers cannot both start.
                IsDownloadListInProgress = true;
                // Keys and Values of one Dictionary enumerate in matching order, so index i in
                // both lists is one address and its target.
                DownloadItems items = new DownloadItems
                {
                    Wmgr = this,
                    Credentials = Credentials,
                    UrlList = urlsAndTargets.Keys.ToList(),
                    TargetUrlList = urlsAndTargets.Values.ToList(),
                    IsTargetUrLsGiven = true,
                    ListSize = totalSize,
                    IsPackageSizeGiven = totalSize > 0
                };
                // A background thread does not keep the process alive at exit. Copying the
                // cultures keeps the worker's formatting and resource strings the same as the
                // caller's.
                Thread thread = new Thread(items.dwDownloadList)
                {
                    IsBackground = true,
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };
                // The key is set before Start, so the worker's first event already carries its own
                // id.
                ThreadKey = thread.ManagedThreadId;
                logger.Info(GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadListByDictionary) + WebServiceManagerResource.ThreadToHandleDownloadWasCraeted);
                thread.Start();
            }
        }

        /// <summary>
        /// Stops the running download; it reports CANCELED.
        /// </summary>
        public void CancelDownloads()
        {
            // Cancelling only sets a flag; nothing is interrupted. When no download is running,
            // the flag is left as it is.
            if (IsDownloadListInProgress || IsDownloadUrlInProgress)
            {
                CancelDownload = true;
                logger.Info(GetFunctionName(GetType().Name, WebServiceManagerResource.CancelDownloads));
            }
            else
            {
                logger.Info(GetFunctionName(GetType().Name, WebServiceManagerResource.CancelDownloads) + WebServiceManagerResource.DownloadIsNotInProgress);
            }
        }

        #region Raising events

        internal void OnRaiseDownLoadListEvent(DownLoadListEventArgs a)
        {
            logger.Info(GetFunctionName(GetType().Name, WebServiceManagerResource.DownLoadListEvent) + a.downloadListStatus);
            DownLoadListEvent?.Invoke(this, a);
        }

        internal void OnRaiseDownloadListProgressEvent(DownloadListProgressEventArgs a)
        {
            DownloadListProgressEvent?.Invoke(this, a);
        }

        internal void OnRaiseDownloadWebItemEvent(DownloadWebItemEventArgs a)
        {
            DownloadWebItemEvent?.Invoke(this, a);
        }

        internal void OnErrorEvent(ErrorEventArgs a)
        {
            logger.Error(GetFunctionName(GetType().Name, WebServiceManagerResource.ErrorEvent) + a.ErrorMessage);
            ErrorEvent?.Invoke(this, a);
        }

        #endregion

        /// <summary>
        /// Appends a time-stamped line to WebServiceManager.log in the application's log folder.
        /// </summary>
        internal void Log(string message)
        {
            try
            {
                lock (syncObj)
                {
                    // The lock stops the download thread and query threads from appending to the
                    // file at the same time. Any failure is logged through NLog and never reaches
                    // the caller.
                    File.AppendAllText(Path.Combine(NGVendor.Paths.LogPath, WebServiceManagerResource.WebServiceManagerLogFile),
                        DateTime.Now.ToString(CultureInfo.InvariantCulture) + " " + message + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        internal string GetFunctionName(string className, string functionName)
        {
            // For example, ("WebServiceManager", "Cancel") gives "WebServiceManager.Cancel: ".
            return className + "." + functionName + ": ";
        }

        private void ReportError(string message)
        {
            Log(message);
            OnErrorEvent(new ErrorEventArgs(ThreadKey, message));
        }

        /// <summary>
        /// Runs a query on its own thread, after telling WebServiceQueryStartedEvent.
        /// </summary>
        private void RunQuery(string name, Action query)
        {
            Thread thread = new Thread(() =>
            {
                // With no service URL the started event reports NotAvailable, but the query still
                // runs and then fails in Query.
                WebServiceQueryStartedEvent?.Invoke(this, new WebServiceQueryStartedEventArgs(ThreadKey,
                    string.IsNullOrEmpty(serviceUrl) ? WebServiceQueryStatus.NotAvailable : WebServiceQueryStatus.Success));
                query();
            })
            {
                IsBackground = true,
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };
            // The key is set before Start, so the new thread's first event already sees its own
            // id.
            ThreadKey = thread.ManagedThreadId;
            logger.Info(GetFunctionName(GetType().Name, name) + WebServiceManagerResource.ThreadToCallWebServiceMethodWasCraeted);
            thread.Start();
        }

        private void QueryPlugins(string name, Func<PluginListAvailableEventHandler> handler, string method, params string[] arguments)
        {
            RunQuery(name, () =>
            {
                // A failed query passes an empty list, never null.
                List<ScannerPlugInVersion> plugins = new List<ScannerPlugInVersion>();
                WebServiceQueryStatus status = WebServiceQueryStatus.NotAvailable;
                try
                {
                    plugins = ReadPlugins(Query(method, arguments));
                    status = WebServiceQueryStatus.Success;
                    // An empty list still counts as Success; only an exception gives NotAvailable.
                    logger.Info(GetFunctionName(GetType().Name, name) + (plugins.Any() ? WebServiceManagerResource.PluginVersionListIsValid : WebServiceManagerResource.PluginVersionListIsEmpty));
                }
                catch (Exception ex)
                {
                    ReportError(ex.Message);
                }
                handler()?.Invoke(this, new PluginsListAvailableEventArgs(ThreadKey, status, plugins));
            });
        }

        /// <summary>
        /// GET {service url}/{method}?name=value&amp;... and the answer as text.
        /// </summary>
        private string Query(string method, params string[] arguments)
        {
            if (string.IsNullOrEmpty(serviceUrl))
            {
                throw new WebServiceManagerExceptions(WebServiceManagerResource.WebServiceMgrNotInitialised);
            }
            List<string> pairs = new List<string>();
            // Arguments are read two at a time, and a trailing odd argument is dropped. For
            // example, ("version", "1.0", "language", null) gives "version=1.0&language=", with
            // names and values percent-escaped.
            for (int i = 0; i + 1 < arguments.Length; i += 2)
            {
                pairs.Add(Uri.EscapeDataString(arguments[i]) + "=" + Uri.EscapeDataString(arguments[i + 1] ?? string.Empty));
            }
            // A new WebClient is used for each query and disposed afterwards, so requests share no
            // state.
            using (WebClient client = new WebClient())
            {
                client.Credentials = Credentials;
                // The answer is decoded as UTF-8 when the response does not name its own charset.
                client.Encoding = System.Text.Encoding.UTF8;
                return client.DownloadString(serviceUrl + "/" + method + "?" + string.Join("&", pairs));
            }
        }

        private static List<ScannerPlugInVersion> ReadPlugins(string xml)
        {
            List<ScannerPlugInVersion> plugins = new List<ScannerPlugInVersion>();
            // Only direct plugin children of the root are read. Malformed XML throws here, and
            // QueryPlugins turns that into NotAvailable.
            foreach (XElement element in XElement.Parse(xml).Elements("plugin"))
            {
                // Missing attributes default to empty text, revision "0", and build and size 0. A
                // non-numeric build or size throws and fails the whole list.
                ScannerPlugInVersion plugin = new ScannerPlugInVersion
                {
                    Name = (string)element.Attribute("name") ?? string.Empty,
                    Family = (string)element.Attribute("family") ?? string.Empty,
                    Models = ((string)element.Attribute("models") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(m => m.Trim()).ToList(),
                    Revision = (string)element.Attribute("revision") ?? "0",
                    Build = (int?)element.Attribute("build") ?? 0,
                    Firmware = (string)element.Attribute("firmware") ?? string.Empty,
                    Size = (long?)element.Attribute("size") ?? 0,
                    DownloadURL = (string)element.Attribute("url") ?? string.Empty,
                    Description = (string)element.Attribute("description") ?? string.Empty
                };
                DateTime releaseDate;
                // A missing or unparsable date leaves ReleaseDate unset instead of failing the
                // plug-in.
                if (DateTime.TryParse((string)element.Attribute("release-date"), CultureInfo.InvariantCulture, DateTimeStyles.None, out releaseDate))
                {
                    plugin.ReleaseDate = releaseDate;
                }
                // The type as the plug-in store records its plug-ins (NGSTANDARD ...), which a check compares.
                GlobalEnumerations.NGPluginTypes type;
                // The match is case-sensitive, and an unknown or missing type leaves Type at its
                // default.
                if (Enum.TryParse((string)element.Attribute("type"), out type))
                {
                    plugin.Type = type;
                }
                plugins.Add(plugin);
            }
            return plugins;
        }
    }
}

namespace NGWebServiceManager.eHostAliases
{
    /// <summary>
    /// Where the update service runs.
    /// </summary>
    public enum HostAlias
    {
        /// <summary>
        /// On this machine (a loopback address).
        /// </summary>
        Local,
        Internet,
    }
}
