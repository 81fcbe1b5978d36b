/*
 * Shuts down every open tab before the application exits, and returns false if the user cancels or
 * a save fails, so the exit is abandoned. It first cancels C4U scanning and asks any open firmware
 * or config-load dialog to close. Then it repeatedly takes the tab at index 2 and handles it
 * according to the full type name of the first child in that tab's Grid content. Depending on the
 * type, it prompts to save, aborts scanner work, or releases a scanner. Most branches then remove
 * the tab from ucNGCustomTabControl and TabMenuItemListView at the same index, decrement TabCount
 * and drop the help screen. After the loop, the tab at index 1 gets a last save check.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using DorriLia;
using NGConfigTabContent;
using NGCustomControls;
using NGCheckForUpdates;
using PrireNex;
using System.Windows.Threading;
using DorleRia;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using ZalvoFen;
using NGStartTabContent;
using NGSMSView;
using NGStatisticsView;
using NGScannerCommunication;
using NGDiscoveredScannerListContent;
using NGHelp;
namespace NGMasterPresenation
{
    /// <summary>
    /// Interaction logic for MainTabController.xaml
    /// </summary>
    ///
    public partial class MainTabController : UserControl
    {
        public Boolean CloseApplication()
        {
            // The loop only ever reads index 2, so tabs at 0 and 1 are never closed here; index 1
            // gets its own check after the loop, and index 0 stays.
            int ii = 2;
            // Each pass reassigns this to the tab now sitting at index ii.
            NGCustomCloseTabPage beingClosedTab = null;
            //stop C4U scanning
            CancelC4U();
            //End Online Firmware
            if (DialogShowingFirmware != null)
            {
                // A false result from CloseThisDialog stops the whole close right away; only C4U
                // has been cancelled by this point and no tab has been touched yet.
                if (DialogShowingFirmware.CloseThisDialog() == false)
                {
                    return false;
                }
            }
            //End Firmware
            //End Config Load
            if (DialogShowingConfigLoad != null)
            {
                // Same rule for an open config-load dialog: if it refuses to close, the
                // application stays open with all tabs intact.
                if (DialogShowingConfigLoad.CloseThisDialog() == false)
                {
                    return false;
                }
            }
            //End Config Load

            try
            {
                // Removing the tab at index ii shifts the next tab into that index, so ii never
                // changes and the loop ends when only two items remain. For example, with 5 items
                // it removes at index 2 three times, leaving a Count of 2.
                while (ucNGCustomTabControl.Items.Count > ii)
                {
                    // With the `as` cast, an item that is not an NGCustomCloseTabPage becomes
                    // null, and the branch chain below is skipped for it.
                    beingClosedTab = ucNGCustomTabControl.Items[ii] as NGCustomCloseTabPage;
                    if (beingClosedTab != null)
                    {
                        // The type is matched by its full name string on Children[0] of the Grid
                        // content. If Content is not a Grid, the cast gives null and the resulting
                        // exception is handled by the catch below, which returns false.
                        if ((beingClosedTab.Content as Grid).Children[0].GetType().ToString().Equals("NGConfigTabContent.TabConfig"))//case11
                        {
                            ((beingClosedTab.Content as Grid).Children[0] as TabConfig).SaveNameAndNotes();
                            ((beingClosedTab.Content as Grid).Children[0] as TabConfig).UpdateConfigurationTabHeader();
                            // Name, notes and header are saved first so CloseConfigurationTab sees
                            // current values. CloseConfigurationTab is called with PackageClosing,
                            // and its false result cancels the whole exit.
                            if (CloseConfigurationTab((beingClosedTab.Content as Grid).Children[0] as TabConfig, MessageDialogType.PackageClosing) == true)
                            {
                                ((beingClosedTab.Content as Grid).Children[0] as TabConfig).CheckDefaultforDLParsing();
                                // RemoveTabItem drops the tab from the tab control and the menu
                                // list at ii.
                                RemoveTabItem(ii);
                                // This continue restarts the loop at the same ii, which now holds
                                // the next tab.
                                continue;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if ((beingClosedTab.Content as Grid).Children[0].GetType().ToString().Equals("NGDiscoveredScannerListContent.DiscoveredScannerList"))//case12
                        {
                            // Starts false and becomes true only if nothing is busy or AbortAll
                            // succeeds; it decides between tidying up and deferring the exit.
                            Boolean didAbortationsGoWell = false;
                            // When DSL.IsBusy is true, at least one scanner is mid-communication,
                            // so the user is asked before anything is aborted.
                            if (ApplicationManager.GetManager().DSL.IsBusy() == true)
                            {
                                //at least 1 of the DSL scanners is currently communicating with the scanner.
                                //Give them an option to abort or not
                                MessageDialog abortDSLDialog = new MessageDialog();
                                //ask to abort
                                abortDSLDialog.SetMessageDialogType(MessageDialogType.ExitConfirmationDSLAbort, null);
                                // The dialog is owned by the main window, and ShowDialog blocks
                                // until the user picks an action.
                                abortDSLDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                                // ActionType is read only after ShowDialog returns.
                                abortDSLDialog.ShowDialog();
                                if (abortDSLDialog.ActionType == MessageActionType.Yes)//abort them
                                {
                                    // A wait cursor is shown while AbortAll runs. It is reset to
                                    // Arrow here only when AbortAll reports success.
                                    Mouse.OverrideCursor = Cursors.Wait;
                                    // AbortAll(true) aborts every active DSL operation; its result
                                    // decides whether the tab can be torn down now.
                                    didAbortationsGoWell = ((beingClosedTab.Content as Grid).Children[0] as DiscoveredScannerList).AbortAll(true);
                                    if (didAbortationsGoWell == true)
                                    {
                                        // Restores the normal cursor after a successful abort.
                                        Mouse.OverrideCursor = Cursors.Arrow;
                                    }
                                }
                                else
                                {//no
                                    // Declining the abort keeps the application open; the cursor
                                    // is restored before returning false.
                                    Mouse.OverrideCursor = Cursors.Arrow;
                                    return false;
                                }
                            }
                            else
                            {//no one is busy, close DSL tab
                                // Nothing is busy, so no abort is needed and the tab can be torn
                                // down directly.
                                didAbortationsGoWell = true;
                            }
                            //if went well, do tidy up stuff
                            if (didAbortationsGoWell == true)
                            {
                                // Reached both after a successful abort and when nothing was busy,
                                // so the cursor is reset in both cases.
                                Mouse.OverrideCursor = Cursors.Arrow;
                                //Stop scanning for other scanners
                                ApplicationManager.GetManager().DSL.CloseDSL();
                                //Remove the tab from the UI and header
                                ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                // Selection goes back to the first tab after removal so
                                // SelectedIndex never points past the shortened list.
                                ucNGCustomTabControl.SelectedIndex = 0;
                                // The menu list is trimmed at the same index as the tab control,
                                // which relies on both lists holding tabs in the same order.
                                TabMenuItemListView.Items.RemoveAt(ii);
                                //decrement TabCount
                                TabCount--;
                                // This flag is cleared so the manager no longer reports a DSL tab
                                // as open.
                                ApplicationManager.GetManager().IsDSLTabOpen = false;
                                // The help provider drops its screen entry at the same index.
                                NGHelpProvider.RemoveTabScreen(ii);
                            }
                            else
                            {
                                // The abort did not finish, so the exit is deferred.
                                // DSL_RaiseExitApp is subscribed so the application quits when DSL
                                // raises RaiseExitApp, and false is returned for now.
                                ApplicationManager.GetManager().DSL.RaiseExitApp += new EventHandler(DSL_RaiseExitApp);
                                return false;
                            }
                        }
                        else if ((beingClosedTab.Content as Grid).Children[0].GetType().ToString().Equals("NGStatisticsView.StatisticsViewScannerList"))//case14
                        {
                            // A scanner-list statistics tab holds a StatisticsMasterView inside
                            // StatsMasterViewGrid only once a scanner has been opened. If no
                            // scanner is open, the tab is removed without any prompt.
                            StatisticsViewScannerList scannerListTab = (beingClosedTab.Content as Grid).Children[0] as StatisticsViewScannerList;
                            if (scannerListTab != null)
                            {
                                Grid MasterStatsGrid = scannerListTab.StatsMasterViewGrid;
                                // The listener is stopped before the save prompt so no new data
                                // arrives while the user decides.
                                if (scannerListTab.StatsScannerOpened)
                                {
                                    (MasterStatsGrid.Children[0] as StatisticsMasterView).StopListner();
                                    // Unsaved statistics trigger a prompt that names the data as
                                    // Model_SerialNumber. For example, Model "X1" and SerialNumber
                                    // "42" give "X1_42".
                                    if ((MasterStatsGrid.Children[0] as StatisticsMasterView).StatSC.IsSavedToPC == false)
                                    {
                                        MessageDialog stsSaveDialog = new MessageDialog();
                                        String NotsavedStatsData = (MasterStatsGrid.Children[0] as StatisticsMasterView).StatSC.Model + "_" + (MasterStatsGrid.Children[0] as StatisticsMasterView).StatSC.SerialNumber;
                                        stsSaveDialog.SetMessageDialogType(MessageDialogType.PromptSaveStatisticsToPC, NotsavedStatsData);
                                        stsSaveDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                                        stsSaveDialog.ShowDialog();
                                        // Yes saves to the PC. If the save did not take effect,
                                        // nothing is removed and the continue brings the loop back
                                        // to the same tab, so the prompt is shown again.
                                        if (stsSaveDialog.ActionType == MessageActionType.Yes)
                                        {
                                            (MasterStatsGrid.Children[0] as StatisticsMasterView).ucStatistics_SavetoPC();
                                            if ((MasterStatsGrid.Children[0] as StatisticsMasterView).StatSC.IsSavedToPC)
                                            {
                                                // The scanner is released before the tab disappears,
                                                // and only after the save is confirmed.
                                                ApplicationManager.GetManager().ReleaseStatsViewScanner((MasterStatsGrid.Children[0] as StatisticsMasterView).StatSC.Scanner);
                                                //Remove the tab from the UI and header
                                                ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                                ucNGCustomTabControl.SelectedIndex = 0;
                                                TabMenuItemListView.Items.RemoveAt(ii);
                                                //decrement TabCount
                                                TabCount--;
                                                NGHelpProvider.RemoveTabScreen(ii);
                                                continue;
                                            }
                                            // Reached when the save did not set IsSavedToPC; the
                                            // tab is left at index ii for another pass.
                                            continue;
                                        }
                                        else if (stsSaveDialog.ActionType == MessageActionType.No)
                                        {
                                            // No discards the unsaved statistics, releases the
                                            // scanner and removes the tab; any other action
                                            // returns false and keeps the application open.
                                            ApplicationManager.GetManager().ReleaseStatsViewScanner((MasterStatsGrid.Children[0] as StatisticsMasterView).StatSC.Scanner);
                                            //Remove the tab from the UI and header
                                            ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                            ucNGCustomTabControl.SelectedIndex = 0;
                                            TabMenuItemListView.Items.RemoveAt(ii);
                                            //decrement TabCount
                                            TabCount--;
                                            NGHelpProvider.RemoveTabScreen(ii);
                                            continue;
                                        }
                                        else
                                            return false;
                                    }
                                    else
                                    {
                                        // Data that is already saved needs no prompt; the scanner
                                        // is released, and the removal below closes the tab.
                                        ApplicationManager.GetManager().ReleaseStatsViewScanner((MasterStatsGrid.Children[0] as StatisticsMasterView).StatSC.Scanner);
                                    }
                                }
                            }
                            //Remove the tab from the UI and header
                            ucNGCustomTabControl.Items.Remove(beingClosedTab);
                            ucNGCustomTabControl.SelectedIndex = 0;
                            TabMenuItemListView.Items.RemoveAt(ii);
                            //decrement TabCount
                            TabCount--;
                            NGHelpProvider.RemoveTabScreen(ii);
                        }
                        else if ((beingClosedTab.Content as Grid).Children[0].GetType().ToString().Equals("NGStatisticsView.StatisticsMasterView"))//case14
                        {
                            ((beingClosedTab.Content as Grid).Children[0] as StatisticsMasterView).UpdateStatScannerObject();
                            ((beingClosedTab.Content as Grid).Children[0] as StatisticsMasterView).StopListner();

                            // A standalone StatisticsMasterView first refreshes its scanner object
                            // and stops listening, then is checked for unsaved data the same way
                            // as above.
                            if (((beingClosedTab.Content as Grid).Children[0] as StatisticsMasterView).StatSC.IsSavedToPC == false)
                            {
                                MessageDialog stsSaveDialog = new MessageDialog();
                                String NotsavedStatsData = ((beingClosedTab.Content as Grid).Children[0] as StatisticsMasterView).StatSC.Model + "_" + ((beingClosedTab.Content as Grid).Children[0] as StatisticsMasterView).StatSC.SerialNumber;
                                stsSaveDialog.SetMessageDialogType(MessageDialogType.PromptSaveStatisticsToPC, NotsavedStatsData);
                                stsSaveDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                                stsSaveDialog.ShowDialog();
                                // Yes attempts a save. The tab is removed only if IsSavedToPC
                                // becomes true; otherwise the loop returns to it and prompts
                                // again.
                                if (stsSaveDialog.ActionType == MessageActionType.Yes)
                                {
                                    // The dialog reference is cleared here; its ActionType has
                                    // already been read.
                                    stsSaveDialog = null;
                                    ((beingClosedTab.Content as Grid).Children[0] as StatisticsMasterView).ucStatistics_SavetoPC();
                                    if (((beingClosedTab.Content as Grid).Children[0] as StatisticsMasterView).StatSC.IsSavedToPC)
                                    {
                                        //Remove the tab from the UI and header
                                        ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                        ucNGCustomTabControl.SelectedIndex = 0;
                                        TabMenuItemListView.Items.RemoveAt(ii);
                                        //decrement TabCount
                                        TabCount--;
                                        NGHelpProvider.RemoveTabScreen(ii);
                                        continue;
                                    }
                                    continue;
                                }
                                else if (stsSaveDialog.ActionType == MessageActionType.No)
                                {
                                    //Remove the tab from the UI and header
                                    ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                    ucNGCustomTabControl.SelectedIndex = 0;
                                    TabMenuItemListView.Items.RemoveAt(ii);
                                    //decrement TabCount
                                    TabCount--;
                                    NGHelpProvider.RemoveTabScreen(ii);
                                    continue;
                                }
                                else
                                    return false;
                            }
                            //Remove the tab from the UI and header
                            ucNGCustomTabControl.Items.Remove(beingClosedTab);
                            ucNGCustomTabControl.SelectedIndex = 0;
                            TabMenuItemListView.Items.RemoveAt(ii);
                            //decrement TabCount
                            TabCount--;
                            NGHelpProvider.RemoveTabScreen(ii);
                        }
                        else if ((beingClosedTab.Content as Grid).Children[0].GetType().ToString().Equals("NGSMSView.SMSMasterView"))
                        {
                            // An unsaved SMS package triggers a prompt showing its
                            // DisplayFilename.
                            if (((beingClosedTab.Content as Grid).Children[0] as SMSMasterView).Sms_Package.GlobalData.IsSaved == false)
                            {
                                MessageDialog sfdPkgDialog = new MessageDialog();
                                sfdPkgDialog.SetMessageDialogType(MessageDialogType.PromptSavedSMSPackage, ((beingClosedTab.Content as Grid).Children[0] as SMSMasterView).Sms_Package.DisplayFilename);
                                sfdPkgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                                sfdPkgDialog.ShowDialog();
                                // On Yes the tab closes only if SaveSMSPackage succeeds; a failed
                                // save cancels the exit.
                                if (sfdPkgDialog.ActionType == MessageActionType.Yes)
                                {
                                    if (((beingClosedTab.Content as Grid).Children[0] as SMSMasterView).SaveSMSPackage() == true)
                                    {
                                        //Remove the tab from the UI and header
                                        ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                        ucNGCustomTabControl.SelectedIndex = 0;
                                        TabMenuItemListView.Items.RemoveAt(ii);
                                        //decrement TabCount
                                        TabCount--;
                                        NGHelpProvider.RemoveTabScreen(ii);
                                        continue;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if (sfdPkgDialog.ActionType == MessageActionType.Cancel)
                                {
                                    return false;
                                }
                                else
                                {
                                    //Remove the tab from the UI and header
                                    ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                    ucNGCustomTabControl.SelectedIndex = 0;
                                    TabMenuItemListView.Items.RemoveAt(ii);
                                    //decrement TabCount
                                    TabCount--;
                                    NGHelpProvider.RemoveTabScreen(ii);
                                }
                            }
                            else
                            {
                                //Remove the tab from the UI and header
                                ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                ucNGCustomTabControl.SelectedIndex = 0;
                                TabMenuItemListView.Items.RemoveAt(ii);
                                //decrement TabCount
                                TabCount--;
                                NGHelpProvider.RemoveTabScreen(ii);
                            }

                        }
                        else if ((beingClosedTab.Content as Grid).Children[0].GetType().ToString().Equals("DorleRia.SFDMasterView"))//case16
                        {
                            // An unsaved staging package prompts with its Name, offering a save to
                            // flash drive or to the PC.
                            if (((beingClosedTab.Content as Grid).Children[0] as SFDMasterView).Staging_Package.GlobalData.IsSaved == false)
                            {
                                MessageDialog sfdPkgDialog = new MessageDialog();
                                sfdPkgDialog.SetMessageDialogType(MessageDialogType.PromptSavedStagingPackage, ((beingClosedTab.Content as Grid).Children[0] as SFDMasterView).Staging_Package.Name);
                                sfdPkgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                                sfdPkgDialog.ShowDialog();
                                // SaveToFD closes the tab only if writing to the flash drive
                                // succeeds; a failure returns false.
                                if (sfdPkgDialog.ActionType == MessageActionType.SaveToFD)
                                {
                                    if (((beingClosedTab.Content as Grid).Children[0] as SFDMasterView).SaveStagingPackageToFlashDrive() == true)
                                    {
                                        //Remove the tab from the UI and header
                                        ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                        ucNGCustomTabControl.SelectedIndex = 0;
                                        TabMenuItemListView.Items.RemoveAt(ii);
                                        //decrement TabCount
                                        TabCount--;
                                        NGHelpProvider.RemoveTabScreen(ii);
                                        continue;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if (sfdPkgDialog.ActionType == MessageActionType.Save_to_PC)
                                {
                                    if (((beingClosedTab.Content as Grid).Children[0] as SFDMasterView).SaveStagingPackage() == true)
                                    {
                                        //Remove the tab from the UI and header
                                        ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                        ucNGCustomTabControl.SelectedIndex = 0;
                                        TabMenuItemListView.Items.RemoveAt(ii);
                                        //decrement TabCount
                                        TabCount--;
                                        NGHelpProvider.RemoveTabScreen(ii);
                                        continue;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if (sfdPkgDialog.ActionType == MessageActionType.Cancel)
                                {
                                    return false;
                                }
                                else
                                {
                                    //Remove the tab from the UI and header
                                    ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                    ucNGCustomTabControl.SelectedIndex = 0;
                                    TabMenuItemListView.Items.RemoveAt(ii);
                                    //decrement TabCount
                                    TabCount--;
                                    NGHelpProvider.RemoveTabScreen(ii);
                                }
                            }
                            else
                            {
                                //Remove the tab from the UI and header
                                ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                ucNGCustomTabControl.SelectedIndex = 0;
                                TabMenuItemListView.Items.RemoveAt(ii);
                                //decrement TabCount
                                TabCount--;
                                NGHelpProvider.RemoveTabScreen(ii);
                            }

                        }

                        else if ((beingClosedTab.Content as Grid).Children[0].GetType().ToString().Equals("NGConfigTabContent.MigrateTabView"))//case18
                        {
                            // CloseMigrationTab decides, with the MigrationClosing dialog type,
                            // whether the migration tab may close; false cancels the exit.
                            if (CloseMigrationTab((beingClosedTab.Content as Grid).Children[0] as MigrateTabView, MessageDialogType.MigrationClosing, false) == true)
                            {
                                //Remove the tab from the header
                                ucNGCustomTabControl.Items.Remove(beingClosedTab);
                                ucNGCustomTabControl.SelectedIndex = 0;
                                TabMenuItemListView.Items.RemoveAt(ii);

                                //decrememt TabCount
                                TabCount--;

                                continue;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Any other content type is closed without prompts by RemoveTabItem.
                            RemoveTabItem(ii);
                        }
                    }
                }

                //Handling Data View
                beingClosedTab = ucNGCustomTabControl.Items[1] as NGCustomCloseTabPage;
                if (beingClosedTab != null)
                {
                    // The Data View tab is identified by a type name ending in "DataViewMain", and
                    // only when it has content.
                    if (beingClosedTab.Content != null && (beingClosedTab.Content as Grid).Children[0].GetType().ToString().EndsWith("DataViewMain") == true)//case19
                    {
                        // When PromptSaveData returns false, the session is terminated and the
                        // exit proceeds.
                        if (((beingClosedTab.Content as Grid).Children[0] as DataViewMain).PromptSaveData() == false)
                        {
                            ((beingClosedTab.Content as Grid).Children[0] as DataViewMain).TerminateSession();
                        }
                        else
                        {
                            // A true result from PromptSaveData keeps the application open. The
                            // Data View tab is selected and scrolled into view, and the tab strip
                            // is paged right twice so its header becomes visible.
                            ucNGCustomTabControl.SelectedIndex = 1;
                            (ucNGCustomTabControl.Items[1] as TabItem).BringIntoView();
                            if (_ScrollStackPanel != null)
                            {
                                _ScrollStackPanel.PageRight();
                                _ScrollStackPanel.PageRight();
                            }
                            // Returning false here leaves the application running with tab 1 in
                            // front; the tabs already closed above stay closed.
                            return false;
                        }

                    }
                }
            }
            catch (Exception Ex)
            {
                // Any exception in the loop or the Data View check cancels the exit; tabs removed
                // before the exception stay removed.
                return false;
            }
            // Reached only when every tab past index 1 has been closed and the Data View check did
            // not block the exit.
            return true;
        }
        
        /// <summary>
        /// Handles the deferred exit set up when a DSL abort did not complete. It unsubscribes
        /// first so the handler runs only once for this subscription. Removing a new delegate works
        /// because delegates compare equal by target and method.
        /// </summary>
        void DSL_RaiseExitApp(object sender, EventArgs e)
        {
            ApplicationManager.GetManager().DSL.RaiseExitApp -= new EventHandler(DSL_RaiseExitApp);
            // Dispatcher.Invoke runs QuitApplication on this control's dispatcher thread and
            // blocks the raising code until it finishes.
            this.Dispatcher.Invoke((Action)(() =>
            {
                QuitApplication();
            }), DispatcherPriority.Normal);
        }

        /// <summary>
        /// Removes the tab at index from both the tab control and the menu list, then selects tab
        /// 0. Index 0 and any index at or past Count are ignored. For example, with 3 items index 2
        /// is removed, while index 3 or 0 does nothing. It changes only these two lists and the
        /// selection.
        /// </summary>
        private void RemoveTabItem(int index)
        {
            if (index > 0 && index < ucNGCustomTabControl.Items.Count)
            {
                ucNGCustomTabControl.Items.RemoveAt(index);
                // The menu list is trimmed at the same index, which assumes it mirrors the tab
                // control's order.
                TabMenuItemListView.Items.RemoveAt(index);
                ucNGCustomTabControl.SelectedIndex = 0;
            }
        }
    }
}
