/*
 * Displays one scanner plugin version as a row in a WPF list and turns its two buttons into dialog
 * flows. The constructor stores the plugin and the shared sorted list before calling
 * UpdateControl, because UpdateControl reads both to decide visibility, the update arrow and the
 * button name. The main button can first stop on a background-download prompt. It then asks for
 * confirmation when the plugin is latest but not connected, and finally raises PluginSelected. The
 * update button opens a compatible-plugin prompt, and on OK builds a CheckForUpdatesInfo, opens
 * the update dialog and raises a cancel-connection routed event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MeltaLor;
using DorriLia;
using ZalvoFen;
using System.Linq;

namespace NGConfigTabContent		
{
// DESC: This class is a part of the Config Tab Plugin Versions Dialog.
	public partial class PluginVersionItem : UserControl
	{
		/// <summary>
		/// Plugin shown by this row; every handler dereferences it, so it must be set before any
		/// click.
		/// </summary>
		private ScannerPlugInVersion _PluginVersionObject;
		/// <summary>
		/// Shared list of all plugins; its first entry in key order and its count of unavailable
		/// entries decide the arrow and the update type.
		/// </summary>
		private SortedDictionary<string, ScannerPlugInVersion> _scannerPluginVersionList;

		/// <summary>
		/// Builds the visuals only; both fields stay null and UpdateControl is not run.
		/// </summary>
		public PluginVersionItem()
		{
			this.InitializeComponent();
		}

		public PluginVersionItem
		(ScannerPlugInVersion pluginVersion, SortedDictionary<string, ScannerPlugInVersion> scannerPluginVersionList)
		{
			this._PluginVersionObject = pluginVersion;
			this._scannerPluginVersionList = scannerPluginVersionList;
			// InitializeComponent must precede UpdateControl, which writes to the named XAML
			// elements.
			this.InitializeComponent();
			this.UpdateControl();
		}

		private void UpdateControl()
		{
			this.txtPluginVersion.Text = this._PluginVersionObject.FirmwareDisplayName;
			// The tooltip is added only when the text is trimmed, so the full name stays reachable
			// on hover.
			if (UIUtility.IsTextTrimmed(this.txtPluginVersion, (ApplicationManager.GetManager().MainWindowObject as Window).FontFamily))
			{
				this.btnPluginVersion.ToolTip = this._PluginVersionObject.FirmwareDisplayName;
			}

			// An unavailable plugin collapses to zero height, though the next check may still make
			// the update button visible again.
			if (this._PluginVersionObject.IsAvailable == false)
			{
				this.btnPluginVersion.BorderBrush = Brushes.Red;
				this.btnPluginVersion.IsEnabled = false;
				this.btnPluginVersion.Visibility = Visibility.Hidden;
				this.btnCheckForPluginVersionUpdates.Visibility = Visibility.Hidden;
				this.Height = 0;
			}

			// First() runs only after Count finds an unavailable entry, so it never meets an empty
			// list; e.g. keys "A" and "B" with "B" unavailable: only row "A" gets the arrow,
			// unless "B" is latest and unconnected.
			if ((this._PluginVersionObject.IsLatest &&
				this._PluginVersionObject.IsConnected == false) ||
				(this._scannerPluginVersionList.Count(s => s.Value.IsAvailable == false) > 0 &&
				this._scannerPluginVersionList.First().Value == this._PluginVersionObject))
			{
				this.pthUpArrow.Visibility = Visibility.Visible;
				this.btnCheckForPluginVersionUpdates.Visibility = Visibility.Visible;
			}

			try
			{
				// For example, FullName "ab-c d" yields "btnplgnvrsnCtrl_AB_C_D"; if building or
				// assigning the name throws, a random suffix from 1000 to 9999 is used instead.
				this.ucPluginVersionItem.btnPluginVersion.Name = "btnplgnvrsnCtrl_" + this._PluginVersionObject.FullName.Replace('-', '_').Replace(' ', '_').ToUpper();
			}
			catch
			{
				this.ucPluginVersionItem.btnPluginVersion.Name = "btnplgnvrsnCtrl_EX" + new Random().Next(1000, 9999).ToString();
			}
		}

		public ScannerPlugInVersion PluginVersionObject
		{ 
			set { this._PluginVersionObject = value; }
			get { return this._PluginVersionObject; }
		}

		public delegate void PluginSelectedDelegate(ScannerPlugInVersion SelectedItem);
		/// <summary>
		/// Raised by btnPluginVersion_Click with this row's plugin once it is available and no
		/// dialog was cancelled.
		/// </summary>
		public event PluginSelectedDelegate PluginSelected;

		private void btnCheckForPluginVersionUpdates_Click (object sender, RoutedEventArgs e)
		{
			if ((this._PluginVersionObject.IsLatest &&
				this._PluginVersionObject.IsConnected == false) ||
				this._scannerPluginVersionList.Count(s => s.Value.IsAvailable == false) > 0)
			{
				MessageDialog dialog = new MessageDialog();
				dialog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.CompatiblePluginOption, this._scannerPluginVersionList);
				dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
				dialog.ShowDialog();

				// Only OK continues; the cancel-connection event is raised even when
				// CheckForUpdates returned early because the updater is running.
				if (dialog.ActionType == GlobalEnumerations.MessageActionType.OK)
				{
					CheckForUpdates();
					this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ConfigMenuAction_CancelConnection);
				}
			}
		}

		private void CheckForUpdates()
		{
			ConfigPopupDialog dialog = new ConfigPopupDialog();
			CheckForUpdatesInfo cui = new CheckForUpdatesInfo();
			ApplicationManager am = ApplicationManager.GetManager();

			// More than one unavailable plugin gives manual selection for this row's family;
			// exactly one targets that plugin with a local scanner's model and firmware; none
			// targets this row's plugin.
			if (this._scannerPluginVersionList.Count(s => s.Value.IsAvailable == false) > 1)
			{
				cui.PluginVersion = this._PluginVersionObject;
				cui.Model = this._PluginVersionObject.Family;
				cui.UpdateType = GlobalEnumerations.CheckForUpdatesType.PluginNoAutomaticSelection;
			}
			else if (this._scannerPluginVersionList.Count(s => s.Value.IsAvailable == false) == 1)
			{
				var plgIns = this._scannerPluginVersionList.Values.First(s => s.IsAvailable == false);
				cui.PluginVersion = plgIns;
				cui.UpdateType = GlobalEnumerations.CheckForUpdatesType.PluginAutomaticSelection;
				List<RSMScanner> scanners;
				ApplicationManager.GetManager().RSMControl.GetLocalScanners(out scanners);
				if (scanners == null)
                {
					// The exception is not caught here and propagates out of the click handler.
					throw new ApplicationException();
                }

				// When the first scanner's BluetoothState is 1, the first scanner with another
				// state is used; e.g. states [1,1,0] pick the third, while all 1 leaves Model and
				// Firmware unset.
				if (scanners.Count > 0 && 
					scanners[0].BluetoothState == 1)
                {
					foreach (var scannerItem in scanners)
                    {
						if (scannerItem.BluetoothState != 1)
                        {
							cui.Model = scannerItem.Model;
							cui.Firmware = scannerItem.Properties["FirmwareVersion"];
							break;
                        }
                    }
                }
				else if (scanners.Count > 0)
				{
					// Reached only when the scanner list is not empty; otherwise Model and Firmware stay unset.
					cui.Model = scanners[0].Model;
					cui.Firmware = scanners[0].Properties["FirmwareVersion"];
				}
			}
			else
			{
				cui.PluginVersion = this._PluginVersionObject;
				cui.UpdateType = GlobalEnumerations.CheckForUpdatesType.PluginAutomaticSelection;
			}

			// Checked after the info is built; when set, only the notice is shown and the update
			// dialog is skipped.
			if (am.IsC4URunning)
			{
				MessageDialog d = new MessageDialog();
				d.SetMessageDialogType(GlobalEnumerations.MessageDialogType.NGCrue4UpdateActiveDialog, null);
				d.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
				d.ShowDialog();
				return;
			}
			
			dialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.CheckForUpdatesDialog, cui);
			dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
			dialog.ShowDialog();
		}

		/// <summary>
		/// Returns true only when the user answers OK.
		/// </summary>
		private bool ShowBackgroundActivityDialogBox()
        {
			MessageDialog mdlg = new MessageDialog();
			mdlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.BackgroundJobActive, null);
			mdlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
			mdlg.ShowDialog();
			if (mdlg.ActionType == GlobalEnumerations.MessageActionType.OK)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private void btnPluginVersion_Click (object sender, RoutedEventArgs e)
		{
			// Evaluated left to right with short-circuiting, so the prompt appears only after the
			// model, web service and download checks pass; only OK stops here, and any other
			// answer falls through to selection.
			if (this._PluginVersionObject.CompatiblePluginState != GlobalEnumerations.CompatiblePluginVersionStates.PluginModelNotSupported &&
				ApplicationManager.GetManager().CheckWebServiceHealth() && 
				ApplicationManager.GetManager().RSMControl.GetBackgroundPluginDownloadStatus() && 
				this.ShowBackgroundActivityDialogBox())
            {
				this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ConfigMenuAction_CancelConnection);
				return;
			}

			// An unavailable plugin does nothing further.
			if (_PluginVersionObject.IsAvailable)
			{
				if (_PluginVersionObject.IsLatest && 
					_PluginVersionObject.IsConnected == false)
				{
					MessageDialog dialog = new MessageDialog();

					// An MDF-capable scanner with multicode programmed gets ResetMDF; any other
					// case gets LoadObooConfig, and Cancel or No on either aborts before
					// selection.
					Scanner scnObj = ApplicationManager.GetManager().GetScanner(this._PluginVersionObject, null);
					if (scnObj != null && scnObj.IsMDFSupported == true)
					{
						// check if multicode is programmed
						if (this.IsMulticodeProgrammed(scnObj) == true)
						{
							dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ResetMDF, this._PluginVersionObject);
							dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
							dialog.ShowDialog();

							if (dialog.ActionType == GlobalEnumerations.MessageActionType.Cancel || dialog.ActionType == GlobalEnumerations.MessageActionType.No)
								return;
						}
						else
						{
							dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.LoadObooConfig, this._PluginVersionObject);
							dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
							dialog.ShowDialog();

							if (dialog.ActionType == GlobalEnumerations.MessageActionType.Cancel || dialog.ActionType == GlobalEnumerations.MessageActionType.No)
								return;
						}
					}
					else
					{
						dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.LoadObooConfig, this._PluginVersionObject);
						dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
						dialog.ShowDialog();

						if (dialog.ActionType == GlobalEnumerations.MessageActionType.Cancel || dialog.ActionType == GlobalEnumerations.MessageActionType.No)
							return;
					}

				}

				// Raised only when a handler is attached.
				if (this.PluginSelected != null)
				{
					this.PluginSelected(this._PluginVersionObject);
				}
			}
		}

        private bool IsMulticodeProgrammed(Scanner scnObj)
        {
			if (scnObj != null)
			{
				if (scnObj.RawParameterDictionary.ContainsKey("834"))
				{
					// A value starting with "0x00 " (trailing space included) means not programmed
					// and any other value means programmed; a null scanner or a missing "834" key
					// gives false.
					if (scnObj.RawParameterDictionary["834"].CurrentValue.Value.StartsWith("0x00 ") == true)
                    {
						return false;
                    }
					else
					{
						return true;
                    }
				}
			}

			return false;
		}

		private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
		{
			NGGlobalActionsRoutedEventArgs menuEvent = new NGGlobalActionsRoutedEventArgs();
			menuEvent.ConfigMenuAction = GlobalAction;
			menuEvent.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
			// Raised from this control so ancestors listening for NGActionRoutedEvent receive the
			// action.
			this.RaiseEvent(menuEvent);
		}
	}
}
