/*
 * Defines three user controls used in the staging flow. SFDSelectFamilyContent picks a scanner
 * family list when it loads, based on the static Tag1 and its own Tag. It fills a wrap panel with
 * one SFDSelectFamilyItem per family and re-raises each item's ScannerFamilySelected event to its
 * own subscribers. An item click raises that event. For LS2208 families, the item first asks which
 * variant is wanted and swaps in that variant's plug-in list. SummayDeviceListItem shows a summary
 * of one rule taken from a RulePanel, and turns presses into that panel's rule action.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using DorriLia;
using ZalvoFen;
using MeltaLor;
using NGVendor;

namespace DorleRia
{
    /// <summary>
    /// Interaction logic for SFDSelectFamilyItem.xaml
    /// </summary>
    public partial class SFDSelectFamilyItem : UserControl
    {
        #region Variables

        /// <summary>
        /// Backing fields for the properties below, whose setters also refresh the child content
        /// control.
        /// </summary>
        private ScannerFamily _CurrentObject;
        private bool _CurrentObjectEnable;
        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);
        public event ScannerFamilySelectedDelegate ScannerFamilySelected;

        #endregion Variables

        #region Public Variables

        /// <summary>
        /// Assigning a family immediately copies its name and picture into the inner content
        /// control, so the value must not be null.
        /// </summary>
        public ScannerFamily CurrentObject
        {
            get { return _CurrentObject; }
            set
            {
                _CurrentObject = value;
                SetDisplayItems();
            }
        }

        /// <summary>
        /// Setting this enables or disables only the inner content control, not this item itself.
        /// </summary>
        public bool CurrentObjectEnable
        {
            get { return _CurrentObjectEnable; }
            set { _CurrentObjectEnable = value; SetDisplayEnable(); }
        }

        #endregion Public Variables

        #region Constructors

        public SFDSelectFamilyItem()
        {
            InitializeComponent();
            // An empty handler is attached so the event always has a subscriber and can be raised
            // without a null check.
            ScannerFamilySelected += delegate(ScannerFamily SelectedItem) { };
        }

        #endregion Constructors

        #region Local Functions

        private void SetDisplayItems()
        {
            ucSelectFamilyItemContent.FamilyName = CurrentObject.Name;
            ucSelectFamilyItemContent.FamilyImage = CurrentObject.Picture;
            ucSelectFamilyItemContent.FocusVisualStyle = null;
            
        }

        private void SetDisplayEnable()
        {
            ucSelectFamilyItemContent.IsEnabled = CurrentObjectEnable;
        }

        #endregion Local Functions

        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the btnSelectFamilyItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnSelectFamilyItem_Click(object sender, RoutedEventArgs e)
        {
            // Only families whose name contains "LS2208" go through the variant dialog; every
            // other family is raised directly at the end.
            if (CurrentObject.Name.Contains("LS2208"))
            {
                ApplicationManager mgr = ApplicationManager.GetManager();
                MessageDialog msg = new MessageDialog();
                msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.LS2208Selection);
               msg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                msg.ShowDialog();
                // The variant map is fetched after the dialog closes and is indexed by the variant
                // type the user chose.
                Dictionary<GlobalEnumerations.LS2208ScannerTypes, ScannerFamily> LSDic = mgr.GetLS2208ScannerByGroup();
                // For Standard or RangeExtended, the family's plug-in list is replaced by that
                // variant's list. If the variant has no plug-ins, an empty list is used instead.
                // If the map is null, the list is left unchanged, but the family is still raised.
                switch (msg.ActionType)
                {
                    case GlobalEnumerations.MessageActionType.LS2208Standard:
                        if (LSDic != null)
                        {
                            if (LSDic[GlobalEnumerations.LS2208ScannerTypes.Standard].ScannerPlugInList != null && LSDic[GlobalEnumerations.LS2208ScannerTypes.Standard].ScannerPlugInList.Count > 0)
                            {
                                CurrentObject.ScannerPlugInList = LSDic[GlobalEnumerations.LS2208ScannerTypes.Standard].ScannerPlugInList;
                            }
                            else
                            {
                                List<ScannerPlugIn> ScannerPlugInList = new List<ScannerPlugIn>();
                                CurrentObject.ScannerPlugInList = ScannerPlugInList;
                            }
                        }
                        msg = null;
                        break;
                    case GlobalEnumerations.MessageActionType.LS2208RangeExtended:
                        if (LSDic != null)
                        {
                            if (LSDic[GlobalEnumerations.LS2208ScannerTypes.RangeExtended].ScannerPlugInList != null && LSDic[GlobalEnumerations.LS2208ScannerTypes.RangeExtended].ScannerPlugInList.Count > 0)
                            {
                                CurrentObject.ScannerPlugInList = LSDic[GlobalEnumerations.LS2208ScannerTypes.RangeExtended].ScannerPlugInList;
                            }
                            else
                            {
                                List<ScannerPlugIn> ScannerPlugInList = new List<ScannerPlugIn>();
                                CurrentObject.ScannerPlugInList = ScannerPlugInList;
                            }
                        }
                        msg = null;
                        break;
                    // Any other dialog result leaves without raising the event, so no family is
                    // selected.
                    default:
                        msg = null;
                        return;
                }
            }
            // Reached for non-LS2208 families and for either LS2208 variant choice.
            ScannerFamilySelected(CurrentObject);
        }

        #endregion Event Handlers


    }

    public partial class SummayDeviceListItem : UserControl
    {
        /// <summary>
        /// The panel supplies both the rule shown here and the master view used when the item is
        /// clicked.
        /// </summary>
        private RulePanel sms_rule_panel_ui;
        private SMSRule sms_rule_obj;
        public SummayDeviceListItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The rule is captured from the panel once, then Setup fills the text fields from it.
        /// </summary>
        public SummayDeviceListItem(RulePanel sms_rule_panel) : this()
        {
            sms_rule_panel_ui = sms_rule_panel;
            sms_rule_obj = sms_rule_panel_ui.RuleData;
            Setup();
        }

        public void Setup()
        {
            spnConfigNameLabel.Text = sms_rule_obj.DeviceName;
            txtblkPluginVersion.Text = sms_rule_obj.PluginFullname;
            // When scanner configuration is enabled, only the file name of the config source is
            // shown, e.g. "C:\cfg\a.scncfg" shows "a.scncfg". Otherwise the factory-defaults text
            // is shown.
            txtblkParameters.Text = (sms_rule_obj.EnableConfigureScanner ? System.IO.Path.GetFileName(sms_rule_obj.ConfigFileSource) : Properties.DorleRiaRes.FactoryDefaults);
            // The firmware name appears only when firmware download is enabled and a plug-in is
            // present; otherwise the update-disabled text is shown.
            txtblkFirmware.Text = (sms_rule_obj.EnableFirmwareDownload && sms_rule_obj.Plugin != null ? sms_rule_obj.Plugin.FirmwareDisplayName : Properties.DorleRiaRes.UpdateDisabled);
        }

        /// <summary>
        /// Forwards a press anywhere on the list item to the same action as the button, on
        /// mouse-down rather than on a completed click.
        /// </summary>
        private void lviDevice_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            btnDevice_Click(sender, e);
        }

        private void btnDevice_Click(object sender, RoutedEventArgs e)
        {
            // The master view's summary wizard is started first, then the panel runs its rule
            // click action.
            sms_rule_panel_ui.stag_master_view.stagingSummaryLayOut_wizardStart();
            sms_rule_panel_ui.RuleClickAction();
        }
    }

    public partial class SFDSelectFamilyContent : UserControl
    {
        #region Variables
        /// <summary>
        /// This value is static, so it is shared by every instance and keeps its value across
        /// instances until it is reassigned. Loaded compares it with "Add" to choose between the
        /// two list builders.
        /// </summary>
        public static string Tag1 { get; set; } = "";
        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);
        public event ScannerFamilySelectedDelegate ScannerFamilySelected;
        #endregion Variables
        
        #region Constructors

        public SFDSelectFamilyContent()
        {
            InitializeComponent();
            this.Loaded += SelectFamilyContent_Loaded;
            // An empty handler is attached so Builder_ScannerFamilySelected can raise the event
            // without a null check.
            ScannerFamilySelected += delegate (ScannerFamily SelectedItem) { };
        }

        public SFDSelectFamilyContent(int DeviceCount) : this()
        {
        }

        #endregion Constructors

        #region Local Functions
        /// <summary>
        /// Builds the picker for the non-add flow. A null or unknown Tag falls to the active list.
        /// "Recent" always collapses ucSelectFamilyContent, while the other lists collapse it only
        /// when they are empty.
        /// </summary>
        private void CreateFamily()
        {
            ApplicationManager oAppManager = ApplicationManager.GetManager();
            List<ScannerFamily> ScannerFamilyList = null;
            switch (Tag?.ToString())
            {
                case "Recent":
                    ScannerFamilyList = oAppManager.GetRecentScannerFamilyListSFD();
                    ucSelectFamilyContent.Visibility = Visibility.Collapsed;
                    break;
                case "Legacy":
                    ScannerFamilyList = oAppManager.GetSFDSupportedLegacyScannerFamilyList();
                    ucSelectFamilyContent.Visibility = ScannerFamilyList.Any() ? Visibility.Visible : Visibility.Collapsed;
                    break;
                default:
                    ScannerFamilyList = oAppManager.GetSFDSupportedActiveScannerFamilyList();
                    ucSelectFamilyContent.Visibility = ScannerFamilyList.Any() ? Visibility.Visible : Visibility.Collapsed;
                    break;
            }
            if (ScannerFamilyList != null)
                LoadScanners(ScannerFamilyList);
        }

        /// <summary>
        /// Builds the picker for the add flow using different getters for legacy and active
        /// families. Here every branch, "Recent" included, collapses the content only when its list
        /// is empty.
        /// </summary>
        private void CreateAddFamily()
        {
            ApplicationManager oAppManager = ApplicationManager.GetManager();
            List<ScannerFamily> ScannerFamilyList = null;
            switch (Tag?.ToString())
            {
                case "Recent":
                    ScannerFamilyList = oAppManager.GetRecentScannerFamilyListSFD();
                    ucSelectFamilyContent.Visibility = ScannerFamilyList.Any() ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "Legacy":
                    ScannerFamilyList = oAppManager.GetSFDLegacyScannerList();
                    ucSelectFamilyContent.Visibility = ScannerFamilyList.Any() ? Visibility.Visible : Visibility.Collapsed;
                    break;
                default:
                    ScannerFamilyList = oAppManager.GetSFDActiveScannerFamilyList();
                    ucSelectFamilyContent.Visibility = ScannerFamilyList.Any() ? Visibility.Visible : Visibility.Collapsed;
                    break;
            }

            if (ScannerFamilyList != null)
                LoadScanners(ScannerFamilyList);
        }

        /// <summary>
        /// Loads the scanners.
        /// </summary>
        /// <param name="scannerFamilyList">The scanner families to show.</param>
        private void LoadScanners(List<ScannerFamily> scannerFamilyList)
        {
            // Existing items are cleared first so that another Loaded event rebuilds the panel
            // instead of adding duplicates.
            this.wrpScannerFamily.Children.Clear();
            

            NGSFDView.ScannerFamilyBINDER scannerFamilyBinder = new NGSFDView.ScannerFamilyBINDER();
            foreach (ScannerFamily scannerFamily in scannerFamilyList)
            {
                // Setting CurrentObject fills the item's name and picture, and setting
                // CurrentObjectEnable enables its inner content.
                SFDSelectFamilyItem tempItem = new SFDSelectFamilyItem
                {
                    CurrentObject = scannerFamily,
                    FocusVisualStyle = null,
                    IsEnabled = true,
                    CurrentObjectEnable = true
                };
                // Each item's selection is routed through this control so outside code subscribes
                // only once, here.
                tempItem.ScannerFamilySelected += Builder_ScannerFamilySelected;
                this.wrpScannerFamily.Children.Add(tempItem);
            }
        }

        #endregion Local Functions
        
        #region Event Handlers

        /// <summary>
        /// Passes the chosen family on to this control's own subscribers unchanged.
        /// </summary>
        private void Builder_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
           ScannerFamilySelected(SelectedItem);
        }

        

        #endregion Event Handlers
        
        /// <summary>
        /// Handles the Loaded event of the SelectFamilyContent control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SelectFamilyContent_Loaded(object sender, RoutedEventArgs e)
        {

            // Tag1 is read on every load, so its current static value decides which builder runs.
            if (Tag1.ToString() == "Add")
            {
                CreateAddFamily();
            }
            else
            {
                CreateFamily();
            }
        }
    }

}
