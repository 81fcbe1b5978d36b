using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace NGWebServiceManager
{
    public class WebServiceManagerExceptions : Exception
    {
        public WebServiceManagerExceptions()
        {
        }

        public WebServiceManagerExceptions(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Stores the arguments that will be passed by application, while calling the web service from application programming interface methods.
    /// </summary>
    internal class PluginInArgs
    {
        /// <summary>
        /// Machine model number.
        /// </summary>
        public String Model;

        /// <summary>
        /// Machine Firmware to which the update is targeted.
        /// </summary>
        public String Firmware;

        /// <summary>
        /// Machine family.
        /// </summary>
        public String Family;

        /// <summary>
        /// Communication type. e.g., Usb.
        /// </summary>
        public String Channel;

        /// <summary>
        /// Name of the firmware binaries vendor.
        /// </summary>
        public String Vendor;

        public PluginInArgs()
        {
        }
    }

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class WebServiceManagerResource
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal WebServiceManagerResource()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("NGWebServiceManager.WebServiceManagerResource", typeof(WebServiceManagerResource).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Aborting Downloading list thread....
        /// </summary>
        public static string AbortingDownloadingListThread => ResourceManager.GetString("AbortingDownloadingListThread", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;AllPluginsListAvailableEvent&apos; Event is fired ....
        /// </summary>
        public static string AllPluginsListAvailableEvent => ResourceManager.GetString("AllPluginsListAvailableEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;AppUpdateManifestURLAvailableEvent&apos; Event is fired ....
        /// </summary>
        public static string AppUpdateManifestURLAvailableEvent => ResourceManager.GetString("AppUpdateManifestURLAvailableEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Cannot calling webservice. Authentication is required with server..
        /// </summary>
        public static string AuthenticateServer => ResourceManager.GetString("AuthenticateServer", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Authenticating credentials ....
        /// </summary>
        public static string AuthenticatingCredentials => ResourceManager.GetString("AuthenticatingCredentials", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Calculating estimated Time to download....
        /// </summary>
        public static string CalculateEstimatedTime => ResourceManager.GetString("CalculateEstimatedTime", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Called a webrequest....
        /// </summary>
        public static string CalledWebRequest => ResourceManager.GetString("CalledWebRequest", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Cancel Downloading current item!.
        /// </summary>
        public static string CancelDownloads => ResourceManager.GetString("CancelDownloads", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Canceled.
        /// </summary>
        public static string Canceled => ResourceManager.GetString("Canceled", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Can not process url list following urls is not processed....
        /// </summary>
        public static string CanNotProcessUrlList => ResourceManager.GetString("CanNotProcessUrlList", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Category name is not given &apos;Error&apos;.
        /// </summary>
        public static string CategoryNameIsNotGiven => ResourceManager.GetString("CategoryNameIsNotGiven", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Checking webservice availability ....
        /// </summary>
        public static string CheckingWebServiceAvailability => ResourceManager.GetString("CheckingWebServiceAvailability", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Calling webservice verify the availability of webservice....
        /// </summary>
        public static string CheckServiceAvailability => ResourceManager.GetString("CheckServiceAvailability", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to cannot access a closed stream ....
        /// </summary>
        public static string ClosedStream => ResourceManager.GetString("ClosedStream", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to :.
        /// </summary>
        public static string Colon => ResourceManager.GetString("Colon", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Downloading  plugins have completed....
        /// </summary>
        public static string CreatePluginList => ResourceManager.GetString("CreatePluginList", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Downloading  plugins have completed....
        /// </summary>
        public static string CreatePluginListIsCalled => ResourceManager.GetString("CreatePluginListIsCalled", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to DownloadCancelled.
        /// </summary>
        public static string DownloadCancelled => ResourceManager.GetString("DownloadCancelled", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to DownloadCompleted.
        /// </summary>
        public static string DownloadCompleted => ResourceManager.GetString("DownloadCompleted", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Download from {0}.
        /// </summary>
        public static string DownloadFromURL => ResourceManager.GetString("DownloadFromURL", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Download interrupted ....
        /// </summary>
        public static string DownloadInterrupted => ResourceManager.GetString("DownloadInterrupted", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Already one download is in progress please try after completing the existing download operation....
        /// </summary>
        public static string DownloadIsInProgress => ResourceManager.GetString("DownloadIsInProgress", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to No downloads is in progress....
        /// </summary>
        public static string DownloadIsNotInProgress => ResourceManager.GetString("DownloadIsNotInProgress", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to              Download List.
        /// </summary>
        public static string DownloadList => ResourceManager.GetString("DownloadList", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to              Download List by dictionary.
        /// </summary>
        public static string DownloadListByDictionary => ResourceManager.GetString("DownloadListByDictionary", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to              Download List by List.
        /// </summary>
        public static string DownloadListByList => ResourceManager.GetString("DownloadListByList", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;DownLoadListEvent&apos; Event is fired ....
        /// </summary>
        public static string DownLoadListEvent => ResourceManager.GetString("DownLoadListEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to DownloadListProgressEvent firing....
        /// </summary>
        public static string DownloadListProgressEvent => ResourceManager.GetString("DownloadListProgressEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;DownloadWebItemEvent&apos; Event is fired ....
        /// </summary>
        public static string DownloadWebItemEvent => ResourceManager.GetString("DownloadWebItemEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;DownloadWebItemProgressEvent&apos; Event is fired ....
        /// </summary>
        public static string DownloadWebItemProgressEvent => ResourceManager.GetString("DownloadWebItemProgressEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Is Downloading itemswith List....
        /// </summary>
        public static string dwDownloadList => ResourceManager.GetString("dwDownloadList", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Downloading {0}.
        /// </summary>
        public static string dwDownloadURL => ResourceManager.GetString("dwDownloadURL", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to url list is empty &apos;Error&apos;.
        /// </summary>
        public static string EmptyUrlList => ResourceManager.GetString("EmptyUrlList", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        public static string End => ResourceManager.GetString("End", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;ErrorEvent&apos; Event is fired....
        /// </summary>
        public static string ErrorEvent => ResourceManager.GetString("ErrorEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;downloadEndHander&apos; Event is fired, Calling the event handler in the main thread..
        /// </summary>
        public static string EventFired => ResourceManager.GetString("EventFired", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Exception.
        /// </summary>
        public static string Exception => ResourceManager.GetString("Exception", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Failed ({0}/{1}) [{2}] on {3}.
        /// </summary>
        public static string Failed => ResourceManager.GetString("Failed", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Family is not given &apos;Error&apos;..
        /// </summary>
        public static string FamilyIsNotGiven => ResourceManager.GetString("FamilyIsNotGiven", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to /.
        /// </summary>
        public static string ForwardSlash => ResourceManager.GetString("ForwardSlash", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to GET.
        /// </summary>
        public static string GET => ResourceManager.GetString("GET", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Getting all plugins need to call webservice ....
        /// </summary>
        public static string GetAllPlugins => ResourceManager.GetString("GetAllPlugins", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Getting the list of APP update URLs need to call the web service ....
        /// </summary>
        public static string GetAppUpdateManifestFileURL => ResourceManager.GetString("GetAppUpdateManifestFileURL", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to   Get item size.
        /// </summary>
        public static string GetDownloadSize => ResourceManager.GetString("GetDownloadSize", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Getting the language list need to call the web service ....
        /// </summary>
        public static string GetLanguageList => ResourceManager.GetString("GetLanguageList", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Getting the plugins for the device by family need to call the web service ....
        /// </summary>
        public static string GetPluginListByFamily => ResourceManager.GetString("GetPluginListByFamily", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Getting the plugins for the device by model need to call the web service ....
        /// </summary>
        public static string GetPluginListByModel => ResourceManager.GetString("GetPluginListByModel", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Getting the plugin for the specified device and its current firmware revision by calling the web service ....
        /// </summary>
        public static string GetPluginListByModelandFirmwareVersion => ResourceManager.GetString("GetPluginListByModelandFirmwareVersion", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Given model is invalid &apos;Warning&apos;.
        /// </summary>
        public static string GivenModelIsInvalid => ResourceManager.GetString("GivenModelIsInvalid", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to HEAD.
        /// </summary>
        public static string HEAD => ResourceManager.GetString("HEAD", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Invalid input.
        /// </summary>
        public static string Invalidinput => ResourceManager.GetString("Invalidinput", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The model and firmware given are invalid &apos;ERROR&apos;.
        /// </summary>
        public static string InvalidModelOrFirmware => ResourceManager.GetString("InvalidModelOrFirmware", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Family is invalid &apos;Error&apos;.
        /// </summary>
        public static string InvalidScannerFamilyGiven => ResourceManager.GetString("InvalidScannerFamilyGiven", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Invalid target location given to save files....
        /// </summary>
        public static string Invalidtargetgiven => ResourceManager.GetString("Invalidtargetgiven", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Given url is invalid, ignoring that url  &apos;Error&apos;.
        /// </summary>
        public static string InvalidUrls => ResourceManager.GetString("InvalidUrls", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Is downloading......
        /// </summary>
        public static string IsDownloadinProgress => ResourceManager.GetString("IsDownloadinProgress", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;LanguageListAvailableEvent&apos; Event is fired ....
        /// </summary>
        public static string LanguageListAvailableEvent => ResourceManager.GetString("LanguageListAvailableEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to DownloadManager_Jun_2017_Jan_1_1970.log.
        /// </summary>
        public static string LogFilesFolder => ResourceManager.GetString("LogFilesFolder", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to No items was selected for Download....
        /// </summary>
        public static string NoItemsInTheList => ResourceManager.GetString("NoItemsInTheList", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to No Valid manifest File URL.
        /// </summary>
        public static string NoValidManifestFileURL => ResourceManager.GetString("NoValidManifestFileURL", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;PluginListByFamilyAvailableEvent&apos; Event is fired ....
        /// </summary>
        public static string PluginListByFamilyAvailableEvent => ResourceManager.GetString("PluginListByFamilyAvailableEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;PluginListByModelandFirmwareVersionAvailableEvent&apos; Event is fired ....
        /// </summary>
        public static string PluginListByModelandFirmwareVersionAvailableEvent => ResourceManager.GetString("PluginListByModelandFirmwareVersionAvailableEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;PluginListByModelAvailableEvent&apos; Event is fired ....
        /// </summary>
        public static string PluginListByModelAvailableEvent => ResourceManager.GetString("PluginListByModelAvailableEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The list of plugin version is empty, recommended to contact the server &apos;Contact User Service&apos;.
        /// </summary>
        public static string PluginVersionListIsEmpty => ResourceManager.GetString("PluginVersionListIsEmpty", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The list of plugin version is valid....
        /// </summary>
        public static string PluginVersionListIsValid => ResourceManager.GetString("PluginVersionListIsValid", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Progressbar is incremented to {0}.
        /// </summary>
        public static string ProgressIncremented => ResourceManager.GetString("ProgressIncremented", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Set.
        /// </summary>
        public static string Set => ResourceManager.GetString("Set", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Set Download Folder ....
        /// </summary>
        public static string SetDownloadFolder => ResourceManager.GetString("SetDownloadFolder", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Set ServiceUrl.
        /// </summary>
        public static string SetServiceUrl => ResourceManager.GetString("SetServiceUrl", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to setting the plugin manager web service url to get plugins....
        /// </summary>
        public static string SettingWebServiceUrl => ResourceManager.GetString("SettingWebServiceUrl", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string Start => ResourceManager.GetString("Start", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to {0}.
        /// </summary>
        public static string String1 => ResourceManager.GetString("String1", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;TempDownloadFolder&apos; is unregistered. Registering it in the List of downloads ....
        /// </summary>
        public static string TempDownloadFolder => ResourceManager.GetString("TempDownloadFolder", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;TempFolder&apos; is unregistered. Registering it in the List of downloads ....
        /// </summary>
        public static string TempFolder => ResourceManager.GetString("TempFolder", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to  thread to make change in main thread was craeted....
        /// </summary>
        public static string ThreadToCallWebServiceMethodWasCraeted => ResourceManager.GetString("ThreadToCallWebServiceMethodWasCraeted", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to  thread to handle download was craeted....
        /// </summary>
        public static string ThreadToHandleDownloadWasCraeted => ResourceManager.GetString("ThreadToHandleDownloadWasCraeted", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;URLAvailableEventHandler&apos; Event is fired ....
        /// </summary>
        public static string URLAvailableEventHandler => ResourceManager.GetString("URLAvailableEventHandler", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;URLListAvailableEvent&apos; Event is fired ....
        /// </summary>
        public static string URLListAvailableEvent => ResourceManager.GetString("URLListAvailableEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to ValidManifestFileURL.
        /// </summary>
        public static string ValidManifestFileURL => ResourceManager.GetString("ValidManifestFileURL", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Version is not given &apos;Error&apos;.
        /// </summary>
        public static string VersionIsNotGiven => ResourceManager.GetString("VersionIsNotGiven", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Webrequest closed ....
        /// </summary>
        public static string WebRequestClosed => ResourceManager.GetString("WebRequestClosed", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Webservice is ready to accept the calls!.
        /// </summary>
        public static string WebServiceAvailable => ResourceManager.GetString("WebServiceAvailable", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Calling webservice to get other plugins....
        /// </summary>
        public static string WebServiceForAllPluginsIsCalled => ResourceManager.GetString("WebServiceForAllPluginsIsCalled", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Calling webservice to get APP update manifest file URLs....
        /// </summary>
        public static string WebServiceForAppUpdateManifestURLIsCalled => ResourceManager.GetString("WebServiceForAppUpdateManifestURLIsCalled", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Calling webservice to get plugins by model....
        /// </summary>
        public static string WebServiceForPluginByModelIsCalled => ResourceManager.GetString("WebServiceForPluginByModelIsCalled", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Calling webservice to get plugins by family....
        /// </summary>
        public static string WebServiceForPluginsByFamilyIsCalled => ResourceManager.GetString("WebServiceForPluginsByFamilyIsCalled", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Calling webservice to get plugins by model ans trepective revision of firmware....
        /// </summary>
        public static string WebServiceForPluginsByModelandFirmwareIsCalled => ResourceManager.GetString("WebServiceForPluginsByModelandFirmwareIsCalled", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to WebServiceManager.log.
        /// </summary>
        public static string WebServiceManagerLogFile => ResourceManager.GetString("WebServiceManagerLogFile", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Web service manager is not initialised!.
        /// </summary>
        public static string WebServiceMgrNotInitialised => ResourceManager.GetString("WebServiceMgrNotInitialised", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &apos;WebServiceQueryStartedEvent&apos; Event is fired .
        /// </summary>
        public static string WebServiceQueryStartedEvent => ResourceManager.GetString("WebServiceQueryStartedEvent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Please access you web service url or check your internet connection or contact your system admin!.
        /// </summary>
        public static string WebServiceUnavailable => ResourceManager.GetString("WebServiceUnavailable", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &lt;GetAllPlugins.. &gt;.
        /// </summary>
        public static string ws_GetAllPluginsCompleted => ResourceManager.GetString("ws_GetAllPluginsCompleted", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &lt;GetPluginForFamily.. &gt;.
        /// </summary>
        public static string ws_GetPluginForFamilyCompleted => ResourceManager.GetString("ws_GetPluginForFamilyCompleted", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &lt;GetPluginForModelFirmwareAndRevision..&gt;.
        /// </summary>
        public static string ws_GetPluginForModelFirmwareAndRevisionCompleted => ResourceManager.GetString("ws_GetPluginForModelFirmwareAndRevisionCompleted", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to &lt;GetPluginsForModel .. &gt;.
        /// </summary>
        public static string ws_GetPluginsForModelCompleted => ResourceManager.GetString("ws_GetPluginsForModelCompleted", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Check service availability {IsAvailable}.
        /// </summary>
        public static string wsCheckServiceAvailability => ResourceManager.GetString("wsCheckServiceAvailability", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Get All Plugins {IsAvailable}.
        /// </summary>
        public static string wsGetAllPlugins => ResourceManager.GetString("wsGetAllPlugins", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Get Manifest File URLs {IsAvailable}.
        /// </summary>
        public static string wsGetAppUpdateManifestFileURL => ResourceManager.GetString("wsGetAppUpdateManifestFileURL", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Get the plugins by family {Family}.
        /// </summary>
        public static string wsGetbyFamily => ResourceManager.GetString("wsGetbyFamily", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Get plugin by model firmware and revision {Model, Firmware}.
        /// </summary>
        public static string wsGetbyModelandFirmwareVersion => ResourceManager.GetString("wsGetbyModelandFirmwareVersion", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Get Language List {IsAvailable}.
        /// </summary>
        public static string wsGetLanguageList => ResourceManager.GetString("wsGetLanguageList", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Get plugins by model {Model}.
        /// </summary>
        public static string wsGetPluginsByModel => ResourceManager.GetString("wsGetPluginsByModel", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to There is no file in the download list....
        /// </summary>
        public static string ZeroItemsDownloaded => ResourceManager.GetString("ZeroItemsDownloaded", resourceCulture);
    }
}
