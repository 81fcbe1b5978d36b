/*
 * Maps WPF elements and screen states to pages inside a compiled HTML Help (.chm) file, then opens
 * them with the Windows Forms Help class. The static constructor runs first. It picks the help
 * file for the current culture, falls back to the en-us copy, fills the lookup tables, and
 * registers a class-wide binding so the WPF Help command on any FrameworkElement reaches
 * OnExecuteHelp. That handler reads the attached properties from the element and passes them to
 * ShowHelpTopic. ShowHelpTopic builds a page path from the current tab's screen state, from the
 * group and TOC tables, or from the current window state. All state is static and shared: the file
 * path, three dictionaries, a per-tab state list indexed by CurrentTab, and the window state that
 * callers set before ShowMainHelp or ShowWindowHelp. The display methods swallow their exceptions,
 * so a failed lookup shows a fallback page or nothing rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.IO;

namespace NGHelp
{
    public class NGHelpProvider
    {
        // Set up the help form. 
        private static Form helpParentForm = new Form();


        /// <summary>
        /// Maps TOC keys such as "HLP10210" to page names that have no folder and no extension;
        /// DisplayDetailedHelpTopic joins each page name with a folder from HelpGroupList.
        /// </summary>
        private static Dictionary<string, string> HelpTOC = new Dictionary<string, string>();
        /// <summary>
        /// Maps HelpGroup names, as produced by the enum's ToString, to a folder inside the .chm. A
        /// group with no entry makes the indexer throw KeyNotFoundException, which the display
        /// methods catch.
        /// </summary>
        private static Dictionary<string, string> HelpGroupList = new Dictionary<string, string>();
        /// <summary>
        /// Maps HelpScreenState names to folder-plus-page paths; callers append ".htm". Several
        /// states share a page, for example NewConfig, NewConfigDetails and ConnectedScanners.
        /// </summary>
        private static Dictionary<string, string> HelpScreens = new Dictionary<string, string>();
        /// <summary>
        /// Holds one help screen state per open tab, by tab position. InitHelpTopics seeds index 0
        /// with HelpMain so that the initial currentTab of 0 resolves.
        /// </summary>
        private static List<HelpScreenState> TabScreenStates = new List<HelpScreenState>();
        /// <summary>
        /// Folder under the application startup path that holds one subfolder per culture name.
        /// </summary>
        private const string HELP_LOCATION = "Languages";
        /// <summary>
        /// Culture folder tried when no help file exists for the current culture.
        /// </summary>
        private const string HELP_DEFAULT_CULTURE = "en-us";
        private const string HELP_FILENAME = "NGHelp.chm";
        /// <summary>
        /// HelpTOC key used when no page ID is given; it maps to the "Start_Tab" page.
        /// </summary>
        private const string DEFAULT_HELP_TOPIC = "HLP10000";
        private const string ERROR_HELP_FILE_NOT_FOUND = "Help File not found";
        private const int DATA_VIEW_TAB_INDEX = 1;


        /// <summary>
        /// Full path of the chosen .chm, passed as the url to every Help.ShowHelp call. It stays
        /// null if the static constructor found no file.
        /// </summary>
        private static string helpNamespace;

        /// <summary>
        /// Index into TabScreenStates, used when help is requested without a page ID. It is set
        /// through CurrentTab with no range check.
        /// </summary>
        private static int currentTab = 0;




        /// <summary>
        /// Attached properties a WPF element can carry to describe its help page. None is
        /// registered with metadata, so an unset string property reads back as null; the page ID
        /// checks below treat null the same as an empty string.
        /// </summary>
        public static readonly DependencyProperty HelpPageIDProperty =
           DependencyProperty.RegisterAttached(
              "HelpPageID",
              typeof(string),
              typeof(NGHelpProvider));

        public static readonly DependencyProperty HelpTopicProperty =
            DependencyProperty.RegisterAttached("HelpTopic",
            typeof(string),
            typeof(NGHelpProvider));

        public static readonly DependencyProperty SourceControlNameProperty =
            DependencyProperty.RegisterAttached("SourceControlName",
            typeof(string),
            typeof(NGHelpProvider));

        public static readonly DependencyProperty SourceControlTypeProperty =
            DependencyProperty.RegisterAttached("SourceControlType",
            typeof(string),
            typeof(NGHelpProvider));

        public static readonly DependencyProperty HelpLevelProperty =
            DependencyProperty.RegisterAttached("HelpLevel",
            typeof(string),
            typeof(NGHelpProvider));

        /// <summary>
        /// Chooses both the folder and the branch that ShowHelpTopic takes. Unlike the other
        /// properties, it holds a HelpGroup value instead of a string.
        /// </summary>
        public static readonly DependencyProperty HelpGroupProperty =
           DependencyProperty.RegisterAttached(
              "HelpGroup",
              typeof(HelpGroup),
              typeof(NGHelpProvider));

        /// <summary>
        /// Read only by the Symbologies branch of ShowHelpTopic, which turns its spaces into
        /// underscores to form the page name.
        /// </summary>
        public static readonly DependencyProperty HelpTextProperty =
            DependencyProperty.RegisterAttached("HelpText",
            typeof(string),
            typeof(NGHelpProvider));

   
        // Get and set the help page identifier attached property:

        public static string GetHelpPageID(DependencyObject obj)
        {
            return (string)obj.GetValue(HelpPageIDProperty);
        }

        public static void SetHelpPageID(DependencyObject obj, string value)
        {
            obj.SetValue(HelpPageIDProperty, value);
        }


        public static string GetHelpTopic(DependencyObject obj)
        {
            return (string)obj.GetValue(HelpTopicProperty);
        }

        public static void SetHelpTopic(DependencyObject obj, string value)
        {
            obj.SetValue(HelpTopicProperty, value);
        }


        public static string GetSourceControlName(DependencyObject obj)
        {
            return (string)obj.GetValue(SourceControlNameProperty);
        }

        public static void SetSourceControlName(DependencyObject obj, string value)
        {
            obj.SetValue(SourceControlNameProperty, value);
        }


        public static string GetSourceControlType(DependencyObject obj)
        {
            return (string)obj.GetValue(SourceControlTypeProperty);
        }

        public static void SetSourceControlType(DependencyObject obj, string value)
        {
            obj.SetValue(SourceControlTypeProperty, value);
        }


        public static string GetHelpLevel(DependencyObject obj)
        {
            return (string)obj.GetValue(HelpLevelProperty);
        }

        public static void SetHelpLevel(DependencyObject obj, string value)
        {
            obj.SetValue(HelpLevelProperty, value);
        }


        public static HelpGroup GetHelpGroup(DependencyObject obj)
        {
            return (HelpGroup)obj.GetValue(HelpGroupProperty);
        }

        public static void SetHelpGroup(DependencyObject obj, HelpGroup value)
        {
            obj.SetValue(HelpGroupProperty, value);
        }


        public static string GetHelpText(DependencyObject obj)
        {
            return (string)obj.GetValue(HelpTextProperty);
        }

        public static void SetHelpText(DependencyObject obj, string value)
        {
            obj.SetValue(HelpTextProperty, value);
        }


        /// <summary>
        /// Screen state read by ShowMainHelp, ShowWindowHelp and the Window branch of
        /// ShowHelpTopic. It starts at Overview and changes only through SetCurentHelpWindowState.
        /// </summary>
        private static HelpScreenState CurrentHelpScreenState = HelpScreenState.Overview;
        
        static NGHelpProvider()
        {
            // Example: startup path C:\App with culture fr-FR gives
            // C:\App\Languages\fr-FR\NGHelp.chm. If that file is missing,
            // C:\App\Languages\en-us\NGHelp.chm is tried next.
            try
            {
                // Load help file 
                string helpFilePath = System.Windows.Forms.Application.StartupPath + "\\" + HELP_LOCATION + "\\" + System.Windows.Forms.Application.CurrentCulture.ToString() + "\\" + HELP_FILENAME;

                if (System.IO.File.Exists(helpFilePath))
                {
                    helpNamespace = helpFilePath;
                }
                else
                {
                    helpFilePath = System.Windows.Forms.Application.StartupPath + "\\" + HELP_LOCATION + "\\" + HELP_DEFAULT_CULTURE + "\\" + HELP_FILENAME;

                    if (System.IO.File.Exists(helpFilePath))
                    {
                        helpNamespace = helpFilePath;
                    }
                    else
                    {
                        // If neither file exists, this exception goes to the empty catch below.
                        // The tables then stay empty, the Help command binding is never
                        // registered, and helpNamespace remains null.
                        throw(new Exception(ERROR_HELP_FILE_NOT_FOUND));
                    }                    
                }


  
                // The tables are filled before the binding below is registered, so the Help
                // command handler is only wired up once the lookups are in place.
                InitHelpTopics();
                // Let CommandManager find this CommandBinding for all FrameworkElement types. 
                 CommandManager.RegisterClassCommandBinding(
                    typeof(FrameworkElement),
                    new CommandBinding(
                        ApplicationCommands.Help,
                        new ExecutedRoutedEventHandler(OnExecuteHelp),
                        new CanExecuteRoutedEventHandler(HelpCanExecute)));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the static tables; it is called only from the static constructor, so each key is
        /// added once. Dictionary.Add throws on a duplicate key, and the catch below would then
        /// skip every entry after the one that failed.
        /// </summary>
        private static void InitHelpTopics()
        {
            try
            {

                // Seeds tab 0 so that TabScreenStates[currentTab] is valid before any AddTabScreen
                // call.
                TabScreenStates.Add(HelpScreenState.HelpMain);

                // Values are paths relative to the .chm root without ".htm". ShowMainHelp,
                // ShowWindowHelp, ShowDataViewHelp and ShowHelpTopic add the extension.
                HelpScreens.Add(HelpScreenState.HelpMain.ToString(), "Tabs_Screens_Menus\\Start_Tab");
                HelpScreens.Add(HelpScreenState.QuicStartInfo.ToString(), "Quick_Startup_Info\\Quick_Start");
                HelpScreens.Add(HelpScreenState.Overview.ToString(), "Miscellaneous\\123Scan_Overview");
                HelpScreens.Add(HelpScreenState.NewConfig.ToString(), "Scanner_Configuration\\Create_New_Config_File");
                HelpScreens.Add(HelpScreenState.NewConfigDetails.ToString(), "Scanner_Configuration\\Create_New_Config_File");
                HelpScreens.Add(HelpScreenState.DiscoverScanners.ToString(), "Tabs_Screens_Menus\\Discovered_Scanners_Tab");
                HelpScreens.Add(HelpScreenState.ConnectedScanners.ToString(), "Scanner_Configuration\\Create_New_Config_File");
                HelpScreens.Add(HelpScreenState.ScannerNotConnected.ToString(), "Scanner_Configuration\\Scanner_is_Not_Connected");
                HelpScreens.Add(HelpScreenState.USBConnection.ToString(), "Hosts\\USB");
                HelpScreens.Add(HelpScreenState.RS232Connection.ToString(), "Hosts\\Host_Interface_RS-232");
                HelpScreens.Add(HelpScreenState.SPCIConnection.ToString(), "Hosts\\Host_Interface_RS-232");
                HelpScreens.Add(HelpScreenState.Symbologies.ToString(), "Scanner_Configuration\\Change_Your_Bar_Code_Settings");
                HelpScreens.Add(HelpScreenState.NameNotes.ToString(), "Tabs_Screens_Menus\\Name_and_Notes");
                HelpScreens.Add(HelpScreenState.CableConnections.ToString(), "Hosts\\What_Cable_Using_to_Connect_scr");
                HelpScreens.Add(HelpScreenState.ADF.ToString(), "Tabs_Screens_Menus\\Modify_Data_Simple");
                HelpScreens.Add(HelpScreenState.ADFRules.ToString(), "Tabs_Screens_Menus\\Modify_Data_Program_ADF");
                HelpScreens.Add(HelpScreenState.General.ToString(), "Tabs_Screens_Menus\\General");
                HelpScreens.Add(HelpScreenState.Imaging.ToString(), "Imaging\\Change_Image_Settings");
                HelpScreens.Add(HelpScreenState.LoadPrint.ToString(), "Tabs_Screens_Menus\\Load_and_Print");
                HelpScreens.Add(HelpScreenState.ADFDetails.ToString(), "Data_Formatting_(ADF)\\data_formatting_library");
                HelpScreens.Add(HelpScreenState.ConfigSummary.ToString(), "Tabs_Screens_Menus\\Configuration_Summary");
                HelpScreens.Add(HelpScreenState.ParameterReport.ToString(), "Reports\\Parameter_Settings_Report");
                HelpScreens.Add(HelpScreenState.BarcodeReport.ToString(), "Printing\\Printing_Overview");
                HelpScreens.Add(HelpScreenState.ActivityReport.ToString(), "Reports\\Activity_Report");
                HelpScreens.Add(HelpScreenState.ScannerListReport.ToString(), "Reports\\Inventory_Report");
                HelpScreens.Add(HelpScreenState.CheckForUpdates.ToString(), "Scanner_Configuration\\Check_for_Updates");
                HelpScreens.Add(HelpScreenState.FirmwareDownload.ToString(), "Firmware\\Update_Firmware");
                HelpScreens.Add(HelpScreenState.LoadToScanner.ToString(), "Scanner_Configuration\\Loading_Configuration_File");
                HelpScreens.Add(HelpScreenState.Wireless.ToString(), "Tabs_Screens_Menus\\Wireless_-_Bluetooth");
                HelpScreens.Add(HelpScreenState.LoadConfig.ToString(), "Scanner_Configuration\\Loading_Configuration_File");
                HelpScreens.Add(HelpScreenState.CloneScanner.ToString(), "Quick_Startup_Info\\quick_start_cloning_settings");
                HelpScreens.Add(HelpScreenState.QuickStartConnectedScanners.ToString(), "Tabs_Screens_Menus\\Discovered_Scanners_Tab");
                HelpScreens.Add(HelpScreenState.QuickStartReporting.ToString(), "Reports\\TOC_Reports");
                HelpScreens.Add(HelpScreenState.QuickStartADF.ToString(), "Data_Formatting_(ADF)\\TOC_Data_Formatting");
                HelpScreens.Add(HelpScreenState.AutoDetectRSM.ToString(), "Miscellaneous\\Remote_Scanner_Management_Overview");
                HelpScreens.Add(HelpScreenState.OpenSrcLIC.ToString(), "Miscellaneous\\Open_Source_Licenses");
                HelpScreens.Add(HelpScreenState.ScannerLEDStates.ToString(), "Miscellaneous\\Scanner_LED_States_during_app_use");
                HelpScreens.Add(HelpScreenState.DataView.ToString(), "Tabs_Screens_Menus\\Data View_Tab");
                HelpScreens.Add(HelpScreenState.DataValidationReport.ToString(), "Reports\\Data Validation_Report");
                HelpScreens.Add(HelpScreenState.Preferences.ToString(), "Tabs_Screens_Menus\\Preferences_Menu");



                // Each group folder is added next to the TOC pages it holds. The two dictionaries
                // are independent, so any group can be paired with any TOC key when a path is
                // built.
                HelpGroupList.Add(HelpGroup.Window.ToString(), "Tabs_Screens_Menus");

                HelpTOC.Add(DEFAULT_HELP_TOPIC, "Start_Tab");

                // Root maps to an empty folder, so a path built for Root starts with a backslash
                // followed by the page name.
                HelpGroupList.Add(HelpGroup.Root.ToString(), "");
                HelpTOC.Add("HLP00000", "About_123Scan2");

                HelpGroupList.Add(HelpGroup.GettingStrated.ToString(), "Scanner_Configuration");
                HelpTOC.Add("HLP10010", "Create_New_Config_File");
                HelpTOC.Add("HLP10020", "program_scanner");
                HelpTOC.Add("HLP10030", "Create_New_Config_File_from_Existing");

                HelpGroupList.Add(HelpGroup.Firmware.ToString(), "Firmware");
                HelpTOC.Add("HLP10080", "Update_Firmware");

                HelpGroupList.Add(HelpGroup.Misc.ToString(), "Miscellaneous");
                HelpTOC.Add("HLP10100", "123Scan_Overview");

                HelpGroupList.Add(HelpGroup.HostInterface.ToString(), "Hosts");
                HelpTOC.Add("HLP10200", "Host_Interfaces_Overview");
                HelpTOC.Add("HLP10210", "Host_Interface_RS-232");
                HelpTOC.Add("HLP10220", "USB");

                HelpGroupList.Add(HelpGroup.Symbologies.ToString(), "Symbologies");
                HelpTOC.Add("HLP10500", "Symbologies_Overview");

                HelpGroupList.Add(HelpGroup.QuickStartInfo.ToString(), "Quick_Start_Info");
                HelpTOC.Add("HLP1005", "Quick_Startup_Instructions");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Registered as the CanExecute handler. Setting CanExecute to true keeps the Help command,
        /// bound to F1 by default, enabled on every FrameworkElement.
        /// </summary>
        public static void HelpCanExecute(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = true;
        }

    

        /// <summary>
        /// Invoked through the class binding when the Help command reaches a FrameworkElement, with
        /// that element as sender. The topic is passed as an empty string, so ShowHelpTopic never
        /// adds a "#" anchor on this path.
        /// </summary>
        public static void OnExecuteHelp(
            object sender, 
            ExecutedRoutedEventArgs args)
        {

            try
            {
                string helpPageID = "";
                HelpGroup helpGroup = HelpGroup.Window;
                string helpText = "";

                FrameworkElement elem = sender as FrameworkElement;
                DependencyObject obj = sender as DependencyObject;

                // Every FrameworkElement is a DependencyObject, so this check only filters out
                // senders of other types.
                if (obj != null)
                {
                    helpPageID = GetHelpPageID(obj);
                    GetHelpTopic(obj);
                    helpGroup = GetHelpGroup(obj);
                    helpText = GetHelpText(obj);

                    string sourceControlName;
                    sourceControlName = GetSourceControlName(obj);
                    // An element without a HelpPageID falls through to the page of the state
                    // stored for the current tab; otherwise the group and text decide the page.
                    ShowHelpTopic(helpPageID, "", helpText, helpGroup);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the page for CurrentHelpScreenState, and serves as the fallback for
        /// ShowWindowHelp, ShowDataViewHelp and ShowHelpTopic. If the state has no HelpScreens
        /// entry, the lookup throws and nothing is shown.
        /// </summary>
        public static void ShowMainHelp()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, HelpScreens[CurrentHelpScreenState.ToString()].ToString() + ".htm");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Example: DataView opens "Tabs_Screens_Menus\Data View_Tab.htm". Unlike
        /// SetCurentHelpWindowState, this leaves the stored state unchanged.
        /// </summary>
        public static void ShowHelpWindowState(HelpScreenState helpScrState)
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, HelpScreens[helpScrState.ToString()].ToString() + ".htm");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This method and the ones that follow open fixed page paths and bypass the tables, so
        /// renaming a page in the .chm means editing the literal here.
        /// </summary>
        public static void ShowSolutionsToCommonProblems()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, "Troubleshooting\\Solutions_to_Common_Problems.htm");
            }
            catch (Exception)
            {
            }
        }


        public static void ShowHelpOpenSrcLicense()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, "Miscellaneous\\Open_Source_Licenses.htm");
            }
            catch (Exception)
            {
            }
        }

        public static void ShowHelpLEDBeepStates()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, "Miscellaneous\\Scanner_LED_States_during_app_use.htm");
            }
            catch (Exception)
            {
            }
        }
        public static void ShowADFInconsistenceWarning()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, "Miscellaneous\\Help Text.htm");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the same page as ShowDataViewHelp, but through a literal path instead of
        /// HelpScreens.
        /// </summary>
        public static void ShowHelpDataView()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, "Tabs_Screens_Menus\\Data View_Tab.htm");
            }
            catch (Exception)
            {
            }
        }

        public static void ShowHelpReleaseNotes()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, "Quick_Startup_Info\\Release_Notes.htm");
            }
            catch (Exception)
            {
            }
        }

        public static void ShowQuickStratInfo()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, "Quick_Startup_Info\\Quick_Start.htm");

            }
            catch (Exception)
            {
            }
        }

        public static void ShowAutoDetectRSMOverview()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, "Miscellaneous\\Remote_Scanner_Management_Overview.htm");

            }
            catch (Exception)
            {
            }
        }

        public static void ShowFeatureMatrix()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, "Quick_Startup_Info\\Quick_Start_FeaturesandProgramming_Modes.htm");

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the state without showing anything. The next ShowMainHelp, ShowWindowHelp or
        /// Window-group ShowHelpTopic call opens its page.
        /// </summary>
        public static void SetCurentHelpWindowState(
            HelpScreenState helpScrState)
        {
            CurrentHelpScreenState = helpScrState;
        }

        /// <summary>
        /// Does the same lookup as ShowMainHelp. On failure it calls ShowMainHelp, which catches
        /// its own errors, so this method does not throw.
        /// </summary>
        public static void ShowWindowHelp()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, HelpScreens[CurrentHelpScreenState.ToString()].ToString() + ".htm");
            }
            catch (Exception)
            {
                ShowMainHelp();
            }
        }

        /// <summary>
        /// Always shows the DataView page, whatever the current state or tab.
        /// </summary>
        public static void ShowDataViewHelp()
        {
            try
            {
                Help.ShowHelp(null, helpNamespace, HelpScreens[HelpScreenState.DataView.ToString()].ToString() + ".htm");
            }
            catch (Exception)
            {
                ShowMainHelp();
            }
        }
        
        public static void ShowMainHelpAbout()
        {
            try
            {
                // Opens the help file at its default page with helpParentForm as the parent.
                Help.ShowHelp(helpParentForm, helpNamespace);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// An empty page ID makes ShowHelpTopic take its first branch, which opens the page stored
        /// for the current tab; the Window branch is not reached from here.
        /// </summary>
        public static void ShowCurrentScreenHelp()
        {
            ShowHelpTopic("", "", "", HelpGroup.Window);
        }

        /// <summary>
        /// Builds "folder\page.htm" or "folder\page#topic.htm" from HelpGroupList and HelpTOC.
        /// Example: HostInterface with "HLP10210" and no topic gives
        /// "Hosts\Host_Interface_RS-232.htm"; with topic "Baud" it gives
        /// "Hosts\Host_Interface_RS-232#Baud.htm". An unknown group or page ID throws inside the
        /// try, and nothing is shown.
        /// </summary>
        private static void DisplayDetailedHelpTopic(
            string helpPageID,
            string helpTopic,
            string helpText,
            HelpGroup helpGroup)
        {
            try
            {
                string helpTopicID = "";

                // With no page ID, the group's folder is paired with the default Start_Tab page.
                // For example, Firmware gives "Firmware\Start_Tab.htm".
                if (helpPageID == null || helpPageID == "")
                {
                    helpTopicID =
                        HelpGroupList[helpGroup.ToString()] +
                        "\\" +
                        HelpTOC[NGHelpProvider.DEFAULT_HELP_TOPIC] +
                        ".htm";
                }
                else if (helpTopic == null || helpTopic == "")
                {
                    helpTopicID =
                        HelpGroupList[helpGroup.ToString()] +
                        "\\" +
                        HelpTOC[helpPageID] +
                        ".htm";
                }
                else
                {
                    helpTopicID =
                        HelpGroupList[helpGroup.ToString()] +
                        "\\" +
                        HelpTOC[helpPageID] +
                        "#" +
                        helpTopic +
                        ".htm";
                }
                // The third argument is the topic path inside the .chm named by helpNamespace.
                Help.ShowHelp(null, helpNamespace, helpTopicID);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Acts as the central dispatcher, and the order of checks matters. An empty page ID wins
        /// over any group. Symbologies, Window and About are handled specially, and every other
        /// group goes to DisplayDetailedHelpTopic. Any exception, such as an unknown key or a tab
        /// index out of range, falls back to ShowMainHelp.
        /// </summary>
        private static void ShowHelpTopic(
            string helpPageID, 
            string helpTopic, 
            string helpText, 
            HelpGroup helpGroup)
        {
            try
            {
                if (helpPageID == null || helpPageID == "")
                {
                    // Example: with currentTab 0 and the seeded HelpMain state, this opens
                    // "Tabs_Screens_Menus\Start_Tab.htm". A currentTab outside TabScreenStates
                    // throws, and the catch shows the current window page instead.
                    Help.ShowHelp(null, helpNamespace, HelpScreens[TabScreenStates[currentTab].ToString()].ToString() + ".htm");
                }
                else if (helpGroup == HelpGroup.Symbologies)
                {
                    if (helpPageID == null || helpPageID == "")
                    {
                        Help.ShowHelp(
                            null,
                            helpNamespace,
                            NGHelpProvider.HelpGroupList[helpGroup.ToString()] +
                            "\\" + HelpTOC[NGHelpProvider.DEFAULT_HELP_TOPIC] +
                            ".htm");
                    }
                    else
                    {
                        // Symbologies pages are named from the element's HelpText rather than from
                        // HelpTOC, so "Code 128" becomes "Symbologies\Code_128.htm". A null
                        // HelpText throws here and ends in the ShowMainHelp fallback.
                        helpText = helpText.Replace(" ", "_");
                        if (helpTopic == null || helpTopic == "")
                        {
                            Help.ShowHelp(
                                 null,
                                 NGHelpProvider.helpNamespace,
                                 HelpGroupList[helpGroup.ToString()] + "\\" + helpText + ".htm");
                        }
                        else
                        {
                            Help.ShowHelp(
                                 null,
                                 NGHelpProvider.helpNamespace,
                                 HelpGroupList[helpGroup.ToString()] + "\\" + helpText + "#" + helpTopic + ".htm");
                        }
                    }
                }               
                else if (helpGroup == HelpGroup.Window)
                {
                    // The Window group ignores the page ID and shows the page for
                    // CurrentHelpScreenState.
                    ShowWindowHelp();
                }
                else if (helpGroup == HelpGroup.About)
                {
                    // Opens the file at its default page with no owner form, whereas
                    // ShowMainHelpAbout passes helpParentForm as the owner.
                    Help.ShowHelp(null, helpNamespace);
                }
                else
                {
                    // Every remaining group resolves its page through HelpTOC, using the page ID
                    // as the key.
                    DisplayDetailedHelpTopic(helpPageID, helpTopic, helpText, helpGroup);
                }
            }
            catch (Exception)
            {
                ShowMainHelp();
            }
        }

        // Utilities to save help screen state per tab
        public static void SetTabScreenState(
            int tabIndex,
            HelpScreenState CurHelpScreenState)
        {
            // Indexes out of range are ignored, so a tab must first be registered through
            // AddTabScreen.
            if (tabIndex >= 0 && tabIndex < TabScreenStates.Count)
            {
                NGHelpProvider.TabScreenStates[tabIndex] = CurHelpScreenState;
            }
        }


        /// <summary>
        /// Appends to the end of the list, so the new state lands at index Count-1 whatever
        /// tabIndex is passed. Tabs therefore have to be added in display order for the indexes to
        /// line up.
        /// </summary>
        public static void AddTabScreen(
            int tabIndex,
            HelpScreenState CurHelpScreenState)
        {
            NGHelpProvider.TabScreenStates.Add(CurHelpScreenState);
        }


        /// <summary>
        /// Removing an entry shifts later ones down: [HelpMain, DataView, ADF] with index 1 removed
        /// becomes [HelpMain, ADF]. currentTab is not adjusted here, so callers tracking the
        /// selected tab must update CurrentTab themselves.
        /// </summary>
        public static void RemoveTabScreen(
            int tabIndex)
        {
            if (TabScreenStates != null && tabIndex >= 0 && TabScreenStates.Count > tabIndex)
            {
                NGHelpProvider.TabScreenStates.RemoveAt(tabIndex);
            }
        }


        public static HelpScreenState GetTabScreenState(
            int tabIndex)
        {
            if (tabIndex >= 0 && tabIndex < TabScreenStates.Count)
            {
               return NGHelpProvider.TabScreenStates[tabIndex];
            }

            // An index with no entry yields HelpMain instead of throwing.
            return HelpScreenState.HelpMain;
        }

        /// <summary>
        /// Replaces the .chm path used by every display method, overriding the file chosen by the
        /// static constructor.
        /// </summary>
        public static string HelpNamespace
        {
            get { return NGHelpProvider.helpNamespace; }
            set { NGHelpProvider.helpNamespace = value; }
        }

        /// <summary>
        /// No range check is made. An index outside TabScreenStates only matters when ShowHelpTopic
        /// gets an empty page ID, and it then falls back to ShowMainHelp.
        /// </summary>
        public static int CurrentTab
        {
            get { return NGHelpProvider.currentTab; }
            set { NGHelpProvider.currentTab = value; }
        }
    }
}
