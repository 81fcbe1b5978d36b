/*
 * Builds and wires the pages of the main tab control: statistics, SMS package, migration,
 * configuration (untitled, from a file, cloned for migration, or loaded from an RSMScanner or
 * SPCIScanner) and staging flash drive package pages. Most builders pair a fresh GUID between the
 * NGCustomCloseTabPage and its content view, put the view into the grid from BuildDefaultGrid and
 * subscribe to the view's events. When a page is added, the builder creates a selection-menu
 * entry, runs AdjustTab through the dispatcher at SystemIdle and selects the page. Renames come
 * back through NewConfigTab_UpdateConfigurationName, which finds the page by GUID and updates the
 * TabMenuItemListView entry at the same index, so both lists must stay in step. Fields such as
 * isMigrationFlow, IsC4UFlow, DSLTabOPen and the last built names carry state from one builder or
 * event into a later call.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NGConfigTabContent;
using NGCustomControls;
using NGDiscoveredScannerListContent;
using NGHelp;
using NGMasterPresenation.Properties;
using NGSMSView;
using MeltaLor;
using DorriLia;
using NGVendor;
using ZalvoFen;
using PrireNex;
using NGScannerCommunication;
using DorleRia;
using NGStatisticsView;
using NGCheckForUpdates;
using System.Linq;
namespace NGMasterPresenation
{
    /// <summary>
    /// Interaction logic for MainTabController.xaml
    /// </summary>
    public partial class MainTabController 
    {
        #region New Statistics View 
        /// <summary>
        /// Opens a statistics page whose header starts as the StatisticsView resource text.
        /// _ConfigurationName is overwritten with that text, so a later
        /// SetFocusOnSelectedTab(false) looks for this name. Unlike the package builders, it leaves
        /// the previous last header as it is and does not touch the mouse cursor.
        /// </summary>
        private void BuildNewStatisticsTab(string tabheader)
        {
            // The same GUID goes to the page and the view so that GUID-based lookups reach this
            // page.
            Guid ngNewTagGUID = Guid.NewGuid();
            StatisticsViewScannerList ngStatisticsView = new StatisticsViewScannerList();

            _ConfigurationName = NGMasterPresentationRes.StatisticsView;
            // StatTabNameChanged goes to SC_StatTabNameChanged, which renames whichever close-tab
            // page is selected rather than looking up this GUID.
            ngStatisticsView.StatTabNameChanged += new StatisticsViewScannerList.UpdateStatTabHeaderDelegate(SC_StatTabNameChanged);
            NGCustomCloseTabPage NewTabItem = new NGCustomCloseTabPage(_ConfigurationName);

            NewTabItem.TabGUID = ngNewTagGUID;
            NewTabItem.Template = FindResource("TopRoundTab") as ControlTemplate;
            
            ngStatisticsView.TabGUID = ngNewTagGUID;
            ngStatisticsView.RefreshRecentFiles += new StatisticsViewScannerList.RefreshRecentFileDelegate(this.NewConfigTab_RefreshRecentFiles);
            // BuildDefaultGrid supplies the container and the view is added as its child; the null
            // check skips the add if Content is not a Grid, leaving an empty page.
            NewTabItem.Content = BuildDefaultGrid();
            var tabContentGrid = NewTabItem.Content as Grid;

            if (tabContentGrid != null) tabContentGrid.Children.Add(ngStatisticsView);

            ucNGCustomTabControl.Items.Add(NewTabItem);

            // The menu entry must end up at the same index as the page in ucNGCustomTabControl,
            // because the rename and close handlers index TabMenuItemListView by tab position.
            CreateSelectionMenu(_ConfigurationName);
           
            // Invoke at SystemIdle runs AdjustTab only after pending higher-priority dispatcher
            // work such as layout and rendering, and the call returns only after AdjustTab has
            // run.
            Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), NewTabItem);

            // Now set the focus on new tab
            ucNGCustomTabControl.SelectedIndex = ucNGCustomTabControl.Items.Count - 1;
            // The new page is last, so Count - 1 is its index both for selection and for
            // registering the help screen with the ConfigurationList state.
            NGHelpProvider.AddTabScreen(ucNGCustomTabControl.Items.Count - 1, HelpScreenState.ConfigurationList);
        }

        /// <summary>
        /// Renames every selected close-tab page, which is normally the one statistics page in
        /// front. A non-empty name becomes the Statistics resource text, a space and the name. An
        /// empty or null name uses StatisticsUntitled plus the counter and raises the counter. For
        /// example, with StatisticsTabCounter at 2, an empty name gives StatisticsUntitled followed
        /// by 2, and the next empty rename gives 3.
        /// </summary>
        private void SC_StatTabNameChanged(string name)
        {
            foreach (TabItem Config in ucNGCustomTabControl.Items)
            {
                if (Config is NGCustomCloseTabPage && Config.IsSelected)
                {
                    if (!string.IsNullOrEmpty(name))
                        NewConfigTab_UpdateConfigurationName((Config as NGCustomCloseTabPage).TabGUID, NGMasterPresentationRes.Statistics + " " + name);
                    else
                        NewConfigTab_UpdateConfigurationName((Config as NGCustomCloseTabPage).TabGUID, NGMasterPresentationRes.StatisticsUntitled + StatisticsTabCounter++);

                }
            }
        }
        #endregion

        #region Show SMS Add view
        /// <summary>
        /// Opens an SMS package page, either loaded from packagename or as a new untitled package.
        /// The wait cursor is set first and is set back to the arrow both on the early return and
        /// at the normal end.
        /// </summary>
        private void BuildNewSMSPackageTab(string packagename)
        {
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
            NGSMSView.SMSMasterView ngNewSMSView;
            Guid ngNewTagGUID = System.Guid.NewGuid();

            if (!string.IsNullOrEmpty(packagename))
            {
                // IsValidSMSPackage returns null to reject the package, and then no page is built.
                // On success, its result becomes the header name, while GetSMSPackage is still
                // given the original packagename argument.
                _PackageName = IsValidSMSPackage(packagename);
                if (_PackageName == null)
                {
                    System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }
                ngNewSMSView = new SMSMasterView(DorriLia.ApplicationManager.GetManager().GetSMSPackage(packagename, true));
                ucTabStart.RefreshRecentFiles();
                // A package just loaded from a file starts as saved.
                ngNewSMSView.IsSaved = true;
            }
            else
            {
                // With SMSTabCounter at 3, the name is the Untitled resource text followed by 3,
                // and the next new package gets 4.
                _PackageName = NGMasterPresentationRes.Untitled + SMSTabCounter++;
                ngNewSMSView = new SMSMasterView();
                ngNewSMSView.Sms_Package.Name = _PackageName;

                // GlobalData.IsSaved and the view's IsSaved are separate flags and get opposite
                // values for a new package.
                ngNewSMSView.Sms_Package.GlobalData.IsSaved = true;
                ngNewSMSView.IsSaved = false;
            }
            // Renames from the view go to NewConfigTab_UpdateConfigurationName, which matches on
            // the TabGUID set next.
            ngNewSMSView.SMSPackageNameChanged += new SMSMasterView.UpdateTabHeaderDelegate(NewConfigTab_UpdateConfigurationName);
            ngNewSMSView.TabGUID = ngNewTagGUID;

            // The page and, further down, its menu entry both get the Sms resource text as a
            // second argument.
            NGCustomCloseTabPage NewTabItem = new NGCustomCloseTabPage(_PackageName, NGMasterPresentationRes.Sms);
            NewTabItem.TabGUID = ngNewTagGUID;
            NewTabItem.Template = FindResource("TopRoundTab") as ControlTemplate;
            NewTabItem.Content = BuildDefaultGrid();
            var tabContentGrid = NewTabItem.Content as Grid;

            if (tabContentGrid != null) tabContentGrid.Children.Add(ngNewSMSView);

            ngNewSMSView.PackageFileName = _PackageName;
            ngNewSMSView.RefreshRecentFiles += new SMSMasterView.RefreshRecentFileDelegate(this.NewConfigTab_RefreshRecentFiles);
            // With more than one item there is a page after index 0 to restyle. The current last
            // page's header StackPanel gets its first child made visible and its TextBlock given
            // TabHeaderStyleDisabled. This has to run before Items.Add, or it would restyle the
            // new page instead.
            if (ucNGCustomTabControl.Items.Count > 1)
            {
                // The cast expects the last item to be an NGCustomCloseTabPage; the as on Header
                // yields null for other header types and skips the restyle.
                var lastTabHeader = ((ucNGCustomTabControl.Items[ucNGCustomTabControl.Items.Count - 1] as NGCustomCloseTabPage).Header as StackPanel);
                if (lastTabHeader != null)
                {
                    lastTabHeader.Children[0].Visibility = Visibility.Visible;
                    var lastTabHeaderText = lastTabHeader.Children[1] as TextBlock;
                    if (lastTabHeaderText != null) lastTabHeaderText.Style = FindResource("TabHeaderStyleDisabled") as Style;
                }
            }

            ucNGCustomTabControl.Items.Add(NewTabItem);

            CreateSelectionMenu(_PackageName, NGMasterPresentationRes.Sms);
            // BeginInvoke only queues AdjustTab at SystemIdle and returns, so the selection change
            // and AddRule_Click below happen before AdjustTab runs.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), NewTabItem);

            // Now set the focus on new tab
            ucNGCustomTabControl.SelectedIndex = ucNGCustomTabControl.Items.Count - 1;

            // A package with no rules, such as a new one, gets AddRule_Click called after its page
            // is selected.
            if (ngNewSMSView.Sms_Package.Rules.Count <= 0)
                ngNewSMSView.AddRule_Click();

            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }

        #endregion

        #region For Migration Tab
        /// <summary>
        /// Opens a migration page and sets isMigrationFlow, which the next
        /// BuildNewConfigTab(string) call consumes and clears; the migration view asks for that
        /// call through CreateNewConfig. The view is given the controller's current
        /// MigrationRSMScannerList and migrateScreenType.
        /// </summary>
        private void BuildNewMigrationTab(string migrationtabname)
        {
            MigrateTabView NewMigrateTab = new MigrateTabView();
            Guid ngNewTagGUID = Guid.NewGuid();
            isMigrationFlow = true;

            NewMigrateTab.TabGUID = ngNewTagGUID;
            NewMigrateTab.RSMScannerList = MigrationRSMScannerList;
            NewMigrateTab.CreateNewConfig += new NGConfigTabContent.MigrateTabView.CreateNewConfigDelegate(MigrateTabView_CreateNewConfig);
            // The close handler searches by content type, so it closes the first migration page it
            // finds, which is not always this one.
            NewMigrateTab.CloseMigrateTab += new MigrateTabView.CloseMigrateTabDelegate(MigrateTabView_CloseMigrateTab);
            // _MigrateTabName keeps the latest migration name, which SetFocusOnSelectedTab(true)
            // searches for.
            _MigrateTabName = NGMasterPresentationRes.Untitled + MigrateTabCounter++;
            NewMigrateTab.migrationTabName = _MigrateTabName;

            NewMigrateTab.CurrentView = migrateScreenType;

            NGCustomCloseTabPage NewTabItem = new NGCustomCloseTabPage(_MigrateTabName, NGMasterPresentationRes.Migrate);
            NewTabItem.TabGUID = ngNewTagGUID;
            NewTabItem.Template = FindResource("TopRoundTab") as ControlTemplate;

            NewTabItem.Content = BuildDefaultGrid();
            var tabContentGrid = NewTabItem.Content as Grid;

            if (tabContentGrid != null) tabContentGrid.Children.Add(NewMigrateTab);

            ucNGCustomTabControl.Items.Add(NewTabItem);

            CreateSelectionMenu(_MigrateTabName, NGMasterPresentationRes.Migrate);
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), NewTabItem);

            // Now set the focus on new tab
            ucNGCustomTabControl.SelectedIndex = ucNGCustomTabControl.Items.Count - 1;
            // This builder resets the cursor to the arrow but never sets the wait cursor itself.
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;

        }

        /// <summary>
        /// Finds the first page whose grid's first child has the full type name
        /// NGConfigTabContent.MigrateTabView and asks CloseMigrationTab, with the
        /// DownloadConfigurationClose dialog type, whether the page may close. On refusal the loop
        /// stops and nothing changes. Otherwise the page and the menu entry at the same index are
        /// removed, index 0 is selected and TabCount drops by one.
        /// </summary>
        private void MigrateTabView_CloseMigrateTab()
        {
            // listviewindex counts every item, including index 0, so it equals the page's position
            // in Items and serves as the TabMenuItemListView index.
            int listviewindex = 0;
            foreach (TabItem Config in ucNGCustomTabControl.Items)
            {
                // The check relies on each builder adding its view as the first child of the
                // default grid, and it applies the Grid cast to every close-tab page before
                // reading the type name.
                if (Config is NGCustomControls.NGCustomCloseTabPage && (((Config as NGCustomControls.NGCustomCloseTabPage).Content as Grid).Children[0]).GetType().ToString()
                                .Equals("NGConfigTabContent.MigrateTabView"))
                {

                    if (!CloseMigrationTab(((Config as NGCustomControls.NGCustomCloseTabPage).Content as Grid).Children[0] as NGConfigTabContent.MigrateTabView,
                        MeltaLor.GlobalEnumerations.MessageDialogType.DownloadConfigurationClose, true))
                        break;
                    else
                    {
                        // Breaking right after Remove is also required because the foreach
                        // enumerator over Items cannot go on once the collection has changed.
                        ucNGCustomTabControl.Items.Remove(Config);
                        ucNGCustomTabControl.SelectedIndex = 0;
                        TabMenuItemListView.Items.RemoveAt(listviewindex);
                        TabCount--;
                        break;
                    }
                }
                listviewindex++;
            }

        }
        /// <summary>
        /// Lets the migration view open a configuration page; while isMigrationFlow is still set,
        /// BuildNewConfigTab(string) calls MigrationConfigNameUpdate on it.
        /// </summary>
        void MigrateTabView_CreateNewConfig(string fileName)
        {
            BuildNewConfigTab(fileName);
        }

        /// <summary>
        /// Builds an untitled configuration page with TabConfig(true) and keeps it in
        /// newConfigTabItem, so closeCloneMigrateTab acts on the most recently built clone page.
        /// The name draws on ConfigTabCounter, the same sequence BuildNewConfigTab(string) uses.
        /// </summary>
        private void BuildCloneMigrateTab(string filename)
        {

            Guid ngNewTagGUID = System.Guid.NewGuid();
            TabConfig NewConfigTabView = new TabConfig(true);
            _ConfigurationName = NGMasterPresentationRes.Untitled + ConfigTabCounter++;
            NewConfigTabView.IsSaved = false;

            newConfigTabItem = new NGCustomCloseTabPage(_ConfigurationName);
            newConfigTabItem.TabGUID = ngNewTagGUID;
            newConfigTabItem.Template = FindResource("TopRoundTab") as ControlTemplate;

            NewConfigTabView.TabGUID = ngNewTagGUID;
            NewConfigTabView.ConfigFileName = _ConfigurationName;
            // CloseCloneMigrateTab lets the view close its own page and move focus through
            // closeCloneMigrateTab.
            NewConfigTabView.CloseCloneMigrateTab += new TabConfig.CloseCloseMigrateTabDelegate(closeCloneMigrateTab);
            NewConfigTabView.UpdateConfigurationName += new TabConfig.UpdateConfigurationNameDelegate(NewConfigTab_UpdateConfigurationName);
            NewConfigTabView.RefreshRecentFiles += new TabConfig.RefreshRecentFileDelegate(NewConfigTab_RefreshRecentFiles);

            newConfigTabItem.Content = BuildDefaultGrid();
            var tabContentGrid = newConfigTabItem.Content as Grid;

            if (tabContentGrid != null) tabContentGrid.Children.Add(NewConfigTabView);


            if (ucNGCustomTabControl.Items.Count > 1)
            {
                var lastTabHeader = ((ucNGCustomTabControl.Items[ucNGCustomTabControl.Items.Count - 1] as NGCustomCloseTabPage).Header as StackPanel);
                if (lastTabHeader != null)
                {
                    lastTabHeader.Children[0].Visibility = Visibility.Visible;
                    var lastTabHeaderText = lastTabHeader.Children[1] as TextBlock;
                    if (lastTabHeaderText != null) lastTabHeaderText.Style = FindResource("TabHeaderStyleDisabled") as Style;
                }
            }
            ucNGCustomTabControl.Items.Add(newConfigTabItem);

            CreateSelectionMenu(_ConfigurationName);
            // AdjustTab has run before this page is selected, because Invoke waits for it.
            Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), newConfigTabItem);
            // Now set the focus on new tab
            ucNGCustomTabControl.SelectedIndex = ucNGCustomTabControl.Items.Count - 1;
            NGHelpProvider.AddTabScreen(ucNGCustomTabControl.Items.Count - 1, HelpScreenState.ConfigurationList);
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Raises the close request on the stored clone page by its GUID and then moves the
        /// selection; value chooses whether the migration name or the configuration name is
        /// searched.
        /// </summary>
        private void closeCloneMigrateTab(bool value)
        {
            newConfigTabItem.CallTabCloseRequestedEvent(newConfigTabItem.TabGUID);
            SetFocusOnSelectedTab(value);
        }

        /// <summary>
        /// Selects a page by header text: the last migration name when IsMigrateConfig is true and
        /// the last configuration name otherwise, replaced by the DiscoveredScanners text when
        /// DSLTabOPen is set. The scan starts at index 1 and does not stop on a match, so with
        /// duplicate names the last page wins; with no match, the selection stays. DSLTabOPen is
        /// cleared on every call.
        /// </summary>
        public void SetFocusOnSelectedTab(bool IsMigrateConfig)
        {
            string tabDisplayValue = IsMigrateConfig ? _MigrateTabName : _ConfigurationName;
            if (DSLTabOPen)
                tabDisplayValue = NGMasterPresentationRes.DiscoveredScanners;
            for (int index = 1; index < ucNGCustomTabControl.Items.Count; index++)
            {
                // Items are compared by short type name, so a subclass of NGCustomCloseTabPage
                // would not match.
                if (ucNGCustomTabControl.Items[index].GetType().Name == "NGCustomCloseTabPage" &&
                    (ucNGCustomTabControl.Items[index] as NGCustomCloseTabPage).DisplayValue == tabDisplayValue)
                {
                    ucNGCustomTabControl.SelectedIndex = index;
                }
            }
            DSLTabOPen = false;
        }
        #endregion

        #region Build New Configuration Tab
        /// <summary>
        /// Opens a configuration page from configname, or an untitled one when configname is null
        /// or empty. Two one-shot flags from earlier calls shape the page, and both are cleared
        /// once used: IsC4UFlow picks the C4UConfigDetails screen, and isMigrationFlow triggers
        /// MigrationConfigNameUpdate.
        /// </summary>
        private void BuildNewConfigTab(string configname)
        {
            Guid ngNewTagGUID = System.Guid.NewGuid();
            TabConfig NewConfigTabView = new TabConfig();
            if (IsC4UFlow)
            {
                NewConfigTabView.CurrentView = TabConfig.ScreenType.C4UConfigDetails;
                IsC4UFlow = false;
            }
            MeltaLor.Scanner selectedMenuScanner = null;

            if (!string.IsNullOrEmpty(configname))
            {
                // IsValidConfiguration returns a scanner object or null; on null, TabCount is
                // lowered by one and no page is built.
                selectedMenuScanner = IsValidConfiguration(configname);
                if (selectedMenuScanner == null)
                {
                    this.TabCount = TabCount - 1;
                    return;
                }
                // The header name is the scanner's ConfigName, not configname. A null ConfigName
                // ends the call with no page and with TabCount unchanged.
                _ConfigurationName = selectedMenuScanner.ConfigName;
                if (_ConfigurationName == null) return;

                ucTabStart.RefreshRecentFiles();

                NewConfigTabView.IsSaved = true;
            }
            else
            {
                // Uses the same Untitled-plus-counter scheme as the SMS page, drawn from
                // ConfigTabCounter.
                _ConfigurationName = NGMasterPresentationRes.Untitled + ConfigTabCounter++;

                NewConfigTabView.IsSaved = false;
            }

            NGCustomCloseTabPage NewConfigTabItem = new NGCustomCloseTabPage(_ConfigurationName);
            NewConfigTabItem.TabGUID = ngNewTagGUID;
            NewConfigTabItem.Template = FindResource("TopRoundTab") as ControlTemplate;

            NewConfigTabView.TabGUID = ngNewTagGUID;
            NewConfigTabView.ConfigFileName = _ConfigurationName;
            NewConfigTabView.UpdateConfigurationName += new TabConfig.UpdateConfigurationNameDelegate(NewConfigTab_UpdateConfigurationName);
            NewConfigTabView.RefreshRecentFiles += new TabConfig.RefreshRecentFileDelegate(NewConfigTab_RefreshRecentFiles);

            NewConfigTabItem.Content = BuildDefaultGrid();
            var currGrid = NewConfigTabItem.Content as Grid;
            if (currGrid != null) currGrid.Children.Add(NewConfigTabView);


            // LoadDOM is called after the view sits in the page's grid, with the validated scanner
            // object when there is one and the raw name otherwise.
            if (selectedMenuScanner != null)
                NewConfigTabView.LoadDOM(selectedMenuScanner);
            else if (!string.IsNullOrEmpty(configname))
                NewConfigTabView.LoadDOM(configname);

            // Runs after LoadDOM, and only for the first configuration page built after a
            // migration page has set the flag.
            if (isMigrationFlow)
            {
                NewConfigTabView.MigrationConfigNameUpdate();
                isMigrationFlow = false;
            }
            if (ucNGCustomTabControl.Items.Count > 1)
            {
                var lastTabHeader = ((ucNGCustomTabControl.Items[ucNGCustomTabControl.Items.Count - 1] as NGCustomCloseTabPage).Header as StackPanel);
                if (lastTabHeader != null)
                {
                    lastTabHeader.Children[0].Visibility = Visibility.Visible;
                    var lastTabHeaderText = lastTabHeader.Children[1] as TextBlock;
                    if (lastTabHeaderText != null) lastTabHeaderText.Style = FindResource("TabHeaderStyleDisabled") as Style;
                }
            }
            ucNGCustomTabControl.Items.Add(NewConfigTabItem);

            CreateSelectionMenu(_ConfigurationName);
            Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), NewConfigTabItem);
            // Now set the focus on new tab
            ucNGCustomTabControl.SelectedIndex = ucNGCustomTabControl.Items.Count - 1;
            NGHelpProvider.AddTabScreen(ucNGCustomTabControl.Items.Count - 1, HelpScreenState.ConfigurationList);
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;

        }
        #endregion

        #region StagingScanner
        /// <summary>
        /// Staging flash drive counterpart of BuildNewSMSPackageTab. The package is validated with
        /// IsValidStagingPackage and loaded through GetSFDPackage with the original packagename, or
        /// created untitled from StagingTabCounter. It uses the same saved flags, header restyle
        /// and empty-rules handling, with the FlashDrive resource text as the second argument.
        /// </summary>
        private void BuildNewStagingFlashDrivePackageTab(string packagename)
        {
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
            DorleRia.SFDMasterView ngNewStagingView;
            Guid ngNewTagGUID = System.Guid.NewGuid();
            if (!string.IsNullOrEmpty(packagename))
            {
                _PackageName = IsValidStagingPackage(packagename);
                if (_PackageName == null)
                {
                    System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }
                ngNewStagingView = new SFDMasterView(DorriLia.ApplicationManager.GetManager().GetSFDPackage(packagename, true));
                ucTabStart.RefreshRecentFiles();

                ngNewStagingView.IsSaved = true;
            }
            else
            {
                // With StagingTabCounter at 1, the name is Untitled followed by 1 and the counter
                // becomes 2.
                _PackageName = NGMasterPresentationRes.Untitled + StagingTabCounter++;
                ngNewStagingView = new SFDMasterView();
                ngNewStagingView.Staging_Package.Name = _PackageName;

                ngNewStagingView.Staging_Package.GlobalData.IsSaved = true;
                ngNewStagingView.IsSaved = false;
            }
            ngNewStagingView.StagPackageNameChanged += new SFDMasterView.UpdateTabHeaderDelegate(NewConfigTab_UpdateConfigurationName);
            ngNewStagingView.TabGUID = ngNewTagGUID;

            NGCustomCloseTabPage NewTabItem = new NGCustomCloseTabPage(_PackageName, NGMasterPresentationRes.FlashDrive);
            NewTabItem.TabGUID = ngNewTagGUID;
            NewTabItem.Template = FindResource("TopRoundTab") as ControlTemplate;
            NewTabItem.Content = BuildDefaultGrid();
            var tabContentGrid = NewTabItem.Content as Grid;

            if (tabContentGrid != null) tabContentGrid.Children.Add(ngNewStagingView);

            ngNewStagingView.PackageFileName = _PackageName;
            ngNewStagingView.RefreshRecentFiles += new SFDMasterView.RefreshRecentFileDelegate(this.NewConfigTab_RefreshRecentFiles);
            if (ucNGCustomTabControl.Items.Count > 1)
            {
                var lastTabHeader = ((ucNGCustomTabControl.Items[ucNGCustomTabControl.Items.Count - 1] as NGCustomCloseTabPage).Header as StackPanel);
                if (lastTabHeader != null)
                {

                    lastTabHeader.Children[0].Visibility = Visibility.Visible;
                    var lastTabHeaderText = lastTabHeader.Children[1] as TextBlock;
                    if (lastTabHeaderText != null) lastTabHeaderText.Style = FindResource("TabHeaderStyleDisabled") as Style;
                }
            }
            ucNGCustomTabControl.Items.Add(NewTabItem);

            CreateSelectionMenu(_PackageName, NGMasterPresentationRes.FlashDrive);
            // Queued rather than awaited, so the selection and AddRule_Click below run before
            // AdjustTab.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), NewTabItem);
            // Now set the focus on new tab
            ucNGCustomTabControl.SelectedIndex = ucNGCustomTabControl.Items.Count - 1;

            if (ngNewStagingView.Staging_Package.Rules.Count <= 0)
                ngNewStagingView.AddRule_Click();

            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }
        /// <summary>
        /// Opens a configuration page from an RSMScanner object. The name is the trimmed
        /// ConfigName, or UntitledUsb when the scanner is null or the name trims to empty; for
        /// example, a ConfigName of "  Dock  " gives "Dock". Nothing is added unless LoadDOM
        /// returns true, yet the cursor is still reset to the arrow.
        /// </summary>
        private void BuildNewConfigTab(RSMScanner scanner)
        {
            Guid ngNewTagGUID = System.Guid.NewGuid();
            TabConfig NewConfigTabView = new TabConfig();
            if (scanner != null && scanner.ConfigName.Trim() != "")
                _ConfigurationName = scanner.ConfigName.Trim();
            else
                _ConfigurationName = NGMasterPresentationRes.UntitledUsb;
            NewConfigTabView.IsSaved = false;
            NewConfigTabView.IsLoadedFromScanner = true;
            NGCustomCloseTabPage NewConfigTabItem = new NGCustomCloseTabPage(_ConfigurationName);
            NewConfigTabItem.TabGUID = ngNewTagGUID;
            NewConfigTabItem.Template = FindResource("TopRoundTab") as ControlTemplate;

            NewConfigTabView.TabGUID = ngNewTagGUID;
            NewConfigTabView.ConfigFileName = _ConfigurationName;
            NewConfigTabView.UpdateConfigurationName += new TabConfig.UpdateConfigurationNameDelegate(NewConfigTab_UpdateConfigurationName);
            NewConfigTabView.RefreshRecentFiles += new TabConfig.RefreshRecentFileDelegate(NewConfigTab_RefreshRecentFiles);

            NewConfigTabItem.Content = BuildDefaultGrid();
            var tabContentGrid = NewConfigTabItem.Content as Grid;

            if (tabContentGrid != null) tabContentGrid.Children.Add(NewConfigTabView);

            if (scanner != null)
            {
                // After a successful load, the file name and the page's DisplayValue become the
                // trimmed ConfigName of the loaded DOMScannerObj, while CreateSelectionMenu below
                // still gets _ConfigurationName, the name chosen before loading.
                if (NewConfigTabView.LoadDOM(scanner))
                {
                    NewConfigTabView.ConfigFileName = NewConfigTabView.DOMScannerObj.ConfigName.Trim();
                    NewConfigTabItem.DisplayValue = NewConfigTabView.ConfigFileName;
                    if (ucNGCustomTabControl.Items.Count > 1)
                    {
                        var lastTabHeader = ((ucNGCustomTabControl.Items[ucNGCustomTabControl.Items.Count - 1] as NGCustomCloseTabPage).Header as StackPanel);
                        if (lastTabHeader != null)
                        {
                            lastTabHeader.Children[0].Visibility = Visibility.Visible;
                            var lastTabHeaderText = lastTabHeader.Children[1] as TextBlock;
                            if (lastTabHeaderText != null) lastTabHeaderText.Style = FindResource("TabHeaderStyleDisabled") as Style;
                        }
                    }
                    ucNGCustomTabControl.Items.Add(NewConfigTabItem);
                    // Here AdjustTab runs before the page is selected and before its menu entry is
                    // created, an order that differs from the file-based builders.
                    Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), NewConfigTabItem);
                    ucNGCustomTabControl.SelectedIndex = ucNGCustomTabControl.Items.Count - 1;
                    CreateSelectionMenu(_ConfigurationName);
                    NGHelpProvider.AddTabScreen(ucNGCustomTabControl.Items.Count - 1, HelpScreenState.ConfigurationList);
                }
            }
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Same steps as the RSMScanner overload but for an SPCIScanner, with UntitledRs232 as the
        /// fallback name; after loading, the header keeps the name taken from scanner.ConfigName.
        /// </summary>
        private void BuildNewConfigTab(SPCIScanner scanner)
        {
            Guid ngNewTagGUID = System.Guid.NewGuid();
            TabConfig NewConfigTabView = new TabConfig();
            if (scanner != null && scanner.ConfigName.Trim() != "")
                _ConfigurationName = scanner.ConfigName.Trim();
            else
                _ConfigurationName = NGMasterPresentationRes.UntitledRs232;
            NewConfigTabView.IsSaved = false;
            NewConfigTabView.IsLoadedFromScanner = true;
            NGCustomCloseTabPage NewConfigTabItem = new NGCustomCloseTabPage(_ConfigurationName);
            NewConfigTabItem.TabGUID = ngNewTagGUID;
            NewConfigTabItem.Template = FindResource("TopRoundTab") as ControlTemplate;

            NewConfigTabView.TabGUID = ngNewTagGUID;
            NewConfigTabView.ConfigFileName = _ConfigurationName;
            NewConfigTabView.UpdateConfigurationName += new TabConfig.UpdateConfigurationNameDelegate(NewConfigTab_UpdateConfigurationName);
            NewConfigTabView.RefreshRecentFiles += new TabConfig.RefreshRecentFileDelegate(NewConfigTab_RefreshRecentFiles);

            NewConfigTabItem.Content = BuildDefaultGrid();
            var tabContentGrid = NewConfigTabItem.Content as Grid;

            if (tabContentGrid != null) tabContentGrid.Children.Add(NewConfigTabView);

            if (scanner != null)
            {
                if (NewConfigTabView.LoadDOM(scanner))
                {
                    if (ucNGCustomTabControl.Items.Count > 1)
                    {
                        var lastTabHeader = ((ucNGCustomTabControl.Items[ucNGCustomTabControl.Items.Count - 1] as NGCustomCloseTabPage).Header as StackPanel);
                        if (lastTabHeader != null)
                        {
                            lastTabHeader.Children[0].Visibility = Visibility.Visible;
                            var lastTabHeaderText = lastTabHeader.Children[1] as TextBlock;
                            if (lastTabHeaderText != null) lastTabHeaderText.Style = FindResource("TabHeaderStyleDisabled") as Style;
                        }
                    }
                    ucNGCustomTabControl.Items.Add(NewConfigTabItem);

                    Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), NewConfigTabItem);
                    ucNGCustomTabControl.SelectedIndex = ucNGCustomTabControl.Items.Count - 1;
                    CreateSelectionMenu(_ConfigurationName);
                    NGHelpProvider.AddTabScreen(ucNGCustomTabControl.Items.Count - 1, HelpScreenState.ConfigurationList);
                }
            }
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        #endregion
        }
        /// <summary>
        /// Runs at SystemIdle after a page is added. With more than two items, it brings the child
        /// at index Count - 1 of _ScrollStackPanel into view and pages the panel right, which
        /// expects that panel's children to line up with the tab items. It also closes
        /// DialogShowingForStagingImport whenever that dialog is active.
        /// </summary>
        private void AdjustTab(NGCustomCloseTabPage Tab)
        {
            if (_ScrollStackPanel != null)
            {
                if (ucNGCustomTabControl.Items.Count > 2)
                {
                    (_ScrollStackPanel.Children[ucNGCustomTabControl.Items.Count - 1] as NGCustomCloseTabPage).BringIntoView();
                    _ScrollStackPanel.PageRight();
                }
            }
        
            
            if (DialogShowingForStagingImport.IsActive)
            {
                DialogShowingForStagingImport.Close();
            }
        }


        #region Events

        #region NewConfigTab Events

        /// <summary>
        /// Receives the rename events of TabConfig, SMSMasterView and SFDMasterView and the calls
        /// from SC_StatTabNameChanged. It looks up pages from index 1 by TabGUID and updates both
        /// the header and the TabMenuItemListView entry at the same index, so a rename keeps the
        /// page and menu in step. An unknown GUID changes nothing, and every item from index 1 is
        /// cast to NGCustomCloseTabPage.
        /// </summary>
        private void NewConfigTab_UpdateConfigurationName(System.Guid GUID, string name)
        {
            for (int ng_tabcounter = 1; ng_tabcounter < ucNGCustomTabControl.Items.Count; ng_tabcounter++)
            {
                if ((ucNGCustomTabControl.Items[ng_tabcounter] as NGCustomCloseTabPage).TabGUID == GUID)
                {
                    (ucNGCustomTabControl.Items[ng_tabcounter] as NGCustomCloseTabPage).UpdateHeaderText(name);
                    (TabMenuItemListView.Items[ng_tabcounter] as NGListViewItem).UpdateCaption(name);
                }
            }
        }
        /// <summary>
        /// Forwarded from each view's RefreshRecentFiles event so that ucTabStart refreshes its
        /// recent-file list.
        /// </summary>
        private void NewConfigTab_RefreshRecentFiles()
        {
            ucTabStart.RefreshRecentFiles();
        }

        #endregion

        #endregion

        #region Get RSM Scanner
        /// <summary>
        /// Picks which RSMScanner to hand to the single-argument GetRSMScanner. A scanner whose
        /// BluetoothState is not 1 is passed on as it is. Otherwise btScannerList is searched for
        /// entries whose ParentScannerID equals scanner.Id. No match shows the NoBTPairedScanner
        /// dialog and more than one shows MultipleBTPairedScannerExist, and both cases return. For
        /// example, scanner Id 7 with exactly one entry whose ParentScannerID is 7 passes that
        /// entry on, with scanner 7 as its SecondaryScanner.
        /// </summary>
        void GetRSMScanner(RSMScanner scanner, List<RSMScanner> btScannerList)
        {
            if (scanner.BluetoothState != 1)
            {
                GetRSMScanner(scanner);
                return;
            }
            List<RSMScanner> lstBTPairedScanners = new List<RSMScanner>();
            
            lstBTPairedScanners = btScannerList.FindAll(delegate(RSMScanner s)
            {
                return s.ParentScannerID == scanner.Id;
            });

            if (lstBTPairedScanners == null || lstBTPairedScanners.Count == 0)
            {
                MessageDialog NoBTPairedScannerMessageDialog = new MessageDialog();
                // The dialogs are modal and owned by the main window from ApplicationManager, so
                // ShowDialog blocks until the user closes them.
                NoBTPairedScannerMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.NoBTPairedScanner, null);
                NoBTPairedScannerMessageDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                NoBTPairedScannerMessageDialog.ShowDialog();
                return;
            }
            else if (lstBTPairedScanners.Count > 1)
            {
                MessageDialog MultipleBTPairedScannerExistMessage = new MessageDialog();
                MultipleBTPairedScannerExistMessage.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MultipleBTPairedScannerExist, null);
                MultipleBTPairedScannerExistMessage.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                MultipleBTPairedScannerExistMessage.ShowDialog();
                return;
            }
            else
            {
                lstBTPairedScanners[0].SecondaryScanner = scanner;
                GetRSMScanner(lstBTPairedScanners[0]);
            }
        }

        #endregion

    }
}
