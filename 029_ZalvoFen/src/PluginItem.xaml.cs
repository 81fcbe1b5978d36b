/*
 * Shows one scanner plugin as a card. The constructor that takes a plugin fills the header,
 * tooltip, picture, firmware count, release notes and model list from it. It also builds one
 * PluginVersionItem row per version in a stack panel, with only the first row visible at first.
 * The expander button shows or hides the other rows, and it is also clicked in code when a plugin
 * with several versions has an unavailable one. A selection in any version row is passed on
 * through this control's own PluginSelected event, and a three-tab control drives header styles,
 * save-button visibility and the expander's tag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using DorriLia;
using System.Windows.Media.Imaging;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class PluginItem : UserControl
    {

        #region Variables
        /// <summary>
        /// Source of everything the card displays; BuildPluginItem and the expander handler
        /// dereference it, so it must be non-null before either runs.
        /// </summary>
        private ScannerPlugIn _CurrentPlugin;
        /// <summary>
        /// Starts false, so version rows after the first begin collapsed; btnFirmwareExpander_Click
        /// flips it on each call.
        /// </summary>
        private bool _IsFirmwareListExanded;

        #endregion

        #region Events
        /// <summary>
        /// Raised when any child version row reports a selection; it is invoked directly, so a
        /// handler must be attached before any version row can be clicked.
        /// </summary>
        public event PluginSelectedDelegate PluginSelected;
        #endregion

        #region Enums

        #endregion

        #region Structures
        #endregion
        #region Properties

        /// <summary>
        /// Setting this only stores the plugin; the display is built from the plugin only in the
        /// parameterised constructor, so a later assignment does not refresh the card.
        /// </summary>
        public ScannerPlugIn CurrentPlugin
        {
            get { return _CurrentPlugin; }
            set { _CurrentPlugin = value; }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Constructor without any parameters....
        /// </summary>
        public PluginItem()
        {
            //Initialize Screen Elements
            InitializeComponent();

        }

        /// <summary>
        /// Constructor with "Plugin" object passed in.
        /// </summary>
        /// <param name="Plugin">Plugin Object of type Scanner Plug-in arriving from "MeltaLor"</param> 
        public PluginItem(ScannerPlugIn Plugin)
        {
            //Initialize Screen Elements
            InitializeComponent();

            // The plugin is stored first because BuildPluginItem reads the field; a null plugin
            // leaves every control at its XAML default.
            _CurrentPlugin = Plugin;
            if (_CurrentPlugin != null)
            {
                BuildPluginItem();
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Building plugin item list.
        /// </summary>
        private void BuildPluginItem()
        {
            // The full name becomes the header, and the description is shown only as its tooltip.
            tbkHeader.Text = _CurrentPlugin.FullName;
            tbkHeader.ToolTip = _CurrentPlugin.Description;

            //Building BitmapImage object
            BitmapImage imgUri = new BitmapImage();
            // BeginInit/EndInit batch the property changes so the image loads once from the URI;
            // new Uri throws UriFormatException if Picture is not an absolute URI, and
            // ArgumentNullException if it is null.
            imgUri.BeginInit();
            imgUri.UriSource = new Uri(_CurrentPlugin.Picture);
            imgUri.EndInit();
            imgPicture.Source = imgUri;

            // The count is shown even when it is zero, but version rows are built only when there
            // is at least one version.
            tbkFirmwareCount.Text = _CurrentPlugin.ScannerPlugInVersionList.Count.ToString();
            if (_CurrentPlugin.ScannerPlugInVersionList.Count > 0)
            {
                LoadVersionList();
            }

            txtReleaseNotesContent.Text = _CurrentPlugin.ReleaseNotes;

            // The model text is filled only for two or more models; with a single model or a null
            // list the text stays empty.
            if (_CurrentPlugin.Models != null && _CurrentPlugin.Models.Count > 1)
            {
                LoadModelList();
            }
        }

        /// <summary>
        /// Load all applicable versions of a plugin.
        /// </summary>
        private void LoadVersionList()
        {
            // Counter tells the first row (0) from the rest, which start collapsed.
            int Counter = 0;
            // Latches to true once an unavailable version is found in a list of more than one
            // version; after the loop it decides whether the list opens expanded.
            bool VersionSelectionChanged = false;
            // Cleared first so that rebuilding does not append duplicate rows.
            stkVersionList.Children.Clear();

            foreach (var plugVersion in _CurrentPlugin.ScannerPlugInVersionList.Values)
            {
                PluginVersionItem newVersion = new PluginVersionItem(plugVersion);

                // Each row's selection is routed through tempVersion_PluginSelected, which
                // re-raises it as this control's PluginSelected.
                newVersion.PluginSelected += new PluginVersionItem.PluginSelectedDelegate(tempVersion_PluginSelected);


                // Example: with versions [available, unavailable, available], the flag is set on
                // the second row, and after the loop all three rows are shown; with a single
                // unavailable version, the flag stays false.
                if (!VersionSelectionChanged)
                {
                    if (_CurrentPlugin.ScannerPlugInVersionList.Count > 1)
                    {
                        if (!plugVersion.IsAvailable)
                        {
                            VersionSelectionChanged = true;
                        }
                    }
                }

                // The expander button is made visible only when a second row exists; with one
                // version, it keeps its XAML visibility.
                if (Counter > 0)
                {
                    newVersion.Visibility = Visibility.Collapsed;
                    btnFirmwareExpander.Visibility = Visibility.Visible;
                }
                stkVersionList.Children.Add(newVersion);
                newVersion = null;
                Counter++;
            }

            // The click handler ignores sender and args, so it is called with nulls; because the
            // flag starts false on a fresh card, this expands the list and selects the first tab.
            if (VersionSelectionChanged)
            {
                btnFirmwareExpander_Click(null, null);
            }

        }

        /// <summary>
        /// Passes the selected version on to the subscribers of this item.
        /// </summary>
        private void tempVersion_PluginSelected(ScannerPlugInVersion SelectedItem)
        {
            // Forwards the version chosen in a child row unchanged; the two delegate types are
            // separate, so this wrapper bridges them.
            PluginSelected(SelectedItem);
        }

        /// <summary>
        /// Load all models of the plugin.
        /// </summary>
        private void LoadModelList()
        {
            // Each model is appended followed by a newline, so ["A","B"] gives "A", newline, "B",
            // newline; the text is appended to, so a second call would repeat the list.
            for (int Counter = 0; Counter < _CurrentPlugin.Models.Count; Counter++)
            {
                txtModelListContent.Text += _CurrentPlugin.Models[Counter] + Environment.NewLine;
            }
        }
        #endregion
        #region Delegates
        /// <summary>
        /// Same signature as PluginVersionItem.PluginSelectedDelegate, but a separate type, which
        /// is why child events are wrapped rather than chained.
        /// </summary>
        public delegate void PluginSelectedDelegate(ScannerPlugInVersion SelectedItem);

        #endregion
        #region EventArgs

        #endregion

        #region Button events

        /// <summary>
        /// The first tab is selected before toggling, so the change happens on that tab. Index 0 is
        /// skipped so the first version row always stays visible. The loop bound is the version
        /// count, which equals the number of rows LoadVersionList added.
        /// </summary>
        private void btnFirmwareExpander_Click(object sender, RoutedEventArgs e)
        {
            ucNGCustomTabControl.SelectedIndex = 0;
            if (_IsFirmwareListExanded)
            {
                _IsFirmwareListExanded = false;
                for (Int32 i = 1; i < _CurrentPlugin.ScannerPlugInVersionList.Count; i++)
                {
                    stkVersionList.Children[i].Visibility = Visibility.Collapsed;
                }

                // The button's template is swapped from resources to match the new state;
                // FindResource throws if the key is missing.
                btnFirmwareExpander.Template = this.FindResource("NGPluginFirmwareExpanderButtonExpand") as ControlTemplate;
            }
            else
            {
                _IsFirmwareListExanded = true;
                for (Int32 i = 1; i < _CurrentPlugin.ScannerPlugInVersionList.Count; i++)
                {
                    stkVersionList.Children[i].Visibility = Visibility.Visible;
                }
                btnFirmwareExpander.Template = this.FindResource("NGPluginFirmwareExpanderButtonCollapse") as ControlTemplate;
            }
        }

        /// <summary>
        /// Copies text to the clipboard rather than writing a file: the second tab (index 1) copies
        /// the release notes, and any other tab copies the model list.
        /// </summary>
        private void SaveToFile_Click(object sender, RoutedEventArgs e)
        {
            if (ucNGCustomTabControl.SelectedIndex == 1)
            {
                Clipboard.SetText(this.txtReleaseNotesContent.Text);
            }
            else
            {
                Clipboard.SetText(this.txtModelListContent.Text);
            }
        }

        /// <summary>
        /// Asks for a target path using four settings from the application configuration: the
        /// folder, a default name made of filename plus the extension, the extension, and the
        /// filter. A null path means nothing is saved.
        /// </summary>
        private void SaveToFile(string filename, string content)
        {
            string strFileToSave = string.Empty;
            GlobalEnumerations.IOReturnCodes enmFileIOResult = GlobalEnumerations.IOReturnCodes.Unknown;

            strFileToSave = NGCommonDialogs.SaveTexFile(ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/location"), filename + ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/extension"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/extension"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/filter"));
            if (strFileToSave != null)
            {
                enmFileIOResult = ApplicationManager.GetManager().SaveAsTextFile(strFileToSave, content);
                // Any result other than Unknown is passed to ShowFileIOError, which shows a dialog
                // only for the failure codes it maps.
                if (enmFileIOResult != GlobalEnumerations.IOReturnCodes.Unknown)
                {
                    ShowFileIOError(enmFileIOResult);
                }
            }
        }

       
        /// <summary>
        /// Maps five save-failure codes to their message dialog types, each in the Save category;
        /// any other code returns without showing anything. The dialog is modal and owned by the
        /// main window.
        /// </summary>
        private void ShowFileIOError(GlobalEnumerations.IOReturnCodes ErrorCode)
        {
            MessageDialog Dlg;

            Dlg = new MessageDialog();
            switch (ErrorCode)
            {
                case GlobalEnumerations.IOReturnCodes.WriteOpenFailed://Failed to open
                    Dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.FileSavingErrorMessageDiag, GlobalEnumerations.IOCategory.Save);
                    break;
                case GlobalEnumerations.IOReturnCodes.SaveConvertFailed://Failed to convert
                    Dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.FileSavingConvertErrorMessageDiag, GlobalEnumerations.IOCategory.Save);
                    break;
                case GlobalEnumerations.IOReturnCodes.WriteCloseFailed://Failed to close
                    Dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.FileSavingCloseErrorMessageDiag, GlobalEnumerations.IOCategory.Save);
                    break;
                case GlobalEnumerations.IOReturnCodes.RequiredVersionNumberNotFound://Failed to Required Version Number Not Found
                    Dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.FileVersionCodeNotFoundErrorMessageDiag, GlobalEnumerations.IOCategory.Save);
                    break;
                case GlobalEnumerations.IOReturnCodes.WriteFailed:
                    Dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.FileSavingGeneralErrorMessageDiag, GlobalEnumerations.IOCategory.Save);
                    break;
                default:
                    Dlg = null;
                    return;
            }

            Dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            Dlg.ShowDialog();
            Dlg = null;
        }

        /// <summary>
        /// Each tab change re-applies the header styles and button states for the new index.
        /// </summary>
        private void ucNGCustomTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ToggleVisualsOnSelect();
        }

        private void ToggleVisualsOnSelect()
        {
            // Every header is reached through casts and fixed child indexes; any mismatch, such as
            // a header that is not a StackPanel or a missing style, throws and is swallowed, which
            // can leave the restyling half applied.
            try
            {
                // The selected tab's header text gets TabHeaderStyleSelected and the others get
                // TabHeaderStyle. The second tab's header has three children: the text is child 1,
                // while children 0 and 2 are toggled per index. An index of -1 matches no branch
                // and changes nothing.
                if (ucNGCustomTabControl.SelectedIndex == 0)
                {
                    ((((ucNGCustomTabControl.Items[0] as System.Windows.Controls.TabItem).Header as StackPanel).Children[0] as TextBlock)).Style = this.Resources["TabHeaderStyleSelected"] as Style;
                    ((((ucNGCustomTabControl.Items[1] as System.Windows.Controls.TabItem).Header as StackPanel).Children[1] as TextBlock)).Style = this.Resources["TabHeaderStyle"] as Style;
                    ((((ucNGCustomTabControl.Items[2] as System.Windows.Controls.TabItem).Header as StackPanel).Children[0] as TextBlock)).Style = this.Resources["TabHeaderStyle"] as Style;
                    ((ucNGCustomTabControl.Items[1] as System.Windows.Controls.TabItem).Header as StackPanel).Children[0].Visibility = Visibility.Collapsed;
                    ((ucNGCustomTabControl.Items[1] as System.Windows.Controls.TabItem).Header as StackPanel).Children[2].Visibility = Visibility.Visible;

                    // On the first tab, the save button is hidden and the expander's tag is set to
                    // the Selected122 resource; the other two tabs show the button and use
                    // Deselected144.
                    this.btnSaveToFile.Visibility = Visibility.Collapsed;
                    this.btnFirmwareExpander.Tag = ZalvoFenRes.Selected122;
                }
                if (ucNGCustomTabControl.SelectedIndex == 1)
                {
                    ((((ucNGCustomTabControl.Items[0] as System.Windows.Controls.TabItem).Header as StackPanel).Children[0] as TextBlock)).Style = this.Resources["TabHeaderStyle"] as Style;
                    ((((ucNGCustomTabControl.Items[1] as System.Windows.Controls.TabItem).Header as StackPanel).Children[1] as TextBlock)).Style = this.Resources["TabHeaderStyleSelected"] as Style;
                    ((((ucNGCustomTabControl.Items[2] as System.Windows.Controls.TabItem).Header as StackPanel).Children[0] as TextBlock)).Style = this.Resources["TabHeaderStyle"] as Style;
                    ((ucNGCustomTabControl.Items[1] as System.Windows.Controls.TabItem).Header as StackPanel).Children[0].Visibility = Visibility.Collapsed;
                    ((ucNGCustomTabControl.Items[1] as System.Windows.Controls.TabItem).Header as StackPanel).Children[2].Visibility = Visibility.Collapsed;

                    this.btnSaveToFile.Visibility = Visibility.Visible;
                    this.btnFirmwareExpander.Tag = ZalvoFenRes.Deselected144;
                }
                if (ucNGCustomTabControl.SelectedIndex == 2)
                {
                    ((((ucNGCustomTabControl.Items[0] as System.Windows.Controls.TabItem).Header as StackPanel).Children[0] as TextBlock)).Style = this.Resources["TabHeaderStyle"] as Style;
                    ((((ucNGCustomTabControl.Items[1] as System.Windows.Controls.TabItem).Header as StackPanel).Children[1] as TextBlock)).Style = this.Resources["TabHeaderStyle"] as Style;
                    ((((ucNGCustomTabControl.Items[2] as System.Windows.Controls.TabItem).Header as StackPanel).Children[0] as TextBlock)).Style = this.Resources["TabHeaderStyleSelected"] as Style;
                    ((ucNGCustomTabControl.Items[1] as System.Windows.Controls.TabItem).Header as StackPanel).Children[0].Visibility = Visibility.Visible;
                    ((ucNGCustomTabControl.Items[1] as System.Windows.Controls.TabItem).Header as StackPanel).Children[2].Visibility = Visibility.Collapsed;

                    this.btnSaveToFile.Visibility = Visibility.Visible;
                    this.btnFirmwareExpander.Tag = ZalvoFenRes.Deselected144;
                }
            }
            catch (Exception)
            {
                //do nothing
            }
        }
        #endregion
    }
}
