using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using NGHelp;
using MeltaLor;      //using for Framework project refrenced project
using DorriLia;   // using for Framework project refrenced project 
using ZalvoFen;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for SelectPlugin.xaml
    /// </summary>
    public partial class SMSSelectPlugin : UserControl
    {
        /// <summary>
        /// Created by both constructors before GenerateEventHandlers runs.
        /// </summary>
        private SMSPluginSelectContent ucSelectPluginContent = null;
        private SMSPanel sms_panel_ui_obj = null;

        #region Local Events
        //**********************
        //**Local Events Setup
        //**********************

        //Internal events list
        public delegate void PluginSelectedDelegate(ScannerPlugIn SelectedItem);
        /// <summary>
        /// Raised without a null check, so a listener must be attached before a plugin can be
        /// picked.
        /// </summary>
        public event PluginSelectedDelegate PluginlSelected;

        //Internal no plugins error event
        public delegate void NoPluginsErrorDelegate();
        public event NoPluginsErrorDelegate NoPluginsError;

        //Internal no plugins error event
        public delegate void BackButtonPressDelegate();
        public event BackButtonPressDelegate BackButtonPressed;
        #endregion

        #region Public Properties

        private ScannerFamily _CurrentFamily;
        public ScannerFamily CurrentFamily
        {
            get { return _CurrentFamily; }
            set { _CurrentFamily = value; }
        }

        private int _PluginCount;
        public int PluginCount
        {
            get { return _PluginCount; }
            set { _PluginCount = value; }
        }

        private bool _IsLoaded;
        public bool IsPluginLoaded
        {
            get { return _IsLoaded; }
            set { _IsLoaded = value; }

        }
        #endregion

        #region Public Methods
        public SMSSelectPlugin()
        {
            InitializeComponent();

            this.ucSelectPluginContent = new SMSPluginSelectContent();

            this.grdSMSPluginSelectContent.Children.Add(this.ucSelectPluginContent);
            //Generates the event handlers
            this.GenerateEventHandlers();
            this.Loaded += new RoutedEventHandler(SelectPlugin_Loaded);
            //Activate the help content
            this.CreateHelpBinder();
        }

        /// <summary>
        /// This constructor does not call CreateHelpBinder, so help state is set only by the
        /// parameterless constructor.
        /// </summary>
        public SMSSelectPlugin(SMSPanel sms_panel_ui)
        {
            InitializeComponent();

            this.sms_panel_ui_obj = sms_panel_ui;

            this.ucSelectPluginContent = new SMSPluginSelectContent();

            this.grdSMSPluginSelectContent.Children.Add(this.ucSelectPluginContent);
            //Generates the event handlers
            this.GenerateEventHandlers();
            this.Loaded += new RoutedEventHandler(SelectPlugin_Loaded);
        }

        public void ShowHelpText()
        {
            // Makes the top row a fixed 85 pixels high instead of sizing it to its content.
            this.gdContent.RowDefinitions[0].Height = new GridLength(85);
        }


        public void ToggleHelpGuides()
        {
            this.tbkNotMyScannerText.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region Private Methods
        private void CreateHelpBinder()
        {
            //Enable the use of Help within a section
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, NGHelp.HelpScreenState.Select);
        }

        private void GenerateEventHandlers()
        {
            this.ucSelectPluginContent.PluginSelected += new SMSPluginSelectContent.PluginSelectedDelegate(ucSelectPluginContent_PluginSelected);
        }

        private void SelectPlugin_Loaded(object sender, RoutedEventArgs e)
        {
            // Marks the control loaded on the first Loaded event only; later loads do nothing.
            if (!_IsLoaded)
            {
                _IsLoaded = true;
            }
        }

        /// <summary>
        /// Refreshes the plug in list.
        /// </summary>
        /// <param name="sms_package">The sms_package.</param>
        public void RefreshPlugInList(SMSPackage sms_package)
        {
            // Old items are cleared and the count reset before anything new is built, so a null
            // CurrentFamily leaves an empty list.
            ClearPlugInList();

            if (CurrentFamily != null)
            {
                _PluginCount = CurrentFamily.ScannerPlugInList.Count;

                if (_PluginCount == 0)
                {
                    //current hack to make LS2208 family compatable with storing DCD in SMS package, thus force create bogus plug in that 
                    //acts as a LS2208 standardplug
                    if (CurrentFamily.Name.Contains("LS2208"))
                    {
                        ucSelectPluginContent.NoPluginError(new ScannerPlugIn("LS2208", CurrentFamily.Name));
                    }
                    else
                    {
                        //Throw an event letting the Builder know that this
                        //scanner family has no plugins to display
                        if (NoPluginsError != null)
                        {
                            // The method returns early only when someone listens; with no listener
                            // it goes on and builds nothing from the empty list.
                            NoPluginsError();
                            return;
                        }
                    }
                }

                //we need to sort alpha by scanner type. ie: imagers first
                // scanner types should be in order based on top type 1 for those that we have
                List<ScannerPlugIn> builderItem = new List<ScannerPlugIn>();
                // Sorted by Type so that plugin types always show in a fixed order.
                builderItem = (from s in CurrentFamily.ScannerPlugInList orderby s.Type select s).ToList<ScannerPlugIn>();

                for (int i = 0; i < builderItem.Count; i++)
                {
                    // Each item gets the package and the panel so a tile can act on them when
                    // chosen.
                    ucSelectPluginContent.BuildPluginItem(builderItem[i], sms_package, sms_panel_ui_obj);
                }
                builderItem = null;
            }
        }

        public void ClearPlugInList()
        {
            this.ucSelectPluginContent.ClearPluginList();
            _PluginCount = 0;
        }

        //Events from child components

        void ucSelectPluginContent_PluginSelected(ScannerPlugIn SelectedItem)
        {
            //Throw the event upwards //In return: ConfigNewControl page display event
            this.PluginlSelected(SelectedItem);

            //Update the recently used scanner list
            ApplicationManager AM = ApplicationManager.GetManager();
            // The recent list is updated after PluginlSelected returns, so it changes only if the
            // handler does not throw.
            AM.UpdateRecentlyUsedScannerFamilyListSMS(SelectedItem.Family);
        }

        private void btnC4U_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog ucCheckForUpdatesDialog = new ConfigPopupDialog();
            CheckForUpdatesInfo cui = new CheckForUpdatesInfo();
            ApplicationManager AM = ApplicationManager.GetManager();

            cui.UpdateType = MeltaLor.GlobalEnumerations.CheckForUpdatesType.Check;

            // launch popup for LAL updates
            if (AM.IsC4URunning)
            {
                MessageDialog errorDialog = new MessageDialog();
                errorDialog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.C4URunningWarningMessageDialogType, null);

                errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;

                errorDialog.ShowDialog();
            }
            else
            {
                ucCheckForUpdatesDialog.SetDialogDisplayType(MeltaLor.GlobalEnumerations.LoadDialogType.CheckForUpdatesDialogType, cui);

                ucCheckForUpdatesDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                ucCheckForUpdatesDialog.ShowDialog();
            }

            ucCheckForUpdatesDialog = null;
        }


        private void btnNewConfigBack_Click(object sender, RoutedEventArgs e)
        {
            // The back event is optional; with no listener the click does nothing.
            if (this.BackButtonPressed != null)
            {
                this.BackButtonPressed();
            }
        }
        #endregion
    }
}
