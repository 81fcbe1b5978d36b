/*
 * Loads branding data once from the resources embedded in this assembly and serves it through
 * static lookups. A single private instance, built by a static field initializer, walks every
 * manifest resource name. PNG files become both a WPF BitmapSource and a System.Drawing Image, ICO
 * files become Icons, each entry of VendorInfo.xml becomes a key/value string, and a text file
 * becomes the "license" string. The typed accessors turn an enum member name into a lowercase
 * hyphenated key and read the cached dictionaries, so no resource is read again after
 * construction. XML entries that carry a text-id are replaced by a localized string from the
 * NGVendorRes resource table at load time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Diagnostics;
using System.Text.RegularExpressions;
using NGVendor.Properties;
using System.Globalization;

namespace NGVendor
{
    /// <summary>
    /// 로딩된 Package에서 브랜딩 정보를 획득할 수 있다.
    /// </summary>
    public class VendorInfo
    {
        /// <summary>
        /// Each member is looked up by its own name, split into lowercase hyphenated words by the
        /// regex below. A member added here resolves only if the XML has an element whose key
        /// attribute, once lowercased, has that form; otherwise GetString returns an empty string.
        /// </summary>
        public enum StringKey
        {
            CompanyName,
            CopyrightText,
            CopyrightTextLong,
            DeviceName,
            ProductName,
            ProductTagLine,
            VendorId,
            UtilityName,

            //URL
            DriverUrl,
            ProductUrl,
            ProxySettingsUrl,
            ProductManualUrl,
            SmsUrl,

            //Folder name
            ProductFolderName,
            DriverFolder,
            ProductFolder,
            SmsFolder,
            OldSmsLogFolder,
            SfdFolder,
            OldSfdFolder,

            //Registry path
            ProductRegistryPath,
            DriverRegistryPath,

            //Message body
            ConfigEmailBarcodeBody,
            ConfigEmailBody,
            SmsEmailBody,
            StatEmailBody,
            SfdEmailBody,

            //Resource Key Prefix
            ResourceKeyPrefix,
            AppExeName,

            // Plug-in selection to update
            UpdatePluginsFor,
            // Names the callers use. No aliases: the member name is the key read from the vendor XML.
            ApplicationFullName,
            AppName,
            CnfgGuideWrkflwDialogHdr,
            Company,
            COMPANY_SHORT_NO_SPACE,
            CompanyFolderName,
            DefaultLanguage,
            defaultLogPath,
            DesktopSystemType,
            DriverDownloadURL,
            DriverFolderName,
            HyperLinkWhatIsThis,
            K_KEY_INDICATOR,
            LogDownloadPath,
            NGSProgramName,
            NGU_C4UApplicationExecutable,
            NGUApplicationTitle,
            NsgSoftware,
            ProductLogFileLocation,
            ProductNameShortFormWithSpace,
            RegistryRoot,
            RootRegistryKey,
            ScannerConfigurationTemplate,
            ScannerFullName,
            SemiColon,
            SMSPackageEmailMessage,
            StagingPackageTemplate,
            StringForFooter,
            SupportUrl,
            TechnicalSupportEmail,
            Using2DBarcodeTemplate,
            utlinkName,
            WebSiteUrl,
        }
        /// <summary>
        /// Members are read through GetBoolean, which maps each name to a key the same way as
        /// StringKey does; a member with no matching XML entry reads as false.
        /// </summary>
        public enum BooleanKey
        {
            SupportRsm,
            ShowCompanyLogoOnReports,
            ShowHowToVideos,
            ShowOverview,
            UpdaterItem,
            MnistagingFlashDrive,
            MniglobalNavHelpUpdaterReport,
            SelectFamilyOnlineCheck,
            HelpMeFindMyScanner,
            HowToVideoVisibility,
            CheckForUpdate,
            SmsEnabled,
            IsOem,
            ShowCompanyUrls,
            ShowAppPreferenceLocalization,
            ShowAppPreferencePrinting,
            ShowAppPreferenceCommunicationWithScanner,
            ShowBluetoothBarcodeReports,
            ShowCountryBasedPluginUpdates,
            SupportBloodbagParsing,
            SupportGS1DigitalLink,
            SupportUdiParsing,
            SupportLabelParsing,
            SplashCopyrightText,
            StartAutoCheckForUpdateEnabled,
            ShowParameterNumberInSummaryReport,
            ShowReleaseNotes,
            PrgDefinitionsEnabled,
            // Names the callers use. No aliases: the member name is the key read from the vendor XML.
            AboutBoxShowsCountryInfo,
            CheckPlugInUpdateEnabled,
            Configuration_ISOnlineCheck,
            DataView_ConfigManager,
            DataView_HowToVideos,
            DisplayCountryInStatusFile,
            EnableSMS,
            HowToVideos,
            IsAutoDetectFeatureEnabled,
            IsMultiCodeFeatureEnabled,
            IsPackedDataFeatureEnabled,
            IsProprietaryDataFeatureEnabled,
            IsSMSDialogEnabled,
            IsSmsHowToVideosTabVisible,
            IsSMSPluginEnabled,
            IsVideoAvailable,
            IsVisibleBluetoothBarcodeReports,
            IsVisibleHelpMenuUpdaterReport,
            IsVisibleHowToVideos,
            OEM_IsSMSEnabled,
            RelNotes,
            Resource_ImageFile_isVisible,
            ScanToneUpdateIdsOnScannerLoad,
            ShowBloodBagParsingOptions,
            ShowExtendedOverviewContent,
            ShowGS1DigitalLinkOptions,
            ShowLabelParsingOptions,
            ShowSMSCommon,
            ShowUDIParsingOptions,
            SMSInformationManager_SMSSolutionShareEnabled,
            ToolsMenuIsVisibleStagingFlashDrive,
            UseModelPartNumber,
            VisibleHowToVideos,
        }
        /// <summary>
        /// UpdateTypeSelection produces only None, All, Plugins and Utility. GetAll has the same
        /// underlying value as All, so a comparison against either gives the same result.
        /// </summary>
        public enum UpdateTypes
        {
            None,
            All,
            Plugins,
            Utility,
            // Names the callers use.
            All600Only,
            GetAll = All,
        }

        //string acronym
        private const string CODEC_PREFIX = "K_";

        #region Private Members
        /// <summary>
        /// Created when the type's static fields are initialized, so every resource is loaded
        /// before the first lookup. An exception thrown by the constructor reaches callers as a
        /// TypeInitializationException, and the type stays unusable for the rest of the process.
        /// </summary>
        static VendorInfo singleton = new VendorInfo();
        /// <summary>
        /// The media caches are keyed by the third dot-separated segment of the resource name,
        /// lowercased, so a PNG appears under the same key in vendorBitmaps and vendorImages.
        /// </summary>
        Dictionary<string, BitmapSource> vendorBitmaps = new Dictionary<string, BitmapSource>();
        Dictionary<string, Image> vendorImages = new Dictionary<string, Image>();
        Dictionary<string, Icon> vendorIcons = new Dictionary<string, Icon>();
        /// <summary>
        /// Holds every XML entry under its lowercased key attribute, plus the license text under
        /// "license". A value can be null when a text-id found no localized string.
        /// </summary>
        Dictionary<string, string> vendorTexts = new Dictionary<string, string>();

        /// <summary>
        /// Marks word boundaries as zero-width matches: before a capital that starts a capitalized
        /// word after other capitals, before any capital that follows a non-capital, and between a
        /// letter and a non-letter. Replacing these with "-" turns Using2DBarcodeTemplate into
        /// Using-2-D-Barcode-Template and COMPANY_SHORT_NO_SPACE into COMPANY-_-SHORT-_-NO-_-SPACE,
        /// before lowercasing.
        /// </summary>
        static Regex regex = new Regex("(?<=[A-Z])(?=[A-Z][a-z])|(?<=[^A-Z])(?=[A-Z])|(?<=[A-Za-z])(?=[^A-Za-z])");

        #endregion

        /// <summary>
        /// Reads all manifest resources in one pass. Only names ending in png, VendorInfo.xml, txt
        /// or ico are used, and the checks are case-sensitive, so a resource ending in .PNG is
        /// skipped. A resource that fails to load stops construction.
        /// </summary>
        VendorInfo()
        {
            Assembly vendorAssembly = this.GetType().Assembly;
            string[] vendorResourceNames = vendorAssembly.GetManifestResourceNames();

            foreach (string resourceName in vendorResourceNames)
            {
                if (resourceName.EndsWith("png", false, null))
                {
                    BitmapImage vendorBitmap = new BitmapImage();

                    using (Stream resourceStream = vendorAssembly.GetManifestResourceStream(resourceName))
                    {
                        try
                        {
                            vendorBitmap.BeginInit();
                            // OnLoad decodes the whole image during EndInit, so the BitmapImage
                            // stays valid after the using block disposes the stream.
                            vendorBitmap.CacheOption = BitmapCacheOption.OnLoad;
                            vendorBitmap.StreamSource = resourceStream;
                            vendorBitmap.EndInit();
                            // BitmapImage has already read the stream; rewinding it lets
                            // Image.FromStream decode the same bytes.
                            resourceStream.Position = 0;
                            Image im;
                            // Image.FromStream needs its stream for the whole life of the image.
                            // Copying into a new Bitmap and disposing the stream-bound image frees
                            // the result from the stream that is about to close.
                            using (Image loaded = Image.FromStream(resourceStream))
                            {
                                im = new Bitmap(loaded);
                            }
                            // A name such as A.B.Logo.png is stored as logo. A name with fewer
                            // than three dot-separated parts throws here, and two resources that
                            // share the third part make Add throw; both cases are rewrapped below.
                            vendorBitmaps.Add(resourceName.Split('.')[2].ToLower(), vendorBitmap);
                            vendorImages.Add(resourceName.Split('.')[2].ToLower(), im);
                        }
                        catch (Exception e)
                        {
                            // The message includes the resource name and the full original
                            // exception text, which identifies which resource stopped
                            // construction.
                            throw new Exception("Error retrieving from Resources. " + resourceName + "'\r\n" + e.ToString());
                        }

                        vendorBitmap = null;
                    }
                }
                else if (resourceName.EndsWith("VendorInfo.xml", false, null))
                {
                    // With no resolver, external DTDs or entities referenced by the XML are not
                    // fetched during the load.
                    XmlDocument xmlDoc = new XmlDocument
                    {
                        XmlResolver = null
                    };
                    using (Stream resourceStream = vendorAssembly.GetManifestResourceStream(resourceName))
                    {
                        try
                        {
                            xmlDoc.Load(resourceStream);
                        }
                        catch (Exception e)
                        {
                            throw new Exception("Error retrieving from Resources. " + resourceName + "'\r\n" + e.ToString());
                        }
                    }
                    // Selects every element child of a root element named vendor-information; a
                    // root with any other name matches nothing and leaves the text cache without
                    // XML entries.
                    foreach (XmlNode node in (xmlDoc.SelectNodes("child::vendor-information/child::*")))
                    {
                        // The node is reparsed as an XElement only so its text-id attribute can be
                        // read. The fallback value is InnerXml, which keeps markup and escapes, so
                        // A &amp; B is stored exactly as written rather than as A & B.
                        string value = GetValueFromResourceFile(System.Xml.Linq.XElement.Parse(node.OuterXml), node.InnerXml);
                        // An element without a key attribute throws a NullReferenceException here.
                        // A repeated key, compared after invariant lowercasing, makes Add throw.
                        // Neither case is inside the try, so both leave the constructor unwrapped.
                        vendorTexts.Add(node.Attributes["key"].InnerText.ToLower(CultureInfo.InvariantCulture), value);
                    }
                }
                else if (resourceName.EndsWith("txt", false, null))
                {
                    string vendorText = "";
                    using (Stream resourceStream = vendorAssembly.GetManifestResourceStream(resourceName))
                    {
                        try
                        {
                            using (StreamReader reader = new StreamReader(resourceStream))
                            {
                                vendorText = reader.ReadToEnd();
                            }
                        }
                        catch (Exception e)
                        {
                            throw new Exception("Error retrieving from Resources. " + resourceName + "'\r\n" + e.ToString());
                        }
                    }
                    // Every .txt resource uses the same key, license, so a second one makes Add
                    // throw.
                    vendorTexts.Add("license", vendorText);
                }
                else if (resourceName.EndsWith("ico", false, null))
                {
                    BitmapImage vendorBitmap = new BitmapImage();

                    using (Stream resourceStream = vendorAssembly.GetManifestResourceStream(resourceName))
                    {
                        try
                        {
                            vendorBitmap.BeginInit();
                            vendorBitmap.StreamSource = resourceStream;
                            vendorBitmap.EndInit();
                            resourceStream.Position = 0;
                            Icon vendorIcon = new Icon(resourceStream);
                            // Keyed the same way as the PNG caches, by the lowercased third
                            // segment of the resource name.
                            vendorIcons.Add(resourceName.Split('.')[2].ToLower(), vendorIcon);
                        }
                        catch (Exception e)
                        {
                            throw new Exception("Error retrieving from Resources. " + resourceName + "'\r\n" + e.ToString());
                        }
                        vendorBitmap = null;
                    }
                }
            }
        }

        /// <summary>
        /// Localize the automation text in the resource file
        /// </summary>
        private string GetValueFromResourceFile(System.Xml.Linq.XElement element, string value)
        {
            try
            {
                if (element.Attribute("text-id") == null)
                {
                    return value;
                }

                // The lookup uses the current UI culture at construction time, not the NGVendorRes
                // Culture override. Later culture changes therefore do not reach cached values,
                // and a missing resource name stores null.
                string textKey = CODEC_PREFIX + element.Attribute("text-id").Value;
                value = NGVendorRes.ResourceManager.GetString(textKey);
            }
            catch (Exception e)
            {
                // A failed lookup is only traced. The method then returns whatever value held at
                // that point, which is the inner XML if the exception came before the assignment.
                Trace.WriteLine("Localization Ex: " + e.Message);
            }
            return value;
        }

        #region Public Members
        private static string GetText(string Key)
        {
            // Lowercases with the invariant culture, matching how the keys were stored, so lookups
            // ignore case. A missing key gives an empty string, never an exception.
            if (singleton.vendorTexts.ContainsKey(Key.ToLower(CultureInfo.InvariantCulture)))
            {
                return singleton.vendorTexts[Key.ToLower(CultureInfo.InvariantCulture)];
            }
            return "";
        }
        public static bool GetBoolean(BooleanKey sKey)
        {
            try
            {
                // SmsEnabled reads the entry keyed sms-enabled. Only the exact lowercase text true
                // counts, so True, TRUE, 1 or a missing key all give false. A null value from an
                // unresolved text-id throws inside the try and also ends as false.
                return GetText(regex.Replace(sKey.ToString("g"), "-").ToLower()).Equals("true");
            }
            catch (Exception exp)
            {
                Trace.WriteLine("NGVendor::VendorInfo:GetString was failed. Ex: " + exp.ToString());
            }
            return false;
        }
        /// <summary>
        /// StringKey에 정의된 키에 해당하는 문자열을 반환한다.
        /// </summary>
        public static string GetString(StringKey sKey)
        {
            try
            {
                // ProductTagLine reads the entry keyed product-tag-line. A missing entry gives an
                // empty string, and an entry whose text-id found no localized string gives null.
                // Any exception is traced and turns into String.Empty.
                return GetText(regex.Replace(sKey.ToString("g"), "-").ToLower());
            }
            catch (Exception exp)
            {
                Trace.WriteLine("NGVendor::VendorInfo:GetString was failed. Ex: " + exp.ToString());
            }
            return String.Empty;
        }
        /// <summary>
        /// Assembly에 Embeded된 리소스 이미지 중 Key값에 해당하는 이미지를 BitmapSource로 리턴한다. (WPF용)
        /// </summary>
        public static BitmapSource GetImage(string Key)
        {
            // Returns the cached instance, so every caller shares one object. An unknown key gives
            // a new, empty BitmapImage rather than null.
            if (singleton.vendorBitmaps.ContainsKey(Key.ToLower()))
            {
                return singleton.vendorBitmaps[Key.ToLower()];
            }
            return new BitmapImage();    //return blank;
        }
        /// <summary>
        /// Assembly에 Embeded된 리소스 이미지 중 Key값에 해당하는 이미지를 System.Drawing.Image로 리턴한다. (Winform, WPF 혼용환경에서 필요하다)
        /// </summary>
        public static Image GetImageLegacy(string Key)
        {
            // Every caller receives the same cached Image, so disposing it would break each later
            // caller. Unlike GetImage, an unknown key gives null.
            if (singleton.vendorImages.ContainsKey(Key.ToLower()))
            {
                return singleton.vendorImages[Key.ToLower()];
            }
            return null;
        }
        /// <summary>
        /// Assembly에 Embeded된 리소스 아이콘 중 Key값에 해당하는 아이콘을 Icon로 리턴한다. (Winform용)
        /// </summary>
        public static Icon GetIcon(string Key)
        {
            // Follows the same shared-instance and null-on-miss rules as GetImageLegacy but reads
            // the ICO cache, so a key that only names a PNG finds nothing here.
            if (singleton.vendorIcons.ContainsKey(Key.ToLower()))
            {
                return singleton.vendorIcons[Key.ToLower()];
            }
            return null;
        }

        /// <summary>
        /// return true if enabled
        /// </summary>
        public static bool IsVisibleHelpMeFindMyScanner
        {
            get
            {
                return (GetBoolean(BooleanKey.HelpMeFindMyScanner));
            }
        }

        /// <summary>
        /// return visibility
        /// </summary>
        public static Visibility HelpMeFindMyScannerVisibility
        {
            get
            {
                // Collapsed, not Hidden, so the element takes no layout space whenever the
                // help-me-find-my-scanner entry is anything other than true.
                if (!IsVisibleHelpMeFindMyScanner) { return Visibility.Collapsed; }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// return utility name
        /// </summary>
        public static string UtilityName
        {
            get
            {
                return GetString(StringKey.UtilityName);
            }
        }

        /// <summary>
        /// return device name
        /// </summary>
        public static string DeviceName
        {
            get
            {
                return GetString(StringKey.DeviceName);
            }
        }

        /// <summary>
        /// Update type selection
        /// </summary>
        public static UpdateTypes UpdateTypeSelection
        {
            get
            {
                // Reads the update-type entry directly. The value match is case-sensitive, so a
                // value of All or a missing entry falls to None, and All600Only is never returned.
                switch (GetText("update-type"))
                {
                    case "none": return UpdateTypes.None;
                    case "all": return UpdateTypes.All;
                    case "plugins": return UpdateTypes.Plugins;
                    case "utility": return UpdateTypes.Utility;
                    default:
                        return UpdateTypes.None;
                }
            }
        }
        #endregion

    }
}

namespace NGVendor.Properties
{
    /// <summary>
    /// Generated wrapper over the NGVendor.Properties.NGVendorRes resource set. Each K_ property
    /// reads one string under Culture, while VendorInfo builds the name itself and reads the table
    /// without a culture.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class NGVendorRes
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NGVendorRes()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first access and then reused. The base name must match the embedded
                // resource set's name, or every lookup throws MissingManifestResourceException.
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NGVendor.Properties.NGVendorRes", typeof(NGVendorRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Null by default, which makes every lookup use the current thread's UI culture.
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string K_1900000000 {
            get {
                // Returns null when the name is absent from the chosen culture and all its
                // fallbacks.
                return ResourceManager.GetString("K_1900000000", resourceCulture);
            }
        }

        public static string K_1900000001 {
            get {
                return ResourceManager.GetString("K_1900000001", resourceCulture);
            }
        }

        public static string K_1900000002 {
            get {
                return ResourceManager.GetString("K_1900000002", resourceCulture);
            }
        }

        public static string K_1900000003 {
            get {
                return ResourceManager.GetString("K_1900000003", resourceCulture);
            }
        }

        public static string K_1900000004 {
            get {
                return ResourceManager.GetString("K_1900000004", resourceCulture);
            }
        }
    }
}
