/*
 * Shows one scanner plug-in as a WPF card: a header coloured by plug-in type, a picture with a
 * fallback image, a collapsible list of firmware versions, and tabs for release notes and models.
 * The plug-in constructor calls BuildPluginItem, which fills the header and image and then calls
 * LoadVersionList and LoadModelList. A version selected in any PluginVersionItem is passed on
 * through this control's PluginSelected event. The _IsFirmwareListExanded flag is shared by the
 * expander handler and the tab-selection handler, and it decides whether the footer and the extra
 * versions are shown. The save helpers open a save dialog and map IO return codes to error
 * dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using MeltaLor;
using System.Windows.Media.Imaging;
using NGConfigTabContent.Properties;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for PluginItem.xaml
    /// </summary>
    public partial class PluginItem : UserControl
    {
        #region Variables

        /// <summary>
        /// Set by the plug-in constructor or by the CurrentPlugin setter. BuildPluginItem, the
        /// expander and the tab helpers read it without checking for null.
        /// </summary>
        private MeltaLor.ScannerPlugIn _CurrentPlugin;
        /// <summary>
        /// Starts false, so the first call to btnFirmwareExpander_Click always expands the list.
        /// </summary>
        private bool _IsFirmwareListExanded;

        #endregion

        #region Constructors and Overloads

        /// <summary>
        /// Leaves _CurrentPlugin null and builds nothing, so the control shows only its XAML
        /// defaults.
        /// </summary>
        public PluginItem()
        {
            this.InitializeComponent();
        }

        public PluginItem(ScannerPlugIn Plugin)
        {
            this.InitializeComponent();

            this._CurrentPlugin = Plugin;
            // With a null plug-in nothing is built, as with the parameterless constructor.
            if (_CurrentPlugin != null) 
            {
                BuildPluginItem();
            }
        }
        #endregion

        #region Methods

        private void BuildPluginItem()
        {
            //Set Data
            tbkHeader.Text = this._CurrentPlugin.FullName;
            tbkHeader.ToolTip = this._CurrentPlugin.Description.Trim();

            //Color the Plugin Name Based on Type
            switch (this._CurrentPlugin.Type)
            {
                // Only these three types change the header brush. Any other type keeps the
                // foreground set in XAML. Deprecated and Retired use the same colour.
                case MeltaLor.GlobalEnumerations.NGPluginTypes.Certified:
                    tbkHeader.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF7FBF29"));
                    break;
                case MeltaLor.GlobalEnumerations.NGPluginTypes.Deprecated:
                    tbkHeader.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF973535"));
                    break;
                case MeltaLor.GlobalEnumerations.NGPluginTypes.Retired:
                    tbkHeader.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF973535"));
                    break;
            }

            // Any exception from building the Uri or loading the image goes to the catch block.
            // That block also sets the firmware count in a different way.
            try
            {
                //Check for Custom Image
                BitmapImage tempImage = new BitmapImage();
                tempImage.BeginInit();
                // Picture must be an absolute URI string. A relative path or a null value throws
                // here and the default image is used instead.
                tempImage.UriSource = new System.Uri(this._CurrentPlugin.Picture);
                tempImage.EndInit();
                imgPicture.Source = tempImage;
                // Counts only the versions marked available. For example, three versions with one
                // unavailable show "2".
                tbkFirmwareCount.Text = this._CurrentPlugin.ScannerPlugInVersionList.Where(s => s.Value.IsAvailable).Count().ToString();
            }
            catch (Exception)
            {
                //No Custom Image Found so set Default Image
                string source = System.Windows.Forms.Application.StartupPath + @"\Images\Generics\GScannner.png";
                // The fallback image is loaded from the Images folder under the application's
                // startup path. This branch counts all versions, including unavailable ones, so
                // the three-version example above would show "3".
                BitmapImage tempImage = new BitmapImage();
                tempImage.BeginInit();
                tempImage.UriSource = new System.Uri(source);
                tempImage.EndInit();
                imgPicture.Source = tempImage;
                tbkFirmwareCount.Text = this._CurrentPlugin.ScannerPlugInVersionList.Count.ToString();
            }

            //Load/Build Firmware List
            if (this._CurrentPlugin.ScannerPlugInVersionList.Count > 0)
            {
                // The version list is built only when at least one version exists. Otherwise
                // stkVersionList keeps its XAML content.
                LoadVersionList();

            }

            //Load/Build ReleaseNotes List
            this.txtReleaseNotesContent.Text = this._CurrentPlugin.ReleaseNotes;

            //Load/Build ModelNotes List
            if (this._CurrentPlugin.Models != null && this._CurrentPlugin.Models.Count > 0)
            {
                // The model text is filled only when Models is non-null and non-empty.
                LoadModelList();
            }

        }

        /// <summary>
        /// Adds one PluginVersionItem per version, in dictionary order, and only the first is
        /// visible. For example, with [A available, B unavailable, C available], A shows, B stays
        /// visible because only available later items are collapsed, and C is collapsed. The
        /// expander button becomes visible, and because B sets the flag, the list is then forced
        /// open.
        /// </summary>
        private void LoadVersionList()
        {
            // Position in the loop. Index 0 is never collapsed.
            int count = 0;
            // Set once any version in a multi-version list is unavailable, and never cleared.
            bool BreakIfUnavilable = false;

            //Clear the Version List First
            this.stkVersionList.Children.Clear();

            //Add ALL Scan Firmware Versions
            foreach (ScannerPlugInVersion scVer in _CurrentPlugin.ScannerPlugInVersionList.Values)
            {
                // Each item receives the whole version list along with its own version.
                PluginVersionItem tempVersion = new PluginVersionItem(scVer, this._CurrentPlugin.ScannerPlugInVersionList);
                // Lets selections from every version item reach tempVersion_PluginSelected.
                tempVersion.PluginSelected += new PluginVersionItem.PluginSelectedDelegate(tempVersion_PluginSelected);

                // A single unavailable version replaces the whole card with the error button. The
                // item just created is never added, and the method returns before the expander
                // logic runs.
                if (_CurrentPlugin.ScannerPlugInVersionList.Count == 1 && scVer.IsAvailable == false)
                {
                    //Show Error Page if there is only 1 Version and its unavailable
                    this.ShowNoPluginErrorButton();
                    return;
                }

                // Checked for every unavailable item, but only the first one changes the flag.
                if (!BreakIfUnavilable && _CurrentPlugin.ScannerPlugInVersionList.Count > 1 && scVer.IsAvailable == false)
                {
                    //Plugins should be ordered by newest first, but if a plugin is explicitly marked as unavalible we should open us 
                    //all still not visible versions to show the error message.
                    //We find at least 1 unavialble plugin here, so the error message needs to be shown...
                    BreakIfUnavilable = true;
                }

                // Only available versions after the first are collapsed. Showing the expander here
                // means it stays hidden when every later version is unavailable or there is only
                // one version.
                if (count > 0 && scVer.IsAvailable)
                {
                    //Version is Available, but not the first in the list so we Condense it
                    tempVersion.Visibility = System.Windows.Visibility.Collapsed;
                    this.btnFirmwareExpander.Visibility = System.Windows.Visibility.Visible;
                }

                //Add Should Always Occur
                this.stkVersionList.Children.Add(tempVersion);
                tempVersion = null;

                // Counts every item added, so child index matches loop position. The expander
                // loops depend on this.
                count++;
            }

            //A Plugin Version is unavailable so we will force the Expander open so the user can see the description
            if (BreakIfUnavilable)
            {
                // The handler does not use sender or e, so nulls are passed. Because
                // _IsFirmwareListExanded is still false, this always takes the expand path: it
                // selects tab 0, shows the footer and makes every item visible.
                this.btnFirmwareExpander_Click(null, null);
            }
          

        }

        /// <summary>
        /// Replaces whatever bdOuter held with the error button, so later calls that touch
        /// stkVersionList or the tabs act on elements no longer shown.
        /// </summary>
        private void ShowNoPluginErrorButton()
        {
            NoPluginErrorButton tempNoPluginErrorButton = new NoPluginErrorButton(this._CurrentPlugin);
            this.bdOuter.Child = tempNoPluginErrorButton;
        }

        /// <summary>
        /// Invokes PluginSelected directly, so a subscriber must be attached before any version can
        /// be selected. Otherwise the call throws.
        /// </summary>
        private void tempVersion_PluginSelected(ScannerPlugInVersion SelectedItem)
        {
            //Raise The Event
            PluginSelected(SelectedItem);

        }

        private void LoadModelList()
        {
            // Appends to the existing text, each model followed by a line break, including the
            // last. Calling this twice would list every model twice.
            for (int x = 0; x < _CurrentPlugin.Models.Count; x++)
            {
                this.txtModelListContent.Text += _CurrentPlugin.Models[x] + System.Environment.NewLine;
            }
        }

        /// <summary>
        /// Toggles between showing only the first version and showing all of them. The button
        /// template is swapped to match the new state.
        /// </summary>
        private void btnFirmwareExpander_Click(object sender, RoutedEventArgs e)
        {
            // Switches to the Firmware tab first. If the index changes,
            // ucNGCustomTabControl_SelectionChanged restyles the tab headers.
            this.ucNGCustomTabControl.SelectedIndex = 0;
            
            if (this._IsFirmwareListExanded) 
            {
                //Collapse Firmware List
                this._IsFirmwareListExanded = false;

                //Hide the Footer (Save Button etc)
                this.spFooter.Visibility = Visibility.Collapsed;

                // Loops up to the dictionary's count while indexing stkVersionList.Children. This
                // relies on LoadVersionList having added exactly one child per version. Index 0 is
                // skipped, so the first version stays visible.
                for (int x = 1; x < this._CurrentPlugin.ScannerPlugInVersionList.Count; x++)
                {
                    this.stkVersionList.Children[x].Visibility = Visibility.Collapsed;
                }

                //Change Button Image to Expand
                this.btnFirmwareExpander.Template = this.FindResource("NGPluginFirmwareExpanderButtonExpand") as ControlTemplate;
                // Returns so the expand steps below do not undo the collapse.
                return;
            }

            //Expand it
            this._IsFirmwareListExanded = true;

            //Since Firmware is Displayed - Show the Footer
            this.spFooter.Visibility = Visibility.Visible;

            //Show all Firmware Versions
            for (int x = 1; x < this._CurrentPlugin.ScannerPlugInVersionList.Count; x++)
            {
                // Also shows unavailable versions that were never collapsed. Setting Visible on
                // them has no further effect.
                this.stkVersionList.Children[x].Visibility = Visibility.Visible;
            }

            //Change Button Image to Collapse
            this.btnFirmwareExpander.Template = this.FindResource("NGPluginFirmwareExpanderButtonCollapse") as ControlTemplate;
        }


        /// <summary>
        /// Copies to the clipboard rather than writing a file. Tab 1 copies the release notes and
        /// any other index copies the model list. ToggleVisualsOnSelect shows this button only on
        /// tabs 1 and 2.
        /// </summary>
        private void SaveToFile_Click(object sender, RoutedEventArgs e)
        {
            if (this.ucNGCustomTabControl.SelectedIndex == 1)
            {
                //Copy Release Notes
                Clipboard.SetText(this.txtReleaseNotesContent.Text);
            }
            else
            {
                //Copy Model List
                Clipboard.SetText(this.txtModelListContent.Text);
            }
        }

        /// <summary>
        /// Raised once for each version selected in any child PluginVersionItem, carrying that
        /// version.
        /// </summary>
        public event PluginSelectedDelegate PluginSelected;
        public delegate void PluginSelectedDelegate(MeltaLor.ScannerPlugInVersion SelectedItem);

        /// <summary>
        /// The setter only stores the value. It does not call BuildPluginItem, so the displayed
        /// content stays as it was.
        /// </summary>
        public MeltaLor.ScannerPlugIn CurrentPlugin
        {
            get { return _CurrentPlugin; }
            set { _CurrentPlugin = value; }
        }

        /// <summary>
        /// Opens a save dialog using the location, extension and filter read from the application
        /// settings. The default file name is filename followed by the extension. Any exception is
        /// swallowed, so the caller gets no sign of failure.
        /// </summary>
        private void SaveToFile(string filename, string content)
        {
            try
            {
                string path = string.Empty;
                MeltaLor.GlobalEnumerations.IOReturnCodes status = MeltaLor.GlobalEnumerations.IOReturnCodes.Cancel;

                //Start SaveFileDialog
                path = MeltaLor.NGCommonDialogs.SaveTexFile(DorriLia.ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/location"), filename + DorriLia.ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/extension"),
                     DorriLia.ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/extension"), DorriLia.ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/filter"));

                //File Path Found!
                if (path != null)
                {
                    // A null path from the dialog skips writing altogether. Any status other than
                    // Cancel goes to ShowFileIOError.
                    status = DorriLia.ApplicationManager.GetManager().SaveAsTextFile(path, content);
                    if (status != GlobalEnumerations.IOReturnCodes.Cancel) ShowFileIOError(status);
                }
            }
            catch (Exception)
            {
                //General Exceptions
            }
        }

        /// <summary>
        /// Maps five error codes to matching message-dialog types. Cancel and any unlisted code
        /// return before the dialog is shown.
        /// </summary>
        private void ShowFileIOError(MeltaLor.GlobalEnumerations.IOReturnCodes ErrorCode)
        {
            // Declare Dialog
            ZalvoFen.MessageDialog dlg = new ZalvoFen.MessageDialog();

            switch (ErrorCode)
            {
                case MeltaLor.GlobalEnumerations.IOReturnCodes.Error:
                    dlg.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.FileIO_SaveFileFailed, MeltaLor.GlobalEnumerations.IOCategory.Error);
                    break;
                case MeltaLor.GlobalEnumerations.IOReturnCodes.FileInUse:
                    dlg.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.FileIO_SaveFileInUse, MeltaLor.GlobalEnumerations.IOCategory.Error);
                    break;
                case MeltaLor.GlobalEnumerations.IOReturnCodes.NotFound:
                    dlg.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.FileIO_SaveFileLocationNotFound, MeltaLor.GlobalEnumerations.IOCategory.Error);
                    break;
                case MeltaLor.GlobalEnumerations.IOReturnCodes.NotReady:
                    dlg.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.FileIO_SaveFileNotReady, MeltaLor.GlobalEnumerations.IOCategory.Error);
                    break;
                case MeltaLor.GlobalEnumerations.IOReturnCodes.NotValid:
                    dlg.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.FileIO_SaveFileNotValid, MeltaLor.GlobalEnumerations.IOCategory.Error);
                    break;
                case MeltaLor.GlobalEnumerations.IOReturnCodes.Cancel:
                    return;
                default:
                    return;
            }

            // The owner is the main window object cast as Window. If it is not a Window, the owner
            // is null.
            dlg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            dlg.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Raised for every selection change, including the programmatic one made by
        /// btnFirmwareExpander_Click.
        /// </summary>
        private void ucNGCustomTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Toggle Visuals On Tabclick
            ToggleVisualsOnSelect();
        }

        /// <summary>
        /// Restyles the three tab headers by fixed child positions. The Firmware and Models headers
        /// keep their text at Children[0], while the Releases header keeps it at Children[1], with
        /// Children[0] and Children[2] as side parts. Tab 0 shows Children[2], tab 2 shows
        /// Children[0], and tab 1 hides both. A header laid out differently yields a null cast, and
        /// the exception is swallowed with no restyling.
        /// </summary>
        private void ToggleVisualsOnSelect()
        {
            try
            {
                //Toggle HeaderStyle between Selected and Deselected
                if (this.ucNGCustomTabControl.SelectedIndex == 0)
                {
                    //Firmware is Selected
                    (((this.ucNGCustomTabControl.Items[0] as TabItem).Header as StackPanel).Children[0] as TextBlock).Style = (Style)this.Resources["TabHeaderStyleSelected"];
                    (((this.ucNGCustomTabControl.Items[1] as TabItem).Header as StackPanel).Children[1] as TextBlock).Style = (Style)this.Resources["TabHeaderStyle"];
                    (((this.ucNGCustomTabControl.Items[2] as TabItem).Header as StackPanel).Children[0] as TextBlock).Style = (Style)this.Resources["TabHeaderStyle"];

                    (((this.ucNGCustomTabControl.Items[1] as TabItem).Header as StackPanel).Children[0]).Visibility = Visibility.Collapsed;
                    (((this.ucNGCustomTabControl.Items[1] as TabItem).Header as StackPanel).Children[2]).Visibility = Visibility.Visible;

                    // On the Firmware tab the footer is only ever shown here, never hidden. When
                    // the list is collapsed, it keeps whatever visibility it already had.
                    this.btnSaveToFile.Visibility = System.Windows.Visibility.Collapsed;

                    //Show The Footer If the FW is Expanded (User is not in the main firmware view)
                    if (this._IsFirmwareListExanded) this.spFooter.Visibility = System.Windows.Visibility.Visible;

                    //Set Button State to Selected
                    this.btnFirmwareExpander.Tag = "Selected";
                }

                // Separate if blocks rather than else-if. An index outside 0 to 2, such as -1,
                // matches none of them and leaves all visuals unchanged.
                if (this.ucNGCustomTabControl.SelectedIndex == 1)
                {
                    //Releases is Selected
                    (((this.ucNGCustomTabControl.Items[0] as TabItem).Header as StackPanel).Children[0] as TextBlock).Style = (Style)this.Resources["TabHeaderStyle"];
                    (((this.ucNGCustomTabControl.Items[1] as TabItem).Header as StackPanel).Children[1] as TextBlock).Style = (Style)this.Resources["TabHeaderStyleSelected"];
                    (((this.ucNGCustomTabControl.Items[2] as TabItem).Header as StackPanel).Children[0] as TextBlock).Style = (Style)this.Resources["TabHeaderStyle"];

                    (((this.ucNGCustomTabControl.Items[1] as TabItem).Header as StackPanel).Children[0]).Visibility = Visibility.Collapsed;
                    (((this.ucNGCustomTabControl.Items[1] as TabItem).Header as StackPanel).Children[2]).Visibility = Visibility.Collapsed;

                    // The Releases and Models tabs both show the copy button and hide the footer,
                    // whatever the expander state.
                    this.btnSaveToFile.Visibility = System.Windows.Visibility.Visible;
                    this.spFooter.Visibility = System.Windows.Visibility.Collapsed;

                    //Set Button State to Deselect
                    this.btnFirmwareExpander.Tag = Properties.NGConfigTabContentRes.Deselected;

                }

                if (this.ucNGCustomTabControl.SelectedIndex == 2)
                {
                    //Model List is Selected
                    (((this.ucNGCustomTabControl.Items[0] as TabItem).Header as StackPanel).Children[0] as TextBlock).Style = (Style)this.Resources["TabHeaderStyle"];
                    (((this.ucNGCustomTabControl.Items[1] as TabItem).Header as StackPanel).Children[1] as TextBlock).Style = (Style)this.Resources["TabHeaderStyle"];
                    (((this.ucNGCustomTabControl.Items[2] as TabItem).Header as StackPanel).Children[0] as TextBlock).Style = (Style)this.Resources["TabHeaderStyleSelected"];

                    (((this.ucNGCustomTabControl.Items[1] as TabItem).Header as StackPanel).Children[0]).Visibility = Visibility.Visible;
                    (((this.ucNGCustomTabControl.Items[1] as TabItem).Header as StackPanel).Children[2]).Visibility = Visibility.Collapsed;

                    this.btnSaveToFile.Visibility = System.Windows.Visibility.Visible;
                    this.spFooter.Visibility = System.Windows.Visibility.Collapsed;

                    //Set Button State to Deselect
                    this.btnFirmwareExpander.Tag = Properties.NGConfigTabContentRes.Deselected;
                }
            }
            catch (Exception)
            { 
                //General Exceptions
            }
        }
    }
}
