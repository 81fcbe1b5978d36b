using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

using DorriLia;
using MeltaLor;
using NGHelp;

namespace DorleRia
{
    /// <summary>
    /// Interaction logic for SelectPlugIn.xaml
    /// </summary>
    /// 
    public partial class SFDSelectPlugin : UserControl
    {
        SFDPluginSelectContent ucSelectPluginContent;

        //properties
        #region Properties
        private ScannerFamily _CurrentFamily;
        private int _PluginCount = 0;
        private bool _IsLoaded = false;
        private SFDPanel sms_panel_ui_obj;
        #endregion

        #region Delegates
        public delegate void PluginSelectedDelegate(ScannerPlugIn SelectedItem);
        public delegate void NoPluginsErrorDelegate();
        public delegate void BackButtonPressDelegate();
        #endregion

        #region Events
        public event PluginSelectedDelegate PluginlSelected;
        public event NoPluginsErrorDelegate NoPluginsError;
        public event BackButtonPressDelegate BackButtonPressed;
        #endregion

        #region Constructor
        /// <summary>
        /// Default Constructor for SelectPlugIn Page
        /// </summary>
        public SFDSelectPlugin()
        {
            InitializeComponent();

            this.ucSelectPluginContent = new SFDPluginSelectContent();
            this.grdSMSPluginSelectContent.Children.Add(this.ucSelectPluginContent);

            // Generate Event Handlers
            this.GenerateEventHandlers();

            // Events connection
            this.Loaded += new RoutedEventHandler(SelectPlugin_Loaded);

            //Create a help binder property
            CreateHelpBinder();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one keeps the panel passed to each item and
        /// does not set the help screen state.
        /// </summary>
        public SFDSelectPlugin(SFDPanel sms_panel_ui) 
        {
            this.InitializeComponent();
            sms_panel_ui_obj = sms_panel_ui;

            this.ucSelectPluginContent = new SFDPluginSelectContent();
            this.grdSMSPluginSelectContent.Children.Add(this.ucSelectPluginContent);

            //call the class method to generate the event handlers
            this.GenerateEventHandlers();

            // Events connection
            this.Loaded += new RoutedEventHandler(SelectPlugin_Loaded);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Method to Show When the Help Text redirect happens.
        ///     Rolls up the Help Grids and Shows the Help Text
        /// </summary>
        public void ShowHelpText()
        {
            // Fixes the header row at 85 pixels. The row is otherwise sized Auto.
            this.gdContent.RowDefinitions[0].Height = new GridLength(85);
        }

        public void ToggleHelpGuides()
        {
            this.tbkNotMyScannerText.Visibility = Visibility.Collapsed;
        }

        private void CreateHelpBinder()
        {
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.NewConfigScreen);
        }

        ///<summary>
        ///Generates Event Handlers
        ///</summary>
        private void GenerateEventHandlers()
        {
            this.ucSelectPluginContent.PluginSelected += new SFDPluginSelectContent.PluginSelectedDelegate(ucSelectPluginContent_PluginSelected);
        }
        #endregion 

        #region Event Handlers
        private void SelectPlugin_Loaded(object sender, RoutedEventArgs e)
        {
            // Flag is set on the first Loaded only, and later loads leave it unchanged.
            if (!this._IsLoaded)
            {
                this._IsLoaded = true;
            }
        }
        #endregion

        #region public Methods
        /// <summary>
        /// Method to Build the list of plug-in controls to be shown on the screen
        /// </summary>
        public void RefreshPlugInList(SMSPackage staging_package)
        {
            //First Clear the List
            this.ClearPlugInList();

            if (this.CurrentFamily != null)
            {
                this._PluginCount = this.CurrentFamily.ScannerPlugInList.Count;

                //Check the plugin's counts , if it is zero ohh crap!!!
                if (this._PluginCount == 0)
                {
                    // A family with no plugins whose name contains "LS2208" gets a placeholder
                    // item instead of the error event.
                    if (this.CurrentFamily.Name.Contains("LS2208"))
                    {
                        //Pass a fake plugin for display
                        this.ucSelectPluginContent.NoPluginError(new ScannerPlugIn("LS2208", this.CurrentFamily.Name));
                    }
                    else
                    {
                        // The error event ends the refresh only when a handler is attached. With
                        // no handler, the code falls through to an empty loop and the list stays
                        // empty.
                        if (NoPluginsError != null)
                        {
                            NoPluginsError();
                            return;
                        }
                    }
                }

                List<ScannerPlugIn> plugins_for_family = new List<ScannerPlugIn>();
                // Items appear ordered by plugin Type rather than in the family's stored order.
                plugins_for_family = CurrentFamily.ScannerPlugInList.OrderBy(s => s.Type).ToList();
                for (int i = 0; i < plugins_for_family.Count; i++)
                {
                    this.ucSelectPluginContent.BuildPluginItem(plugins_for_family[i], staging_package, sms_panel_ui_obj);
                }

                plugins_for_family = null;
            }
            
        }

        /// <summary>
        /// Clears the Plug-In List
        /// </summary>
        public void ClearPlugInList()
        {
            this.ucSelectPluginContent.ClearPluginList();
            // Keeps PluginCount in step with the now empty list.
            this.PluginCount = 0;
        }

        #endregion


        #region  Private Events
        /// <summary>
        /// Bubbles The Event up from the Select Plug-In Content
        /// </summary>
        /// <param name="SelectedItem"></param>
        void ucSelectPluginContent_PluginSelected(ScannerPlugIn SelectedItem)
        {
            if (this.PluginlSelected != null)
            {
                // Listeners run first, and then the family is recorded as recently used. Both
                // steps happen only when a listener exists.
                this.PluginlSelected(SelectedItem);

                //Update Recently Used Family list
                DorriLia.ApplicationManager appManager = DorriLia.ApplicationManager.GetManager();
                appManager.UpdateRecentlyUsedScannerFamilyListSFD(SelectedItem.Family);
            }
        }
        #endregion
        #region Properties

        public MeltaLor.ScannerFamily CurrentFamily
        {
            get { return _CurrentFamily; }
            set { _CurrentFamily = value; }
        }

        /// <summary>
        /// Contains the number of scanners in the current Family
        /// </summary>
        public int PluginCount
        {
            get { return _PluginCount; }
            set { _PluginCount = value; }
        }

        /// <summary>
        /// Returns if the PluginList is Completed Loaded in Memory in Background
        /// </summary>
        public bool IsPluginLoaded
        {
            get { return _IsLoaded; }
            set { _IsLoaded = value; }
        }

        #endregion

        private void btnC4U_Click(object sender, RoutedEventArgs e)
        {
            ZalvoFen.ConfigPopupDialog dlgUpdate = new ZalvoFen.ConfigPopupDialog();
            CheckForUpdatesInfo info = new CheckForUpdatesInfo();
            ApplicationManager appManager = ApplicationManager.GetManager();
            info.UpdateType = GlobalEnumerations.CheckForUpdatesType.UpdateFirmware;
            // While C4U is running, a message dialog is shown instead of the update dialog, so the
            // two are never open together.
            if (appManager.IsC4URunning)
            {
                // C4U is currently running so don't let them use it or close C4U
                ZalvoFen.MessageDialog dlgMsg = new ZalvoFen.MessageDialog();

                dlgMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.TextBlockInLineMessageTypeHTTPClientNotFound, null);
                dlgMsg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                dlgMsg.ShowDialog();


            }
            else
            {

                // Opens the firmware update dialog for the firmware update type, owned by the main
                // window so it stays modal to it.
                dlgUpdate.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.FirmwareEditPanelDialog, info);
                dlgUpdate.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                dlgUpdate.ShowDialog();
            }
            dlgUpdate = null;
        }

        private void btnNewConfigBack_Click(object sender, RoutedEventArgs e)
        {
            if (this.BackButtonPressed != null)
            {
                this.BackButtonPressed();
            }
        }
    }
}
