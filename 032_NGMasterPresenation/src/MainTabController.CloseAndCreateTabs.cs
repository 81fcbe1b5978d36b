/*
 * Closes tabs in the custom tab control and opens new tabs of several kinds. When a tab is closed,
 * the handler finds the tab by its GUID and checks the type name of the first child in the tab's
 * Grid. It then runs a save, abort or release step for that kind of view before removing the tab.
 * A removal takes out the tab, its menu list entry and its help screen at one shared index, and
 * decrements TabCount. The open methods share a cap of 20 on TabCount, and each reserves a slot by
 * incrementing it before a builder delegate is dispatched. The statistics-from-file path chains a
 * storage-type popup, a file or flash-drive folder pick, and a list popup whose events call back
 * into this class.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;
using DorriLia;
using MeltaLor;
using ZalvoFen;
using NGConfigTabContent;
using PrireNex;
using NGStatisticsView;
using NGSMSView;
using DorleRia;
using NGMasterPresenation.Properties;
using NGCustomControls;
using NGDiscoveredScannerListContent;
using NGScannerCommunication;
using NGHelp;
using System.Windows.Markup;
using NGVendor;

namespace NGMasterPresenation
{
    /// <summary>
    /// Interaction logic for MainTabController.xaml
    /// </summary>
    public partial class MainTabController : UserControl
    {
        #region Properties
        /// <summary>
        /// Used On Clicking 'X' Button on header.
        /// TabIndex can be used in event but, if 'X' is clicked on non-selected tab 
        /// TabIndex will return SelectedIndex
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabPage_CloseRequested(Object sender, RoutedEventArgs e)
        {          
            // new Guid throws FormatException unless the source's ToString text is in GUID format,
            // so the close request must come from an element whose string form is the GUID of its
            // tab page.
            Guid tabGuid = new Guid(e.OriginalSource.ToString());
            
            // index counts every TabItem visited, closable or not, so it equals the tab's position
            // in ucNGCustomTabControl.Items. The same number is then used for TabMenuItemListView
            // and NGHelpProvider, so those lists must keep the same order as the tab items. For
            // example, closing the third tab removes menu entry 2 and help screen 2.
            int index = 0;
            // Items is changed while this foreach runs, but each removal below is followed by a
            // break or a return, so the enumerator is never advanced after a removal.
            foreach (TabItem item in ucNGCustomTabControl.Items)
            {
                // Pages that are not NGCustomCloseTabPage are skipped, but the index still counts
                // them further down.
                if (item is NGCustomCloseTabPage)
                {
                    // Only the page whose GUID matches is handled, and the loop ends after it
                    // whether or not it was actually closed.
                    if ((item as NGCustomCloseTabPage).TabGUID.Equals(tabGuid))
                    {
                        // The view is chosen by comparing the full runtime type name of
                        // Children[0] in the page's Grid. A subclass of one of these views has a
                        // different name, so it falls to the final branch and is removed without
                        // any prompt.
                        if (((item as NGCustomCloseTabPage).Content as Grid).Children[0].GetType().ToString().Equals("NGConfigTabContent.TabConfig"))
                        {
                            //Udate before close
                            (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as TabConfig).SaveNameAndNotes();
                            (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as TabConfig).UpdateConfigurationTabHeader();
                            // The name, notes and header are updated before the prompt. These
                            // updates stay in place even if the user then cancels and the tab
                            // stays open. A false result from CloseConfigurationTab means cancel
                            // or a failed save.
                            if (!CloseConfigurationTab(((item as NGCustomCloseTabPage).Content as Grid).Children[0] as TabConfig, GlobalEnumerations.MessageDialogType.Configuration_SaveConfirmation))
                            {
                                // Breaking here leaves the tab, the menu list, TabCount and the
                                // help screens unchanged.
                                break;
                            }
                            (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as TabConfig).CheckDefaultforDLParsing();
                            // Removal order: the tab is taken out, the first tab is selected, and
                            // the menu entry and help screen at the same index are removed.
                            // TabCount is decremented so the open methods can use the freed slot
                            // under the cap of 20.
                            ucNGCustomTabControl.Items.Remove(item);
                            ucNGCustomTabControl.SelectedIndex = 0;
                            TabMenuItemListView.Items.RemoveAt(index);
                            TabCount--;
                            NGHelpProvider.RemoveTabScreen(index);
                        }
                        else if (((item as NGCustomCloseTabPage).Content as Grid).Children[0].GetType().ToString().Equals("NGDiscoveredScannerListContent.DiscoveredScannerList"))
                        {
                            // This starts false, so closing the abort dialog with any action but
                            // YES keeps the tab open through the check below.
                            Boolean isAllScannerAborted = false;
                            // A busy list must be aborted before it is closed, and the user is
                            // asked first.
                            if (ApplicationManager.GetManager().DSL.IsBusy())
                            {
                                MessageDialog msgDialog = new MessageDialog();
                                msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DSL_AbortDialog, null);
                                msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                msgDialog.ShowDialog();
                                if (msgDialog.ActionType == GlobalEnumerations.MessageActionType.YES)
                                {
                                    // The wait cursor covers AbortAll. The cursor is set back to
                                    // Arrow here only when AbortAll reports success.
                                    Mouse.OverrideCursor = Cursors.Wait;
                                    // AbortAll's result decides whether the close goes on. If it
                                    // is false, the loop breaks below.
                                    isAllScannerAborted = (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as DiscoveredScannerList).AbortAll(false);
                                    if (isAllScannerAborted)
                                    {
                                        Mouse.OverrideCursor = Cursors.Arrow;
                                    }
                                }
                            }
                            else
                            {
                                // When the list is idle there is nothing to abort, so the close
                                // goes ahead and only the list's handlers are removed.
                                isAllScannerAborted = true;
                                (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as DiscoveredScannerList).RemoveDSLHandlers();
                            }
                            // A refused or failed abort ends the handler with the tab still open.
                            if (!isAllScannerAborted)
                            {
                                break;
                            }
                            Mouse.OverrideCursor = Cursors.Arrow;

                            // CloseDSL runs before the tab is removed. IsDSLTabOpen is cleared
                            // only on this path, after the tab is gone.
                            ApplicationManager.GetManager().DSL.CloseDSL();
                            ucNGCustomTabControl.Items.Remove(item);
                            ucNGCustomTabControl.SelectedIndex = 0;
                            TabMenuItemListView.Items.RemoveAt(index);
             
                            TabCount--;
                            ApplicationManager.GetManager().IsDSLTabOpen = false;
                            NGHelpProvider.RemoveTabScreen(index);
                        }
                        else if (((item as NGCustomCloseTabPage).Content as Grid).Children[0].GetType().ToString().Equals("NGSMSView.SMSMasterView"))
                        {
                            // The save prompt appears only when the package's GlobalData.IsSaved
                            // is false. A saved package is removed at once in the else branch.
                            if (!(((item as NGCustomCloseTabPage).Content as Grid).Children[0] as SMSMasterView).Sms_Package.GlobalData.IsSaved)
                            {
                                // The dialog shows the package's DisplayFilename. YES saves first,
                                // NO discards, and any other action keeps the tab.
                                MessageDialog mDialog = new MessageDialog();
                                mDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SMSView_SMSPackageSaveOnClose, (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as SMSMasterView).Sms_Package.DisplayFilename);
                                mDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                                mDialog.ShowDialog();
                                if (mDialog.ActionType == GlobalEnumerations.MessageActionType.YES)
                                {
                                    // If SaveSMSPackage returns false, the tab stays open, so a
                                    // failed save never loses the package silently.
                                    if (!(((item as NGCustomCloseTabPage).Content as Grid).Children[0] as SMSMasterView).SaveSMSPackage())
                                    {
                                        break;
                                    }
                                    ucNGCustomTabControl.Items.Remove(item);
                                    ucNGCustomTabControl.SelectedIndex = 0;
                                    TabMenuItemListView.Items.RemoveAt(index);
                                    
                                    TabCount--;
                                    NGHelpProvider.RemoveTabScreen(index);
                                }
                                else if (mDialog.ActionType == GlobalEnumerations.MessageActionType.NO)
                                {
                                    // NO closes the tab without saving. The unsaved changes are
                                    // dropped together with the view.
                                    ucNGCustomTabControl.Items.Remove(item);
                                    ucNGCustomTabControl.SelectedIndex = 0;
                                    TabMenuItemListView.Items.RemoveAt(index);
                                    
                                    TabCount--;
                                    NGHelpProvider.RemoveTabScreen(index);
                                }
                                else
                                {
                                    // Any other dialog action, such as cancel, leaves the tab
                                    // open.
                                    break;
                                }
                            }
                            else
                            {
                                ucNGCustomTabControl.Items.Remove(item);
                                ucNGCustomTabControl.SelectedIndex = 0;
                                TabMenuItemListView.Items.RemoveAt(index);
                                
                                TabCount--;
                                NGHelpProvider.RemoveTabScreen(index);
                            }
                        }
                        else if (((item as NGCustomCloseTabPage).Content as Grid).Children[0].GetType().ToString().Equals("DorleRia.SFDMasterView"))
                        {
                            // Unsaved staging packages prompt with the package Name. There are
                            // four outcomes: SaveAndPush, SaveToPC, NO, or any other action, which
                            // cancels.
                            if (!(((item as NGCustomCloseTabPage).Content as Grid).Children[0] as SFDMasterView).Staging_Package.GlobalData.IsSaved)
                            {
                                MessageDialog mDialog = new MessageDialog();
                                mDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.StagingPackage_SaveConfirmation, (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as SFDMasterView).Staging_Package.Name);
                                mDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                                mDialog.ShowDialog();
                                // SaveAndPush writes the package to the flash drive. SaveToPC only
                                // stores it. Each path closes the tab only if its save returns
                                // true.
                                if (mDialog.ActionType == GlobalEnumerations.MessageActionType.SaveAndPush)
                                {
                                    // If the flash-drive save fails, the loop breaks before any
                                    // removal, so the tab and the counters stay as they were.
                                    if (!(((item as NGCustomCloseTabPage).Content as Grid).Children[0] as SFDMasterView).SaveStagingPackageToFlashDrive())
                                    {
                                        break;
                                    }
                                    ucNGCustomTabControl.Items.Remove(item);
                                    ucNGCustomTabControl.SelectedIndex = 0;
                                    TabMenuItemListView.Items.RemoveAt(index);
                                    
                                    TabCount--;
                                    NGHelpProvider.RemoveTabScreen(index);
                                }
                                else if (mDialog.ActionType == GlobalEnumerations.MessageActionType.SaveToPC)
                                {
                                    // If the PC-only save fails, the tab likewise stays open.
                                    if (!(((item as NGCustomCloseTabPage).Content as Grid).Children[0] as SFDMasterView).SaveStagingPackage())
                                    {
                                        break;
                                    }
                                    ucNGCustomTabControl.Items.Remove(item);
                                    ucNGCustomTabControl.SelectedIndex = 0;
                                    TabMenuItemListView.Items.RemoveAt(index);
                                    
                                    TabCount--;
                                    NGHelpProvider.RemoveTabScreen(index);
                                }
                                else if (mDialog.ActionType == GlobalEnumerations.MessageActionType.NO)
                                {
                                    // NO closes the staging tab and drops the unsaved changes.
                                    ucNGCustomTabControl.Items.Remove(item);
                                    ucNGCustomTabControl.SelectedIndex = 0;
                                    TabMenuItemListView.Items.RemoveAt(index);
                                    
                                    TabCount--;
                                    NGHelpProvider.RemoveTabScreen(index);
                                }
                                else
                                {
                                    // Any other dialog action keeps the staging tab open.
                                    break;
                                }
                            }
                            else
                            {
                                // A package that is already saved closes without a prompt.
                                ucNGCustomTabControl.Items.Remove(item);
                                ucNGCustomTabControl.SelectedIndex = 0;
                                TabMenuItemListView.Items.RemoveAt(index);
                                
                                TabCount--;
                                NGHelpProvider.RemoveTabScreen(index);
                            }
                        }
                        else if (((item as NGCustomCloseTabPage).Content as Grid).Children[0].GetType().ToString().Equals("NGStatisticsView.StatisticsViewScannerList"))
                        {
                            // The scanner-list view holds an inner grid. When a scanner has been
                            // opened, that grid's first child is taken to be a
                            // StatisticsMasterView. If no scanner is open, the branch skips
                            // straight to the shared removal below, without a prompt.
                            Grid statsMasterViewGrid = (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as StatisticsViewScannerList).StatsMasterViewGrid;
                            if ((((item as NGCustomCloseTabPage).Content as Grid).Children[0] as StatisticsViewScannerList).StatsScannerOpened)
                            {
                                (statsMasterViewGrid.Children[0] as StatisticsMasterView).StopListner();
                                // The listener is stopped before this check, so it stays stopped
                                // even if the user then cancels and the tab remains.
                                if (!(statsMasterViewGrid.Children[0] as StatisticsMasterView).StatSC.IsSavedToPC)
                                {
                                    MessageDialog mDialog = new MessageDialog();
                                    // The dialog name joins Model and SerialNumber with an
                                    // underscore; for example, model MS100 and serial 42 give
                                    // MS100_42.
                                    String fileName = (statsMasterViewGrid.Children[0] as StatisticsMasterView).StatSC.Model + "_" + (statsMasterViewGrid.Children[0] as StatisticsMasterView).StatSC.SerialNumber;
                                    mDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Statistics_SaveConfirmation, fileName);
                                    mDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                    mDialog.ShowDialog();
                                    if (mDialog.ActionType == GlobalEnumerations.MessageActionType.YES)
                                    {
                                        (statsMasterViewGrid.Children[0] as StatisticsMasterView).ucStatistics_SavetoPC();
                                        // ucStatistics_SavetoPC reports no result here, so success
                                        // is read back from StatSC.IsSavedToPC. If the flag is
                                        // still false, the tab stays open.
                                        if (!(statsMasterViewGrid.Children[0] as StatisticsMasterView).StatSC.IsSavedToPC)
                                        {
                                            break;
                                        }
                                        // The scanner is released before the tab is removed, on
                                        // both the YES path and the NO path.
                                        ApplicationManager.GetManager().ReleaseStatsViewScanner((statsMasterViewGrid.Children[0] as StatisticsMasterView).StatSC.Scanner);

                                        ucNGCustomTabControl.Items.Remove(item);
                                        ucNGCustomTabControl.SelectedIndex = 0;
                                        TabMenuItemListView.Items.RemoveAt(index);
                                        
                                        TabCount--;
                                        NGHelpProvider.RemoveTabScreen(index);
                                    }
                                    else if (mDialog.ActionType == GlobalEnumerations.MessageActionType.NO)
                                    {
                                        ApplicationManager.GetManager().ReleaseStatsViewScanner((statsMasterViewGrid.Children[0] as StatisticsMasterView).StatSC.Scanner);

                                        ucNGCustomTabControl.Items.Remove(item);
                                        ucNGCustomTabControl.SelectedIndex = 0;
                                        TabMenuItemListView.Items.RemoveAt(index);
                                        
                                        TabCount--;
                                        NGHelpProvider.RemoveTabScreen(index);
                                    }
                                    else
                                    {
                                        // Any other action keeps the tab open, with the listener
                                        // already stopped.
                                        break;
                                    }
                                    // This break ends the loop after the YES or NO handling, so
                                    // the shared removal below does not run a second time.
                                    break;
                                }
                                else
                                {
                                    // Statistics that are already saved only need the scanner
                                    // released. The code then falls through to the shared removal.
                                    ApplicationManager.GetManager().ReleaseStatsViewScanner((statsMasterViewGrid.Children[0] as StatisticsMasterView).StatSC.Scanner);
                                }
                            }

                            // This shared removal is reached when no scanner was open, or when the
                            // statistics were already saved to the PC.
                            ucNGCustomTabControl.Items.Remove(item);
                            ucNGCustomTabControl.SelectedIndex = 0;
                            TabMenuItemListView.Items.RemoveAt(index);
                            
                            TabCount--;
                            NGHelpProvider.RemoveTabScreen(index);
                        }
                        else if (((item as NGCustomCloseTabPage).Content as Grid).Children[0].GetType().ToString().Equals("NGStatisticsView.StatisticsMasterView"))
                        {
                            (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as StatisticsMasterView).UpdateStatScannerObject();
                            (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as StatisticsMasterView).StopListner();
                            // In a standalone statistics view, the scanner object is refreshed and
                            // the listener is stopped before the saved check. Unlike the
                            // scanner-list branch, this branch does not call
                            // ReleaseStatsViewScanner.
                            if (!(((item as NGCustomCloseTabPage).Content as Grid).Children[0] as StatisticsMasterView).StatSC.IsSavedToPC)
                            {
                                MessageDialog mDialog = new MessageDialog();
                                // The dialog name is Model and SerialNumber joined by an
                                // underscore, as in the scanner-list branch.
                                String fileName = (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as StatisticsMasterView).StatSC.Model + "_" + (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as StatisticsMasterView).StatSC.SerialNumber;
                                mDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Statistics_SaveConfirmation, fileName);
                                mDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                mDialog.ShowDialog();
                                if (mDialog.ActionType == GlobalEnumerations.MessageActionType.YES)
                                {
                                    (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as StatisticsMasterView).ucStatistics_SavetoPC();
                                    // Success is again read from IsSavedToPC after the save call.
                                    // If it is still false, the tab stays.
                                    if (!(((item as NGCustomCloseTabPage).Content as Grid).Children[0] as StatisticsMasterView).StatSC.IsSavedToPC)
                                    {
                                        break;
                                    }
                                    ucNGCustomTabControl.Items.Remove(item);
                                    ucNGCustomTabControl.SelectedIndex = 0;
                                    TabMenuItemListView.Items.RemoveAt(index);
                                    
                                    TabCount--;
                                    NGHelpProvider.RemoveTabScreen(index);
                                }
                                else if (mDialog.ActionType == GlobalEnumerations.MessageActionType.NO)
                                {
                                    ucNGCustomTabControl.Items.Remove(item);
                                    ucNGCustomTabControl.SelectedIndex = 0;
                                    TabMenuItemListView.Items.RemoveAt(index);
                                    
                                    TabCount--;
                                    NGHelpProvider.RemoveTabScreen(index);
                                }
                                else
                                {
                                    // Cancel or any other action leaves the statistics tab open.
                                    break;
                                }
                            }
                            else
                            {
                                ucNGCustomTabControl.Items.Remove(item);
                                ucNGCustomTabControl.SelectedIndex = 0;
                                TabMenuItemListView.Items.RemoveAt(index);
                                
                                TabCount--;
                                NGHelpProvider.RemoveTabScreen(index);
                            }
                        }

                        else if (((item as NGCustomCloseTabPage).Content as Grid).Children[0].GetType().ToString().Equals("NGConfigTabContent.MigrateTabView"))
                        {

                            // IsSaveBtnClicked is false here, so CloseMigrationTab never uses its
                            // progress-bar save shortcut on this path. It prompts unless the
                            // migration is already saved.
                            if (!CloseMigrationTab(((item as NGCustomCloseTabPage).Content as Grid).Children[0] as MigrateTabView, GlobalEnumerations.MessageDialogType.Configuration_SaveConfirmation, false ))
                            {
                                break;
                            }
                            ucNGCustomTabControl.Items.Remove(item);
                            ucNGCustomTabControl.SelectedIndex = 0;
                            TabMenuItemListView.Items.RemoveAt(index);
                            TabCount--;
                            // return, rather than break, ends the handler straight after this
                            // removal.
                            return;

                        }
                        else
                        {
                            // Any other view type is removed without a prompt or save step.
                            ucNGCustomTabControl.Items.Remove(item);
                            ucNGCustomTabControl.SelectedIndex = 0;
                            TabMenuItemListView.Items.RemoveAt(index);
                            
                            TabCount--;
                            NGHelpProvider.RemoveTabScreen(index);
                        }
                        break;
                    }
                }
                // The index advances after every item, so it keeps matching the item's position in
                // the tab control.
                index++;
            }

        }

        /// <summary>
        /// Closes the configuration tab.
        /// Based on the TabConfig.ViewType and IsLoadedFromScanner the Dialog box to save changes, if any made.
        /// </summary>
        /// <param name="configTab">The configuration tab.</param>
        /// <param name="messageType">Type of the message.</param>
        /// <returns></returns>
        private Boolean CloseConfigurationTab(TabConfig configTab, GlobalEnumerations.MessageDialogType messageType)
        {
            //If TabView is Browser or Properties or Loaded after Scanner.
            if (configTab.CurrentView == TabConfig.ScreenType.Browser || configTab.CurrentView == TabConfig.ScreenType.NIS || configTab.IsLoadedFromScanner)
            {
                // Only the Browser and NIS views, or a tab loaded from a scanner, can prompt. Any
                // other view falls through to the final return true and closes without asking.
                if (configTab.IsSaved) //After save operation the tab should be closed without any prompt
                {
                    return true;
                }
                MessageDialog mDialog = new MessageDialog();
                // The dialog shows only the last path segment of ConfigFileName; for example,
                // C:\cfg\a.xml gives a.xml.
                mDialog.SetMessageDialogType(messageType, GetShortFileName(configTab.DOMScannerObj.ConfigFileName));
                mDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                mDialog.ShowDialog();
                // YES returns whatever SaveOnExit returns, so a failed save keeps the tab. NO
                // returns true. Any other action returns false.
                if (mDialog.ActionType == GlobalEnumerations.MessageActionType.YES)
                {
                    if (configTab.SaveOnExit())
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else if (mDialog.ActionType == GlobalEnumerations.MessageActionType.NO)
                {
                    return true;
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true to allow the close. Only the four EDM sub-screens listed below can prompt
        /// or save. Any other CurrentView returns true at the end without asking.
        /// </summary>
        private Boolean CloseMigrationTab(MigrateTabView migrateTab, GlobalEnumerations.MessageDialogType messageType, Boolean IsSaveBtnClicked)
        {
            //If TabView is Loadedfrom LeftView browser or after successful import or Migration successfully
            switch(migrateTab.CurrentView)
            {
                case MigrateTabView.SubScreenType.EDM_BROWSER_VIEW:
                case MigrateTabView.SubScreenType.EDM_DETAILS_VIEW:
                case MigrateTabView.SubScreenType.EDM_ERROR_VIEW:
                case MigrateTabView.SubScreenType.EDM_PROGRESSBAR:
                    // An already saved migration closes without a prompt.
                    if (migrateTab.IsSaved) //After save operation the tab should be closed without any prompt
                    {
                        return true;
                    }
                    // When the save button started the close while the progress bar is shown,
                    // SaveOnExit runs directly with no dialog. Its result decides the close.
                    if(migrateTab.CurrentView == MigrateTabView.SubScreenType.EDM_PROGRESSBAR && IsSaveBtnClicked)
                    {
                              if (migrateTab.SaveOnExit())
                                {
                                    return true;
                                }
                                else
                                    return false;                        
                    }
                    MessageDialog mDialog = new MessageDialog();
                    // The dialog name is the Migrate resource text joined to _MigrateTabName, cut
                    // down to the text after its last backslash. With no backslash, the whole
                    // string is kept.
                    mDialog.SetMessageDialogType(messageType, GetShortFileName(NGMasterPresentationRes.Migrate + _MigrateTabName));
                    mDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                    mDialog.ShowDialog();
                    // YES depends on SaveOnExit, NO allows the close, and any other action keeps
                    // the tab.
                    if (mDialog.ActionType == GlobalEnumerations.MessageActionType.YES)
                    {
                        if (migrateTab.SaveOnExit())
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (mDialog.ActionType == GlobalEnumerations.MessageActionType.NO)
                    {
                        return true;
                    }
                    else
                        return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the text after the last backslash. Split always yields at least one element, so
        /// the length check passes for any non-null input; for example, C:\a\b.cfg gives b.cfg, a
        /// path ending in a backslash gives an empty string, and a name with no backslash is
        /// returned whole. A null path throws NullReferenceException from Split.
        /// </summary>
        private String GetShortFileName(String fullPath)
        {
            String[] allpathparts;
            String fileName = String.Empty;
            allpathparts = fullPath.Split(new char[] { '\\' });
            if (allpathparts.Length > 0)
            {
                fileName = allpathparts[allpathparts.Length - 1];
            }
            return fileName;
        }
        #endregion Properties

        #region Methods
              
        /// <summary>
        /// Determines whether [is DSL loaded].
        /// </summary>
        /// <returns>
        /// True if the Discovered Scanner List has been loaded into the tab view, false if a Discovered Scanner List 
        /// Tab View hasn't been loaded yet
        /// </returns>
        public Boolean IsDSLLoaded()
        {
            // Looks only at closable pages whose content is a Grid; the as cast plus the null
            // filter skips any other content. A match is a full type-name comparison on each
            // grid's first child, and Any stops at the first one found.
            return (from tab in ucNGCustomTabControl.Items.OfType<NGCustomCloseTabPage>() let grid = tab.Content as Grid where grid != null where grid.Children[0].GetType().ToString().Equals("NGDiscoveredScannerListContent.DiscoveredScannerList") select grid).Any();
        }

        public void CreateNewConfiguration()
        {
            // TabCount is checked against 20 and incremented before the build, so the slot is
            // reserved up front. For example, at 19 the tab is built and the count becomes 20, and
            // the next call shows the max-tab error.
            if (TabCount < 20)
            {
                TabCount++;
                // Dispatcher.Invoke is synchronous. It waits for BuildNewConfigTab to run at
                // Background priority, so the menu visibility is updated after the new tab exists.
                this.Dispatcher.Invoke(DispatcherPriority.Background, new OnNewConfigurationDelegate(BuildNewConfigTab), null);
                SetVisibilityBinderForMenu();
            }
            else
            {
                ShowMaxTabError();
            }
        }

       public void CloneMigrateConfiguration()
        {
            // Uses the same cap, reservation and synchronous build as CreateNewConfiguration, with
            // BuildCloneMigrateTab as the builder.
            if (TabCount < 20)
            {
                TabCount++;
                this.Dispatcher.Invoke(DispatcherPriority.Background, new OnNewCloneMigrateConfiguration(BuildCloneMigrateTab), null);
                SetVisibilityBinderForMenu();
            }
            else
            {
                ShowMaxTabError();
            }
        }
		
		 /// <summary>
        /// Create new migration tab opens the migrate from scanner.
        /// </summary>
        public void CreateNewMigrationTab()
        {
            if (TabCount < 20)
            {
                // Uses the same cap and reservation. The migration tab is built synchronously
                // before the menu update.
                TabCount++;
                this.Dispatcher.Invoke(DispatcherPriority.Background, new OnNewMigrationDelegate(BuildNewMigrationTab), null);
                SetVisibilityBinderForMenu();
            }
            else
            {
                ShowMaxTabError();
            }
        }

        /// <summary>
        /// Creates the new SMS package.
        /// </summary>
        public void CreateNewSMSPackage()
        {
            if (TabCount < 20)
            {
                TabCount++;
                // BeginInvoke only queues BuildNewSMSPackageTab and returns at once, so the tab is
                // built later, while TabCount already counts it.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new OnNewSMSPackageDelegate(BuildNewSMSPackageTab), null);
                return; // it shows all the other tabs without showing the new tab if we call SetVisibilityBinderForMenu function
            }
            else
            {
                ShowMaxTabError();
            }
        }

        public void OpenSMSPackage()
        {
            String[] packageFilePath = null;

            // The dialog takes its start location and file filter from the smspackage settings
            // nodes. The paths it returns are opened one tab each.
            packageFilePath = NGCommonDialogs.OpenSMSPackage(ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/smspackage/location"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/smspackage/filter"), true);

            // A null result ends the method without opening anything or changing TabCount.
            if (packageFilePath == null)
            {
                return;
            }
            
            // An empty array also opens nothing.
            if (packageFilePath.Length > 0)
            {
                for (int i = 0; i < packageFilePath.Length; i++)
                {
                    // Each path reserves its own slot. When the cap is reached, one error is shown
                    // and the remaining paths are skipped; for example, with TabCount at 18 and
                    // three files picked, two tabs open and the third shows the error.
                    if (TabCount < 20)
                    {
                        TabCount++;
                        // Builds are queued at SystemIdle with the path as argument, so
                        // SetVisibilityBinderForMenu on the next line runs before the queued tab
                        // exists.
                        this.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewSMSPackageTab), packageFilePath[i]);
                        SetVisibilityBinderForMenu();
                    }
                    else
                    {
                        ShowMaxTabError();
                        return;
                    }
                }
            }
        }

        public void OpenStatistics()
        {
            if (TabCount < 20)
            {
                TabCount++;
                // The statistics tab is queued at SystemIdle with the StatisticsView resource text
                // as its argument. The slot was already counted just above.
                this.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new OnStatisticsOpenDelegate(BuildNewStatisticsTab), NGMasterPresentationRes.StatisticsView);
                SetVisibilityBinderForMenu();
            }
            else
            {
                ShowMaxTabError();
                return;
            }
        }

        /// <summary>
        /// Opens the statistics from file.
        /// </summary>
        public void OpenStatisticsFromFile()
        {
            // The popup asks for a storage type. A null ReturnDataObject means no choice was made,
            // and nothing more happens.
            ConfigPopupDialog DialogShowingForExport = new ConfigPopupDialog();
            DialogShowingForExport.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            DialogShowingForExport.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.SetOpenFromStatisticsPerspective, "");
            DialogShowingForExport.ShowDialog();
            if (DialogShowingForExport.ReturnDataObject != null)
            {
                // The choice is kept in the SelectedType field so that
                // DialogShowing_OpenFolderBrowser can browse again with the same type later.
                SelectedType = (GlobalEnumerations.StagingStorageType)DialogShowingForExport.ReturnDataObject;
                OpenFolderforStatFiles(SelectedType);
            }
        }
        /// <summary>
        /// Lets the user pick a statistics file, or a flash drive folder holding statistics files,
        /// and opens the selection.
        /// </summary>
        private void OpenFolderforStatFiles(GlobalEnumerations.StagingStorageType SelectedType)
        {
            // targetFilePath is set only on the flash-drive path. A file-system pick leaves it
            // null, so the folder block below runs only for flash drives.
            String targetFilePath = null;
           
            // A still-active import popup is closed before browsing again. This is what happens
            // when that popup's OpenFolderBrowser event calls back in here.
            if (DialogShowingForImport.IsActive)
            {
                DialogShowingForImport.Close();
            }                   
            
            if (SelectedType.Equals(GlobalEnumerations.StagingStorageType.FileSystem))
            {
                String[] path = NGCommonDialogs.OpenStatisticsConfiguration(NGVendor.Paths.StatisticsPath, ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/statistics/filter"), false);
                
                // Only a non-empty first path is used. statInfo is built as full path, name
                // without extension and an empty entry; for example, D:\stats\MS_1.xml gives
                // D:\stats\MS_1.xml, MS_1 and an empty string.
                if ((path != null) && (path[0] != null) && (path[0] != ""))
                {
                    List<String> statInfo = new List<string>();
                    String fileNameWithExtend = path[0];
                    String fileNameWithoutExtend = System.IO.Path.GetFileNameWithoutExtension(path[0]);
                    statInfo.Add(fileNameWithExtend);
                    statInfo.Add(fileNameWithoutExtend);
                    statInfo.Add("");
                    ImportStatisticsFromFile(statInfo);
                }
            }
            else
            {
                // When exactly one USB disk is found, it becomes the browse start. With none or
                // several, the browse starts from null. A null disk array leaves targetFilePath
                // null.
                String[] pathTypeUsb = NGCommonDialogs.getLogicalUsbDisks();
                if (pathTypeUsb != null)
                {
                    if (pathTypeUsb.Length == 1)
                    {
                        targetFilePath = NGCommonDialogs.ImportConfig(GlobalEnumerations.StagingStorageType.FlashDrive, pathTypeUsb[0], true, NGMasterPresentationRes.SelectAFolderWith_Message, ApplicationManager.GetManager().MainWindowObject as Window);
                    }
                    else
                    {
                        targetFilePath = NGCommonDialogs.ImportConfig(GlobalEnumerations.StagingStorageType.FlashDrive, null, true, NGMasterPresentationRes.SelectAFolderWith_Message, ApplicationManager.GetManager().MainWindowObject as Window);
                    }
                }
            }
            if (targetFilePath != null)
            {
                try
                {
                    // Anything thrown in this block, whether while listing files or showing the
                    // popup, ends in the NotAStatFile dialog that names the folder.
                    if (ApplicationManager.GetManager().GetStatFilesFromFolder(targetFilePath).Count > 0)
                    {
                        // A new popup is made for each listing and is stored in the field so that
                        // a later browse can close it.
                        DialogShowingForImport = new ConfigPopupDialog();
                        DialogShowingForImport.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.StatFiles, targetFilePath);
                        DialogShowingForImport.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        // Picking files in the popup calls ImportStatisticsFromFile. Asking for
                        // another folder calls DialogShowing_OpenFolderBrowser, which calls back
                        // into this method.
                        DialogShowingForImport.OpenSelectedStatistics += new ConfigPopupDialog.OpenSelectedStatisticsDelegate(ImportStatisticsFromFile);
                        DialogShowingForImport.OpenFolderBrowser += new ConfigPopupDialog.OpenFolderBrowserDelegate(DialogShowing_OpenFolderBrowser);
                        DialogShowingForImport.ShowDialog();
                    }
                    else
                    {
                        // A folder with no statistics files shows Stat_StatFilesNotFound.
                        MessageDialog msgDialog = new MessageDialog();
                        msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Stat_StatFilesNotFound, null);
                        msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                        msgDialog.ShowDialog();
                        if (msgDialog.ActionType == MeltaLor.GlobalEnumerations.MessageActionType.Retry)
                        {
                            // Retry restarts browsing recursively with the same storage type, so
                            // each retry adds one call level.
                            OpenFolderforStatFiles(SelectedType);
                        }
                    }
                }
                catch (Exception)
                {
                    MessageDialog msgDialog = new MessageDialog();
                    msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.NotAStatFile, targetFilePath);
                    msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    msgDialog.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Browses again for statistics files of the selected storage type.
        /// </summary>
        private void DialogShowing_OpenFolderBrowser()
        {
            // Reads the SelectedType field set in OpenStatisticsFromFile, not a parameter, so it
            // reuses the last storage type chosen.
            OpenFolderforStatFiles(SelectedType);
        }
        /// <summary>
        /// Opens the given statistics file in a new tab.
        /// </summary>
        /// <param name="FileName">Full path, name without extension and an empty entry for the statistics file</param>
        private void ImportStatisticsFromFile(List<String> FileName)
        {
            // Uses the same cap of 20. One call opens one tab for the list it receives.
            if (TabCount < 20)
            {
                TabCount++;
                // BuildNewStatisticsTabFromFile is queued at SystemIdle with the three-entry list,
                // so the tab appears after the menu update on the next line.
                this.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new OnStatFileOpenDelegate(BuildNewStatisticsTabFromFile), FileName);
                SetVisibilityBinderForMenu();
            }
            else
            {
                ShowMaxTabError();
            }
        }
        /// <summary>
        /// <c>CreateDataViewTab()</c> Creates an instance of Data Blocks/Core Data tab.
        /// </summary>
        public void CreateDataViewTab()
        {
            if (TabCount < 20)
            {
                // The slot is reserved before the synchronous Invoke. BuildDataViewTab gets the
                // DataView resource text and runs at Background priority before the menu update.
                TabCount++;
                this.Dispatcher.Invoke(DispatcherPriority.Background, new OnCreateDataViewDelegate(BuildDataViewTab), NGMasterPresentationRes.DataView);
                SetVisibilityBinderForMenu();
            }
            else
            {
                ShowMaxTabError();
            }
        }
        #endregion Methods
    }
}
