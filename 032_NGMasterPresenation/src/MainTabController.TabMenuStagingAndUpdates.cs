/*
 * Builds and tracks the tabs of the main tab control and a drop-down list of tab entries, and
 * routes the staging-package and check-for-updates commands into that control. Each path that
 * opens a tab checks TabCount against a limit of 20 and raises it before the tab is built, often
 * by queueing the build on the dispatcher. Menu entries are expected to sit at the same index as
 * their tabs, which the rename and menu-click handlers rely on. Update commands forward to a
 * CheckForUpdatesBackgroundProcess in CheckForUpdatesDataBINDER, which SetC4UBinder or
 * StartCheckForUpdates must create first; until then most forwarding methods do nothing. Automatic
 * plugin downloads run on their own thread, which polls the update checker once per second.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using DorriLia;
using NGCustomControls;
using ZalvoFen;
using NGDiscoveredScannerListContent;
using NGConfigTabContent;
using NGCheckForUpdates;
using NGMasterPresenation.Properties;
using MeltaLor;
using NGStatisticsView;
using NGStartTabContent;

using NGVendor;
using System.Windows.Threading;
using NGHelp;

namespace NGMasterPresenation
{
    public partial class MainTabController : UserControl
    {
        // The other delegates of this class are declared in MainTabController.xaml.cs.
        public delegate void ThrowStatusMessageDelgate(string Message);

        /// <summary>
        /// These signatures fix the argument list a method receives when it is queued on the
        /// dispatcher; OnLoadTabDelegate and OnNewSMSPackageDelegate are used that way further
        /// down.
        /// </summary>
        private delegate void OnCreateDataViewDelegate(string filename);
        private delegate void OnGetRSMScannerDelegate(RSMScanner scanner);
        private delegate void OnLoadTabDelegate(NGCustomCloseTabPage tabPage);
        private delegate void OnNewCloneMigrateConfiguration(string filename);
        private delegate void OnNewConfigurationDelegate(string filename);
        private delegate void OnNewMigrationDelegate(string filename);
        private delegate void OnNewSMSPackageDelegate(string filename);
        private delegate void OnStatisticsOpenDelegate(string filename);
        private delegate void OnUnpairScannerAfterClone();

        /// <summary>
        /// Returns true as soon as any version of the plugin offers firmware download, either
        /// royalty-required or royalty-free. A plugin with an empty version list returns false.
        /// </summary>
        private bool SupportsFirmwareDownload(ScannerPlugIn plugin)
        {
            foreach (ScannerPlugInVersion item in plugin.ScannerPlugInVersionList.Values)
            {
                if (item.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.ROYALTY_REQUIRED
                    || item.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.ROYALTY_FREE)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only shows a message box with a fixed text; nothing is imported here.
        /// </summary>
        public void ImportPlugin()
        {
            MessageBox.Show("Import plugin");
        }

        /// <summary>
        /// Shows help for the screen NGHelpProvider holds as current, which
        /// ucNGCustomTabControl_SelectionChanged keeps updated through NGHelpProvider.CurrentTab.
        /// </summary>
        public void HelpStartTab()
        {
            NGHelpProvider.ShowCurrentScreenHelp();
        }
        /// <summary>
        /// Raises CloseApplicationCalled only when something has subscribed to it, so with no
        /// listener the call does nothing.
        /// </summary>
        public void QuitApplication()
        {
            if (CloseApplicationCalled != null)
            {
                CloseApplicationCalled();
            }
        }

        /// <summary>
        /// Adds a menu entry whose caption is the start tab's header text.
        /// </summary>
        private void AddStartToMenu()
        {
            CreateSelectionMenu(txtStart.Text);
        }
        /// <summary>
        /// Reuses an existing discovered-scanners tab if one is open, and otherwise creates one, as
        /// long as the limit of 20 tabs is not reached. In both cases FindAll mode then shows the
        /// modal refreshing dialog.
        /// </summary>
        private void ViewUSBScanners(string filename, GlobalEnumerations.FindScannerMode Mode)
        {
            // The search begins at index 1, so item 0 is never checked. A tab matches only when
            // its runtime type name is NGCustomCloseTabPage and its DisplayValue equals the
            // localized DiscoveredScanners text.
            for(int index = 1; index < ucNGCustomTabControl.Items.Count; index++)
            {
                if (ucNGCustomTabControl.Items[index].GetType().Name == "NGCustomCloseTabPage"
                    && (ucNGCustomTabControl.Items[index] as NGCustomCloseTabPage).DisplayValue
                       == NGMasterPresenation.Properties.NGMasterPresentationRes.DiscoveredScanners)
                {
                        ucNGCustomTabControl.SelectedIndex = index;
                    if (Mode == GlobalEnumerations.FindScannerMode.FindAll)
                    {
                        MessageDialog lcl_MsgBox = new MessageDialog();
                        lcl_MsgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.RefreshingDSLScanners, null);
                        lcl_MsgBox.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                        lcl_MsgBox.ShowDialog();
                    }
                    // Returning here keeps a second discovered-scanners tab from being created.
                    return;
                }
            }

            // The count is raised before the tab is built. With TabCount at 19 one more tab opens
            // and the count becomes 20; the next call shows the max-tab error instead.
            if (this.TabCount < 20)
            {
                this.TabCount++;

                Mouse.OverrideCursor = Cursors.Wait;
                // The same GUID goes on the tab page and on the DiscoveredScannerList inside it,
                // so code holding either one can find the other.
                Guid TabGuid = System.Guid.NewGuid();
                NGCustomCloseTabPage lcl_CustomTabItem = new NGCustomCloseTabPage(NGMasterPresenation.Properties.NGMasterPresentationRes.DiscoveredScanners);
                lcl_CustomTabItem.TabGUID = TabGuid;
                lcl_CustomTabItem.Template = this.FindResource("TopRoundTab") as ControlTemplate;
                
                DiscoveredScannerList lcl_NGDiscoverScannerWpfClass = new DiscoveredScannerList();
                lcl_NGDiscoverScannerWpfClass.TabGUID = TabGuid;

                // The content is a stretching grid from BuildDefaultGrid. The scanner list is
                // added as its only child, which is what lookups like Children[0] elsewhere
                // assume.
                lcl_CustomTabItem.Content = BuildDefaultGrid();
                Grid lcl_grid = lcl_CustomTabItem.Content as Grid;
                if (lcl_grid != null)
                {
                    lcl_grid.Children.Add(lcl_NGDiscoverScannerWpfClass);
                }
                
                this.ucNGCustomTabControl.Items.Add(lcl_CustomTabItem);
                // The help screen is registered under the new tab's index, Count - 1, which is the
                // same index SelectionChanged later passes to NGHelpProvider.CurrentTab.
                NGHelpProvider.AddTabScreen(this.ucNGCustomTabControl.Items.Count - 1, HelpScreenState.FoundUSBScanners);
                DorriLia.ApplicationManager.GetManager().IsDSLTabOpen = true;
                // Invoke blocks until AdjustTab has run at SystemIdle priority, so the tab is
                // adjusted before it is selected and its menu entry is added.
                Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), lcl_CustomTabItem);
                this.ucNGCustomTabControl.SelectedIndex = this.ucNGCustomTabControl.Items.Count - 1;
                // The menu entry is appended right after the tab so both sit at the same index.
                this.CreateSelectionMenu(NGMasterPresenation.Properties.NGMasterPresentationRes.DiscoveredScanners);
                
                if (Mode == GlobalEnumerations.FindScannerMode.FindAll)
                {
                    MessageDialog lcl_MsgBox = new MessageDialog();
                    lcl_MsgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.RefreshingDSLScanners, null);
                    lcl_MsgBox.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                    lcl_MsgBox.ShowDialog();
                }
            }
            else
            {
                ShowMaxTabError();
            }
        }

        /// <summary>
        /// Looks for the tab whose TabConfig has the given GUID and renames both its header and the
        /// menu entry at the same index. Only the first match is renamed.
        /// </summary>
        private void NewConfigTab_UpdateConfigName(string GUID, string name)
        {
            for (int i = 0; i < this.ucNGCustomTabControl.Items.Count; i++)
            {
                try
                {
                    // Any item whose content is not a grid holding a TabConfig at child 0 makes
                    // this lookup throw. The catch writes the exception to the console and the
                    // loop moves on to the next tab.
                    NGConfigTabContent.TabConfig TabConfig = ((this.ucNGCustomTabControl.Items[i] as NGCustomCloseTabPage).Content as Grid).Children[0] as TabConfig;
                    if (TabConfig.TabGUID.ToString() == GUID)
                    {
                        (this.ucNGCustomTabControl.Items[i] as NGCustomCloseTabPage).UpdateHeaderText(name);
                        (TabMenuItemListView.Items[i] as NGListViewItem).UpdateCaption(name);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
                    
        }

        #region properties
        /// <summary>
        /// Counts open tabs for the limit of 20 that the opening paths check. It is backed by
        /// _TotalTabCount and is raised by the callers in this file before they build a tab.
        /// </summary>
        public int TabCount
        {
            get { return _TotalTabCount; }
            set { _TotalTabCount = value; }
        }
        #endregion
        /// <summary>
        /// NaN width and height leave the grid auto-sized, and stretch alignment makes it fill the
        /// whole tab content area.
        /// </summary>
        private Grid BuildDefaultGrid()
        {
            Grid lcl_grid = new Grid();
            lcl_grid.Width = double.NaN;
            lcl_grid.Height = double.NaN;
            lcl_grid.HorizontalAlignment = HorizontalAlignment.Stretch;
            lcl_grid.VerticalAlignment = VerticalAlignment.Stretch;
            return lcl_grid;
        }
        

        #region Private Methods
        /// <summary>
        /// Looks up named parts in the applied templates of the tab control and its scroll viewer,
        /// then hooks the menu button's visibility to the scroll buttons. If the templates are not
        /// applied yet or a part has another type, the exception is swallowed and the fields keep
        /// whatever they held before.
        /// </summary>
        private void SetVisibilityBinderForMenu()
        {
            try
            {
                _ScrollViewer = (ScrollViewer)this.ucNGCustomTabControl.Template.FindName("ScrollPanel", this.ucNGCustomTabControl);
                _ScrollStackPanel = (StackPanel)this.ucNGCustomTabControl.Template.FindName("ItemsPanel", this.ucNGCustomTabControl);

                if (_ScrollViewer != null)
                {
                    MenuButton = (Button)_ScrollViewer.Template.FindName("btnMenu", _ScrollViewer);
                    MoveLeft = (RepeatButton)_ScrollViewer.Template.FindName("rbtnLeft", _ScrollViewer);
                    MoveRight = (RepeatButton)_ScrollViewer.Template.FindName("rbtnRight", _ScrollViewer);

                    if (MenuButton != null)
                    {
                        // Each call adds another handler. The handler only sets IsEnabled, so
                        // running it more than once gives the same result.
                        MenuButton.IsVisibleChanged += new DependencyPropertyChangedEventHandler(MenuButton_IsVisibleChanged);
                    }
                } // DO NOTHING IF PART ISNT HERE      
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends a menu entry styled with the TaMenuItemList resource; its position in the list
        /// is its tab index.
        /// </summary>
        private void CreateSelectionMenu(string caption)
        {
            NGListViewItem lcl_item = new NGListViewItem(caption);
            lcl_item.Style = FindResource("TaMenuItemList") as Style;
            TabMenuItemListView.Items.Add(lcl_item);
        }

        /// <summary>
        /// Same as the overload above, but the entry keeps the prefix in front of its caption,
        /// including after renames.
        /// </summary>
        private void CreateSelectionMenu(string caption, string prefix)
        {
            NGListViewItem lcl_item = new NGListViewItem(caption, prefix);
            lcl_item.Style = FindResource("TaMenuItemList") as Style;
            TabMenuItemListView.Items.Add(lcl_item);
        }

        /// Enables the scroll buttons while the menu button is visible
        /// and disables them while it is not.
        private void MenuButton_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MenuButton != null)
            {
                if (MenuButton.Visibility == Visibility.Visible)
                {
                    MoveLeft.IsEnabled = true;
                    MoveRight.IsEnabled = true;
                }
                else
                {
                    MoveLeft.IsEnabled = false;
                    MoveRight.IsEnabled = false;
                }
            } // DO NOTHING IF NUL
        }

        /// <summary>
        /// Collapses the expander as soon as the pointer leaves it, so the drop-down closes without
        /// a click.
        /// </summary>
        private void Expander_MouseLeave(object sender, MouseEventArgs e)
        {
            Expander expander = sender as Expander;
            if (expander != null)
            {
                expander.IsExpanded = false;
            }
        }

        /// <summary>
        /// The row clicked in the drop-down list is used directly as a tab index, so list row N
        /// selects tab N. After that the tab is scrolled into view.
        /// </summary>
        private void TabDropMenuExpander_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ListView lstMenu = sender as ListView;
            TabDropMenuExpander.IsExpanded = false;

            if (lstMenu != null)
            {
                if (lstMenu.SelectedIndex >= 0)
                {
                    this.ucNGCustomTabControl.SelectedIndex = lstMenu.SelectedIndex;
                    (this.ucNGCustomTabControl.Items[lstMenu.SelectedIndex] as TabItem).BringIntoView();
                    if (_ScrollStackPanel != null)
                    {
                        // Paging right twice after BringIntoView moves the items panel two pages
                        // further on the right.
                        _ScrollStackPanel.PageRight();
                        _ScrollStackPanel.PageRight();
                    }
                }
                // Clearing the selection lets the same entry be clicked again next time and still
                // produce a fresh SelectedIndex.
                lstMenu.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Restyles tab headers when the selection moves. The old tab and the tab after it get
        /// their first header child shown, and the old tab's text gets the disabled style. The new
        /// tab and the tab after it get their first header child hidden, and the new tab's text
        /// gets the active style. Nothing is restyled unless the control has at least two items.
        /// </summary>
        private void ucNGCustomTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int SelectedIndex = this.ucNGCustomTabControl.SelectedIndex;

            NGHelpProvider.CurrentTab = SelectedIndex;

            StackPanel lcl_panelDeselected = null;
            StackPanel lcl_panelSelected = null; ;
            StackPanel lcl_panelTheDown = null; 
            StackPanel lcl_panelTheUp = null; 

            if (this.ucNGCustomTabControl.Items.Count >= 2 && SelectedIndex < this.ucNGCustomTabControl.Items.Count)
            {
                // Index 0 is left out of restyling both here and at SelectedIndex > 0, so item 0's
                // header is never changed by this handler.
                if(LastSelectedItem > 0
                    && SelectedIndex >= 0 
                    && LastSelectedItem < this.ucNGCustomTabControl.Items.Count)
                {
                    lcl_panelDeselected = (this.ucNGCustomTabControl.Items[LastSelectedItem] as NGCustomCloseTabPage).Header as StackPanel;

                    if (lcl_panelDeselected != null)
                    {
                        lcl_panelDeselected.Children[0].Visibility = Visibility.Visible;
                        (lcl_panelDeselected.Children[1] as TextBlock).Style = FindResource("TabHeaderStyleDisabled") as Style;
                    }
                }
                if (LastSelectedItem >= 0
                    && LastSelectedItem < this.ucNGCustomTabControl.Items.Count - 1)
                {
                    lcl_panelTheDown = (this.ucNGCustomTabControl.Items[LastSelectedItem + 1] as NGCustomCloseTabPage).Header as StackPanel;
                    if (lcl_panelTheDown != null)
                    {
                        lcl_panelTheDown.Children[0].Visibility = Visibility.Visible;
                    }
                }

                // The restore steps run before the hide steps, so a tab that is both a restored
                // neighbour and a new neighbour ends hidden. Example moving from tab 3 to tab 2:
                // tab 3 is first shown as deselected, then hidden as the tab after 2.
                if (SelectedIndex > 0)
                {
                    lcl_panelSelected = (this.ucNGCustomTabControl.Items[SelectedIndex] as NGCustomCloseTabPage).Header as StackPanel;
                    if (lcl_panelSelected != null)
                    {
                        lcl_panelSelected.Children[0].Visibility = Visibility.Hidden;
                        (lcl_panelSelected.Children[1] as TextBlock).Style = FindResource("TabHeaderStyle") as Style;
                    }
                }
                if (SelectedIndex >= 0
                    && SelectedIndex < this.ucNGCustomTabControl.Items.Count - 1)
                {
                    lcl_panelTheUp = (this.ucNGCustomTabControl.Items[SelectedIndex + 1] as NGCustomCloseTabPage).Header as StackPanel;
                    if (lcl_panelTheUp != null)
                    {
                        lcl_panelTheUp.Children[0].Visibility = Visibility.Hidden;
                    }
                }
                
            }

            // This is stored even when it is -1 (no selection), so the next change skips the
            // deselect step for it.
            LastSelectedItem = SelectedIndex;
        }
        #endregion
               
        /// <summary>
        /// Reserves a tab slot now and queues the build at Background priority with a null
        /// filename, so the package tab is built after the current input is handled.
        /// </summary>
        public void CreateNewStagingFlashDrivePackage()
        {
            if (this.TabCount < 20)
            {
                this.TabCount++;

                Dispatcher.BeginInvoke(DispatcherPriority.Background, new OnNewSMSPackageDelegate(BuildNewStagingFlashDrivePackageTab), null);
            }
            else
            {
                ShowMaxTabError();
            }
            
        }

        public void OpenStagingFlashDrivePackage()
        {
            string[] lcl_filenames = null;

            // The initial folder and the file filter come from two setting paths under the
            // staging-package settings.
            lcl_filenames = NGCommonDialogs.OpenStagingPackage(DorriLia.ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/stagingpackage/location"),
                                                                               DorriLia.ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/stagingpackage/filter"),
                                                                               true);
            // A null result ends the call without opening any tab.
            if (lcl_filenames == null)
            {
                return;
            }
            
            if (lcl_filenames.Length > 0)
            {
                // Each chosen file reserves a slot and queues its own tab build at SystemIdle
                // priority. At the first file past the limit of 20, a single error is shown and
                // the remaining files are dropped.
                for (int i = 0; i < lcl_filenames.Length; i++)
                {
                    if (this.TabCount < 20)
                    {
                        this.TabCount++;
                        Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewStagingFlashDrivePackageTab), lcl_filenames[i]);
                        SetVisibilityBinderForMenu();
                    }
                    else
                    {
                        ShowMaxTabError();
                        break;
                    }
                }
            }
        }
        public void ImportStagingFlashDrivePackage()
        {
            OpenFolderforStagingFiles();
        }
        /// <summary>
        /// Lets the user pick a staging folder on a USB drive and, if scanner configurations are
        /// found there, opens a dialog to choose one. Dialogs reached from here can call this
        /// method again, so the user can keep picking until they open a configuration or cancel.
        /// </summary>
        private void OpenFolderforStagingFiles()
        {
            string lcl_selectedpath = null;
            // Any import dialog from an earlier pass is closed before a new folder is chosen,
            // because the Back handler calls this method while that dialog may still be up.
            if (DialogShowingForStagingImport.IsActive)
            {
                DialogShowingForStagingImport.Close();
            }

            string[] logicalDisks = NGCommonDialogs.getLogicalUsbDisks();

            if (logicalDisks != null)
            {
                // With exactly one USB disk, that disk is passed in and a different prompt is
                // shown; with zero or several disks, no path is given. If the disk list is null,
                // no dialog opens and the method ends.
                if (logicalDisks.Length == 1)
                {
                    lcl_selectedpath = NGCommonDialogs.ImportConfig(GlobalEnumerations.StagingStorageType.USB, logicalDisks[0], true,
                            NGMasterPresenation.Properties.NGMasterPresentationRes.SelectTheStagingF_Message,
                        DorriLia.ApplicationManager.GetManager().MainWindowObject as Window);

                }
                else
                {
                    lcl_selectedpath = NGCommonDialogs.ImportConfig(GlobalEnumerations.StagingStorageType.USB, null, true,
                        NGMasterPresenation.Properties.NGMasterPresentationRes.SelectAFolderCont_Message,
                        DorriLia.ApplicationManager.GetManager().MainWindowObject as Window);

                }

            }

            if (lcl_selectedpath != null)
            {
                // The folder counts as a staging package only when GetSFDScannerTreeFromPath finds
                // at least one scanner entry in it.
                if (DorriLia.ApplicationManager.GetManager().GetSFDScannerTreeFromPath(lcl_selectedpath).Count > 0)
                {
                    
                    DialogShowingForStagingImport = new ConfigPopupDialog();
                    DialogShowingForStagingImport.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.FindFromFlashDrive, lcl_selectedpath);
                    DialogShowingForStagingImport.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                    // A new dialog is created on each pass, so these handlers are attached to that
                    // new dialog only. Open builds a configuration tab, and Back comes back here
                    // to choose another folder.
                    DialogShowingForStagingImport.OpenSelectedFlashDr += DialogShowingForStagingImport_OpenSelectedFlashDr;
                    DialogShowingForStagingImport.BackSelectedFlashDr += DialogShowingForStagingImport_BackSelectedFlashDr;
                    DialogShowingForStagingImport.ShowDialog();
                    
                }
                else
                {
                    MessageDialog lcl_FileOpenDialog = new MessageDialog();
                    lcl_FileOpenDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.NoSFDConfigFile, null);
                    lcl_FileOpenDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                    lcl_FileOpenDialog.ShowDialog();
                    // When the user answers the no-config message with the TBD action, the folder
                    // choice starts over.
                    if (lcl_FileOpenDialog.ActionType == GlobalEnumerations.MessageActionType.TBD)
                    {
                        OpenFolderforStagingFiles();
                    }
                }
                
            }

        }

        /// <summary>
        /// Runs when a scanner is picked in the import dialog. It reserves a slot and builds a
        /// configuration tab from the chosen path. Invoke waits for the build, so
        /// SetVisibilityBinderForMenu runs after the tab exists.
        /// </summary>
        private void DialogShowingForStagingImport_OpenSelectedFlashDr(string SelectedScannerPath)
        {
            if (this.TabCount < 20)
            {
                this.TabCount++;
                Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewConfigTab), SelectedScannerPath);
                SetVisibilityBinderForMenu();
            }
            else
            {
                // The limit error is also shown through the dispatcher.
                Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnShowMaxTabError(ShowMaxTabError));
            }
        }

        private void DialogShowingForStagingImport_BackSelectedFlashDr()
        {
            OpenFolderforStagingFiles();
        }
        /// <summary>
        /// Creates a new update binder and binds it to the start tab without starting a check. It
        /// also listens for exact-matching plugin requests from RSMControl so they can be
        /// downloaded automatically.
        /// </summary>
        public void SetC4UBinder(CheckForUpdatesInfo cInfo)
        {
            this.CheckForUpdatesDataBINDER = new CheckForUpdatesBackgroundProcess(cInfo);
            this.CheckForUpdatesDataBINDER.RestartUpdateCheck += new EventHandler(OnRestartUpdateCheck);
            this.ucTabStart.SetCheckForUpdatesBinding(this.CheckForUpdatesDataBINDER);
            DorriLia.ApplicationManager.GetManager().RSMControl.DownloadExactMatchingPlugin += RSMControl_DownloadExactMatchingPlugin;
        }

        /// <summary>
        /// The download polls for up to 170 seconds per scanner, so it runs on its own thread to
        /// keep the UI responsive.
        /// </summary>
        void RSMControl_DownloadExactMatchingPlugin(List<RSMScanner> scanners)
        {
            Thread lcl_automaticdownloadThread = new Thread(() => DownloadMatchingPluginInBackground(scanners));
            lcl_automaticdownloadThread.Start();
        }

        /// <summary>
        /// Checks each scanner not in Bluetooth state 1 for a plugin that matches its model and
        /// firmware. Whenever the checker reports an available update, the download is started.
        /// When it reports results, the scanner is refreshed. The background download status is
        /// raised for the whole run.
        /// </summary>
        private void DownloadMatchingPluginInBackground(List<RSMScanner> scanners)
        {
            try
            {
                ApplicationManager AM = DorriLia.ApplicationManager.GetManager();
                CheckForSpecificPlugin lcl_C4UProcessor = new CheckForSpecificPlugin();
                // MatchingPluginFound is set to 1 before any scanner is checked, and only a
                // scanner that reaches the Results state sets it back to 0.
                AM.RSMControl.MatchingPluginFound = 1;
                AM.RSMControl.SetBackgroundPluginDownloadStatus(true);
                foreach (RSMScanner scn in scanners)
                {
                    if (scn.BluetoothState != 1)
                    {
                        lcl_C4UProcessor.StartCheckForUpdate(scn.Model, scn.Firmware);

                        // The state is polled once a second. A scanner that reaches neither
                        // Results nor Error within 170 polls is left as it is, and the loop moves
                        // on to the next one.
                        for (int i = 0; i < 170; i++)
                        {
                            if (lcl_C4UProcessor.GetCurrentUpdateState() == GlobalEnumerations.CheckForUpdatesScreenState.Results) //No Updates Available
                            {
                                // The foreach variable cannot be passed by ref, so it is first
                                // copied into a local.
                                RSMScanner scanner = scn;
                                AM.RSMControl.MatchingPluginFound = 0;
                                AM.RSMControl.RefreshScannerAfterPluginDownload(ref scanner);
                                break;
                            }
                            else if (lcl_C4UProcessor.GetCurrentUpdateState() == GlobalEnumerations.CheckForUpdatesScreenState.NewUpdateAvailable) //updates available
                            {
                                // This branch runs again on every poll while the state stays
                                // NewUpdateAvailable.
                                lcl_C4UProcessor.StartDownloadPlugin();
                            }
                            else if (lcl_C4UProcessor.GetCurrentUpdateState() == GlobalEnumerations.CheckForUpdatesScreenState.Error)
                            {
                                break;
                            }
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                }
                // Any exception in the loop goes to the empty catch, so this line is reached only
                // when every scanner was handled without an exception.
                AM.RSMControl.SetBackgroundPluginDownloadStatus(false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike SetC4UBinder, this also listens for restart requests and starts the download
        /// right away. The binder is bound to the start tab before its events are hooked.
        /// </summary>
        public void StartCheckForUpdates(CheckForUpdatesInfo cInfo)
        {
            this.CheckForUpdatesDataBINDER = new CheckForUpdatesBackgroundProcess(cInfo);
            this.ucTabStart.SetCheckForUpdatesBinding(this.CheckForUpdatesDataBINDER);
            this.CheckForUpdatesDataBINDER.RestartUpdateCheck += new EventHandler(OnRestartUpdateCheck);
            this.CheckForUpdatesDataBINDER.ShowRestartDialog += new EventHandler(OnShowRestartDialog);
            this.CheckForUpdatesDataBINDER.StartDownload();
        }

        /// <summary>
        /// The C4U handlers below forward to the current binder and do nothing while none has been
        /// created.
        /// </summary>
        private void C4UContinue()
        {
            if (CheckForUpdatesDataBINDER != null)
            {
                CheckForUpdatesDataBINDER.ContinueUpdate();
            }
        }

        private void C4UNetRequirements()
        {
            MessageDialog lcl_NetRequirementMsgBox = new MessageDialog();
            lcl_NetRequirementMsgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.NetRequirements, null);
            lcl_NetRequirementMsgBox.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            lcl_NetRequirementMsgBox.ShowDialog();
        }

        /// <summary>
        /// Asks the application manager to prepare the restart, then raises CloseApplicationCalled
        /// to shut down.
        /// </summary>
        private void C4URestart()
        {
            DorriLia.ApplicationManager.GetManager().RestartForAppComponentUpgrade();
            CloseApplicationCalled();
        }

        private void C4URetry()
        {
            if (CheckForUpdatesDataBINDER != null)
            {
                CheckForUpdatesDataBINDER.RetryUpdate();
            }
        }

        private void C4UCheckForUpdates()
        {
            if (CheckForUpdatesDataBINDER != null)
            {
                CheckForUpdatesDataBINDER.BeginCheckForUpdates();
            }
        }

        /// <summary>
        /// IsC4UFlow is set first so it is already true while CreateNewConfiguration runs. The wait
        /// cursor set here stays until other code resets it.
        /// </summary>
        private void C4UReleaseNotes()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.IsC4UFlow = true;
            this.CreateNewConfiguration();
        }

        private void C4UShowSupportedModels()
        {
            // Any return code other than Success shows the failed-to-open message.
            if (!DorriLia.ApplicationManager.GetManager().ShowPluginList().Equals(GlobalEnumerations.IOReturnCodes.Success))
            {
                MessageBox.Show(NGMasterPresenation.Properties.NGMasterPresentationRes.FailedToOpenList_Message);
            }
        }

        private void C4UUpdateHistoryReport()
        {
            if (CheckForUpdatesDataBINDER != null)
            {
                // When ViewUpdateReport returns false, a modal dialog reports that there is no
                // update report.
                if (!this.CheckForUpdatesDataBINDER.ViewUpdateReport())
                {
                    MessageDialog lcl_C4UUpdateHistorMsgBox = new MessageDialog();
                    lcl_C4UUpdateHistorMsgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.NoUpdateReport, null);
                    lcl_C4UUpdateHistorMsgBox.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                    lcl_C4UUpdateHistorMsgBox.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sets the states based on Auto check errors encountered.
        /// </summary>
        /// <param name="errorstate">Error state to reflect.</param>
        public void C4USetErrorStates(GlobalEnumerations.AutoUpdateState errorstate)
        {
            if (CheckForUpdatesDataBINDER != null)
            {
                this.CheckForUpdatesDataBINDER.SetAutoUpdateCheckError(errorstate);
            }
        }

        /// <summary>
        /// Marks a pending update on the binder; the call is ignored if no binder exists yet.
        /// </summary>
        public void SetPendingUpdatesMessage()
        {
            if (CheckForUpdatesDataBINDER != null)
            {
                this.CheckForUpdatesDataBINDER.SetPendingUpdateAvailable();
            }
        }

        /// <summary>
        /// Marks automatic update checks as disabled on the binder; the call is ignored if no
        /// binder exists yet.
        /// </summary>
        public void AutoC4UDisabled()
        {
            if (CheckForUpdatesDataBINDER != null)
            {
                this.CheckForUpdatesDataBINDER.SetAutoC4UDisabled();
            }
        }

        /// <summary>
        /// Opens the preference view only when at least one preference is loaded; otherwise an
        /// application error message is shown.
        /// </summary>
        public void C4UOpenPreferences()
        {
            if (DorriLia.ApplicationManager.GetManager().Resources.Preferences.Count > 0)
            {
                ConfigPopupDialog lcl_Popup = new ConfigPopupDialog();
                lcl_Popup.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                lcl_Popup.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.ViewPreference, "");
                lcl_Popup.ShowDialog();
            }
            else
            {
                MessageBox.Show(NGMasterPresenation.Properties.NGMasterPresentationRes.ApplicationErrorP_Message);
            }
        }

        /// <summary>
        /// Tells us about restart, pass through event from C4U
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRestartUpdateCheck(object sender, EventArgs e)
        {
            this.RestartUpdateCheck();
        }

        /// <summary>
        /// Called from C4U when requesting a restart.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnShowRestartDialog(object sender, EventArgs e)
        {
            // Invoke runs the dialog on this control's dispatcher thread and blocks the thread
            // that raised the event until the user answers. Only a Yes answer restarts and closes
            // the application.
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
                    delegate()
                    {
                        // Show restart dialog
                        MessageDialog lcl_restartdialog = new MessageDialog();
                        lcl_restartdialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.EnterServiceMode, null);
                        lcl_restartdialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                        lcl_restartdialog.ShowDialog();

                        if (lcl_restartdialog.ActionType == GlobalEnumerations.MessageActionType.Yes)
                        {
                            DorriLia.ApplicationManager.GetManager().RestartForAppComponentUpgrade();
                            if (CloseApplicationCalled != null)
                            {
                                CloseApplicationCalled();
                            }
                        }

                        return;
                    }
                ));
        }
                
        /// <summary>
        /// Cancels the running check on the binder; the call is ignored if no binder exists yet.
        /// </summary>
        public void CancelC4U()
        {
            if (CheckForUpdatesDataBINDER != null)
            {
                CheckForUpdatesDataBINDER.CancelCheckForUpdates();
            }
        }

        /// <summary>
        /// A list row whose content is a single TextBlock. An item built with a prefix keeps that
        /// prefix in front of every caption it shows. Example: prefix "P" and a new caption "Name"
        /// display "PName".
        /// </summary>
        private class NGListViewItem : ListViewItem
        {
            private TextBlock mnuCaption;
            private bool _isPrefixed;
            private string _prefix;
            private string _caption;

            public NGListViewItem()
            {
                mnuCaption = new TextBlock();
                this.Content = mnuCaption;
            }

            public NGListViewItem(string caption)
                : this()
            {
                _caption = caption;
                UpdateCaption(_caption);
            }

            public NGListViewItem(string caption, string prefix)
                : this()
            {
                _prefix = prefix;
                _caption = caption;
                _isPrefixed = true;
                UpdateCaption(_caption);
            }

            /// <summary>
            /// Only the displayed text changes, and the prefix is added again each time. The stored
            /// _caption keeps its first value.
            /// </summary>
            public void UpdateCaption(string NewCaption)
            {
                if (_isPrefixed)
                {
                    mnuCaption.Text = _prefix + NewCaption;
                }
                else
                {
                    mnuCaption.Text = NewCaption;
                }
            }
        }
    }
}
