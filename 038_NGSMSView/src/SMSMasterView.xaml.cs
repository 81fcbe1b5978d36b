using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using DorriLia;
using ZalvoFen;
using MeltaLor;
using NGSMSView;

namespace NGSMSView
{
	/// <summary>
	/// Interaction logic for SMSMasterView.xaml
	/// </summary>
	public partial class SMSMasterView : UserControl
	{
		// GUID of current tab
		private Guid _tabGUID = Guid.Empty;
        private string _PackageFileName = string.Empty;
        private bool _IsSaved = true;
        private string sms_filename = "";


		/// <summary>
		/// Gets the panel which holds collection of rule panels
		/// </summary>
		public SMSPanel GetSMSPanel
		{
			get { return sms_panel; }
		}

		/// <summary>
		/// Contains the tab's GUID which holds this user control
		/// </summary>
		public Guid TabGUID
		{
			get { return _tabGUID; }
			set { _tabGUID = value; }
		}

		/// <summary>
		/// Gets the package data structure
		/// </summary>
		public SMSPackage Sms_Package 
		{ 
			get { return sms_package; }
		}

		/// <summary>
		/// Gets or sets file name of this sms package
		/// </summary>
		public string PackageFileName
		{
			get { return _PackageFileName; }
			set { _PackageFileName = value; }
		}

		/// <summary>
		/// Gets or sets whether package is in saved state or not
		/// </summary>
		public bool IsSaved
		{
			get { return _IsSaved; }
			set { _IsSaved = value; }
		}
        /// <summary>
        /// Gets or sets the SMS file name to save
        /// </summary>
        public string SMSFileName
        {
            get { return sms_filename;}
            set { sms_filename = value; }
        }

		private enum Positions
		{
			NAMES_NOTES = 0,
			DEVICES,
			LOGS,
			ACTIVATION_TRIGGER,
			LOAD_PRINT
		};

		// Holds SMS Data
		private SMSPackage sms_package;
		// Holds SMS Rules in a nice layout
		private SMSPanel sms_panel;

		// defining member variables to hold custom summary layout
		SMSSummaryContentItem smsSummaryItem;
		SMSSummaryViewLayout smsSummaryViewLayOut;

		/// <summary>
		/// Default constructor to create new SMS package
		/// </summary>
		public SMSMasterView()
		{
			this.InitializeComponent();

			// get reference to SMSPackage
			sms_package = ApplicationManager.GetManager().GetSMSPackage();

			// setup the delegates
			SetupSystemDelegates();

			// creating a new SMS panel
			CreateNewSMSPanel();
		}

		/// <summary>
		/// Constructor to be used while opening existing package
		/// </summary>
		/// <param name="Package">Reference to SMS Package Data Structure</param>
        public SMSMasterView(SMSPackage Package)
		{
			this.InitializeComponent();

			// get reference to SMSPackage
			sms_package = Package;

			// setup the delegates
			SetupSystemDelegates();

			// creating a new SMS panel
			CreateNewSMSPanel();

			// direct show summary view
			DoneButton_Click();
		}

		/// <summary>
		/// Creates a row and a scrollable panel in which, SMS Rules will be added
		/// </summary>
		private void CreateNewSMSPanel()
		{
			sms_panel = new SMSPanel(this);
			sms_panel.RuleItemClick += new SMSPanel.RuleItemClickHandler(sms_panel_RuleItemClick);
			sms_panel.MainLinkClick += new SMSPanel.ClickMainLinkHandler(sms_panel_MainLinkClick);

			scrlvwrSMSPanel.Content = sms_panel;

			// A new panel starts on the first step, so Back is disabled and Next is enabled.
			SetNavigationButtonEnableDisable(SMSPanel.Positions.NAMES_NOTES);
		}

		void sms_panel_MainLinkClick(object sender, RuleCategoryArgs rparam)
		{
			// Link navigation can jump to any step, so the buttons are recomputed from the panel's
			// current position.
			SetNavigationButtonEnableDisable(sms_panel.CurrentPosition);

			//Updated the opening tab block with package Information.
			if (SMSPackageNameChanged != null)
			{
				SMSPackageNameChanged(TabGUID, this.sms_package.Name);
			}
		}

		/// <summary>
		/// Rule in which user is currently in
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="rdata"></param>
		void sms_panel_RuleItemClick(object sender, RuleDataArgs rdata)
		{
			SetNavigationButtonEnableDisable(sms_panel.CurrentPosition);
		}

		/// <summary>
		/// Sets up system delegates
		/// </summary>
		private void SetupSystemDelegates()
		{
			// setup button delegate
			barControlButtons.DoneButton += DoneButton_Click;
			barControlButtons.CancelButton += CancelButton_Click;
			barControlButtons.NextButton += NextButton_Click;
			barControlButtons.BackButton += BackButton_Click;

			// setup menu delegates
			barMainMenu.SaveSMSFile += SaveSMSFile_Click;
			barMainMenu.AddRule += AddRule_Click;
			barMainMenu.DropRule += DropRule_Click;
			barMainMenu.PrintSMS += PrintSMS_Click;
			barMainMenu.EmailSMS += EmailSMS_Click;
		}
		/// <summary>
		/// Fires when smsSummaryLayOut smsConfigSummaryerys wizard start button
		/// </summary>
		public void smsSummaryLayOut_wizardStart()
		{
			// enabling and making visible ADD and DROP options
			barMainMenu.mnuAddRule.IsEnabled = true;

			// conditionally enabling drop rule if there are more than one rule exists
			if (sms_package.Rules.Count > 1)
				barMainMenu.mnuDropRule.IsEnabled = true;
			else
				barMainMenu.mnuDropRule.IsEnabled = false;

			barMainMenu.mnuAddRule.Visibility = Visibility.Visible;
			barMainMenu.mnuDropRule.Visibility = Visibility.Visible;


			// Both holders share grid row 1. The summary is hidden rather than collapsed here, and
			// the editor's visibility decides which one is seen.
			gdSMSSummaryholder.Visibility = Visibility.Hidden;
			grPackageConfigHosder.Visibility = Visibility.Visible;
			barControlButtons.Visibility = Visibility.Visible;

		}

		public void SMSLoadingInstructions_Clicked()
		{
			ConfigPopupDialog infoDialog = new ConfigPopupDialog();
			infoDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
			//set the dialog types based on requested information
			infoDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.SmsLoadingInstruction, "");
			infoDialog.ShowDialog();
		}

		public void PrintSMS_Click()
		{
			// Any exception here restores the default cursor and is shown to the user in a message.
			try
			{
				//Show Busy Cursor
				Mouse.OverrideCursor = Cursors.Wait;

				Scanner sms_scanner = ApplicationManager.GetManager().GetSMSScannerDOM(sms_package);
				// The modified date is stamped only on an unsaved package with a scanner. The
				// report dialog still gets the scanner even when it is null.
				if (!Sms_Package.GlobalData.IsSaved && sms_scanner != null)
				{
					sms_scanner.ConfigFileModifiedDate = DateTime.Now;
				}
				//Restore Default Cursor
				Mouse.OverrideCursor = Cursors.Arrow;

				//Show configuration summary report as it is printed
				ConfigPopupDialog configpopdlg = new ConfigPopupDialog();
				configpopdlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
				//set the dialog types based on requested information
				configpopdlg.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.SmsConfigSummaryReport, sms_scanner);
				configpopdlg.ShowDialog();
			}
			catch (Exception ex)
			{
				//Restore Default Cursor
				Mouse.OverrideCursor = Cursors.Arrow;
				MessageBox.Show(ex.Message);

			}
		}

		public void EmailSMS_Click()
		{
			//if the package is not complete then show a question dialog if the User wants to export
			if (!sms_package.IsComplete)
			{
				MessageDialog msgboxExport = new MessageDialog();
				msgboxExport.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SmsPackageIncompleteWhenExporting);
				msgboxExport.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
				msgboxExport.ShowDialog();

				// Any answer other than Yes, including closing the dialog, cancels the e-mail.
				if (msgboxExport.ActionType != GlobalEnumerations.MessageActionType.Yes)
				{
					return;
				}
			}


			//check if all the instruances in proper min version or not
			ShowMinimumSMSVersionDialog();

			// Show Busy Cursor
			Mouse.OverrideCursor = Cursors.Wait;

			//Copy attached package file to Email Attachment folder(Under Email Applicaton) and open it in Email Application
			if (ApplicationManager.GetManager().EmailSMSPackage(sms_package) == false)
			{
				//Error while Emailing the package
				MessageDialog msgEmail = new MessageDialog();
				msgEmail.SetMessageDialogType(GlobalEnumerations.MessageDialogType.EmailErrorForUser);
				msgEmail.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
				msgEmail.ShowDialog();
			}

			//Restore Default Cursor
			Mouse.OverrideCursor = Cursors.Arrow;
		}


		/// <summary>
		/// Checks if the SMS Package can be exported or not
		/// </summary>
		private void ShowMinimumSMSVersionDialog()
		{
			//show Version info
			MessageDialog msgVersionInfo = new MessageDialog();
			msgVersionInfo.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SmsPackageExportVersionInfo, sms_package.GlobalData.SupportedToolVersion);
			msgVersionInfo.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
			msgVersionInfo.ShowDialog();
		}

		/// <summary>
		/// Explicit Rule Drop Clicked from Application Menu
		/// </summary>
		private void DropRule_Click()
		{
			// asking confirmation from user before actually dropping the rule
			MessageDialog msgboxConfirm = new MessageDialog();
			msgboxConfirm.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SmsDropPreviousRuleFromSP);
			msgboxConfirm.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
			msgboxConfirm.ShowDialog();

			// if the user confirmed, then
			if (msgboxConfirm.ActionType == GlobalEnumerations.MessageActionType.OK)
			{
				// drop that rule
				sms_panel.RemoveRule();
			}
		}

		/// <summary>
		/// Drop Rule Clicked from rule itself
		/// </summary>
		/// <param name="rule_panel">Rule to be dropped out of the package</param>
		public void DropRule_Click(RulePanel rule_panel)
		{
			// asking confirmation from user before actually dropping the rule
			MessageDialog msgboxConfirm = new MessageDialog();
			msgboxConfirm.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SmsDropPreviousRuleFromSP);
			msgboxConfirm.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
			msgboxConfirm.ShowDialog();

			// if the user confirmed, then
			if (msgboxConfirm.ActionType == GlobalEnumerations.MessageActionType.OK)
			{
				// drop that rule
				sms_panel.RemoveRule(rule_panel);
			}
		}

		public void AddRule_Click()
		{
			// If the Last device is not valid or the user not changed the mode for the last device, Get Out of the ADD RULE button.
			if (sms_panel.SelectedRulePanel != null && !sms_panel.SelectedRulePanel.PopInvlidConfigFileMessage())
			{
				return;
			}

			// try add new rule
			SMSRule new_rule;
			// A false result means no rule was added. The user is shown the limit from
			// MaxRuleCount.
			if (sms_package.AddNewRule(out new_rule) == true)
			{
				// Show Busy Cursor
				Mouse.OverrideCursor = Cursors.Wait;

				// adding new rule in display
				sms_panel.AddNewRule(new_rule);

				// Restore Default Cursor
				Mouse.OverrideCursor = Cursors.Arrow;
			}
			else
			{
				// can't add another rule
				MessageDialog msgboxRestrictionNoMoreRules = new MessageDialog();
				msgboxRestrictionNoMoreRules.SetMessageDialogType(GlobalEnumerations.MessageDialogType.RestrictionNoMoreRules, sms_package.MaxRuleCount.ToString()); 
				msgboxRestrictionNoMoreRules.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
				msgboxRestrictionNoMoreRules.ShowDialog();
			}
		}

		/// <summary>
		/// Event to notify the mainview to updated the list of Recent Files .
		/// </summary>
		public event RefreshRecentFileDelegate RefreshRecentFiles;
		public delegate void RefreshRecentFileDelegate();


		public void SaveSMSFile_Click()
		{
			SaveSMSPackage();
		}

		/// <summary>
		/// Event to notify the mainview to updated header information .
		/// </summary>
		public event UpdateTabHeaderDelegate SMSPackageNameChanged;
        public delegate void UpdateTabHeaderDelegate(Guid GUID, string name);

		/// <summary>
		/// Prompts user to browse a file and save the SMS Package
		/// </summary>
		public bool SaveSMSPackage()
		{
			//if the package is not complete then show a question dialog if the User wants to export
			if (!sms_package.IsComplete)
			{
				MessageDialog msgboxExport = new MessageDialog();
				msgboxExport.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SmsPackageIncompleteWhenExporting);
				msgboxExport.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
				msgboxExport.ShowDialog();

				if (msgboxExport.ActionType != GlobalEnumerations.MessageActionType.Yes)
				{
					// Declining to save an incomplete package returns true, the same value as a
					// successful save.
					return true;
				}
			}

			// Suggest File Name
            string suggested_filename = "";
            string suggested_path = "";
            if (sms_package.Filename == "")
            {
                // For a new package the suggestion is the resource prefix, the package name, "_",
                // the day as year.month.day and ".smspkg". A package named "A" gives prefix + "A_"
                // + day + ".smspkg".
                suggested_filename = Properties.NGSMSViewRes.SmsPackage + sms_package.Name + "_" + System.DateTime.Now.ToString("yyyy.MM.dd") + ".smspkg";
                suggested_path = ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/smspackage/location");
            }
            else
            {
                // A package that already has a file suggests the same name and folder, so saving
                // again defaults to overwriting it.
                suggested_filename = System.IO.Path.GetFileName(sms_package.Filename);
                suggested_path = System.IO.Path.GetDirectoryName(sms_package.Filename);
            }

			// The version notice is always shown before the save dialog and cannot cancel the
			// save.
			ShowMinimumSMSVersionDialog();
			
			// Show Busy Cursor
			Mouse.OverrideCursor = Cursors.Wait; 
            
			string file_name = NGCommonDialogs.SaveSMSPackage(suggested_path, suggested_filename,
																		".smspkg",
																		ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/smspackage/filter"));
			
			// Restore Default Cursor
			Mouse.OverrideCursor = Cursors.Arrow;    

			// if filename is ok, then
			if (String.IsNullOrEmpty(file_name) == false)
			{
				//Updated the opening tab block with package Information.
				if (SMSPackageNameChanged != null)
				{
					SMSPackageNameChanged(TabGUID, this.sms_package.Name);
				}

				// reassigning filename which really can be used
				sms_package.Filename = file_name;

				// Mandatory Sequence
				GlobalEnumerations.IOReturnCodes ret_code = ApplicationManager.GetManager().SaveSMSPackage(sms_package, sms_package.Filename, true);

				// After Disk Transaction
				if (ret_code == GlobalEnumerations.IOReturnCodes.None)
				{
					// Notify to Refresh Recent File Menu List
					RefreshRecentFiles(); 
					// This stores the package Name, not the chosen path.
					_PackageFileName = sms_package.Name;
					return true;
				}
				else
				{
					MessageDialog msgbox = new MessageDialog();
					switch (ret_code)
					{
						case GlobalEnumerations.IOReturnCodes.Directory_Not_Found:
							msgbox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOExceptionDirectoryNotFound, GlobalEnumerations.IOCategory.SaveSmsPackage);
							break;
						case GlobalEnumerations.IOReturnCodes.Read_Only:
							msgbox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOExceptionReadOnly, GlobalEnumerations.IOCategory.SaveSmsPackage);
							break;
						case GlobalEnumerations.IOReturnCodes.Stream_Error:
							msgbox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOExceptionStreamError, GlobalEnumerations.IOCategory.SaveSmsPackage);
							break;
						// Proceed is reported to the user as permission denied.
						case GlobalEnumerations.IOReturnCodes.Proceed:
							msgbox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOExceptionPermissionDenied, GlobalEnumerations.IOCategory.SaveSmsPackage);
							break;
						case GlobalEnumerations.IOReturnCodes.Write_Error:
							msgbox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOExceptionWriteError, GlobalEnumerations.IOCategory.SaveSmsPackage);
							break;
						case GlobalEnumerations.IOReturnCodes.FileWriteTransactionCancelledByUser:
							msgbox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOExceptionTransactionCancelled, GlobalEnumerations.IOCategory.SaveSmsPackage);
							break;
						// Unlisted return codes are reported as a write error.
						default:
							msgbox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOExceptionWriteError, GlobalEnumerations.IOCategory.SaveSmsPackage);
							break;
					}

					msgbox.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
					msgbox.ShowDialog();
					msgbox = null;
					return false;
				}
			}
			// The dialog returned a null or empty name, meaning nothing was written; this returns
			// false, as a failed write does.
			return false;
		}

		/// <summary>
		/// Event Handler when Next Button is clicked for SMS SubPanels
		/// </summary>
		private void NextButton_Click()
		{
			// asking sms_panel function to use other logic to fetch next position
			SMSPanel.Positions current_position = sms_panel.BackNext(true);

			// enabling - disabling navigation buttons
			SetNavigationButtonEnableDisable(current_position);
		}

		/// <summary>
		/// Event Handler when Back Button is clicked for SMS SubPanels
		/// </summary>
		private void BackButton_Click()
		{
			// asking sms_panel function to use other logic to fetch previous position
			SMSPanel.Positions current_position = sms_panel.BackNext(false);

			// enabling - disabling navigation buttons
			SetNavigationButtonEnableDisable(current_position);
		}

		/// <summary>
		/// Sets the enable-disable mode for Navigation buttons Back and Next
		/// </summary>
		/// <param name="position">Position in the rule</param>
		private void SetNavigationButtonEnableDisable(SMSPanel.Positions position)
		{
			// Only the first and last positions disable a button. Every position between them
			// enables both.
			switch (position)
			{
				// if user is on starting position
				case SMSPanel.Positions.NAMES_NOTES:
					// disabling back
					barControlButtons.btnBackWizard.IsEnabled = false;
					// enabling next
					barControlButtons.btnNextWizard.IsEnabled = true;
					break;

				// if user is on ending position
				case SMSPanel.Positions.LOAD_PRINT:
					// disabling next
					barControlButtons.btnNextWizard.IsEnabled = false;
					// enabling back
					barControlButtons.btnBackWizard.IsEnabled = true;
					break;

				// if user is in middle
				default:
					// enabling next
					barControlButtons.btnNextWizard.IsEnabled = true;
					// enabling back
					barControlButtons.btnBackWizard.IsEnabled = true;
					break;
			}
		}

		/// <summary>
		/// Event Handler when Done Button is clicked
		/// </summary>
		private void DoneButton_Click()
		{
			// If the Last device is not valid or the user not changed the mode for the last device, leave the Done button without action.
			if (sms_panel.SelectedRulePanel != null && !sms_panel.SelectedRulePanel.PopInvlidConfigFileMessage())
			{
				return;
			}
			
			// Remove Add and Drop rule options
			barMainMenu.mnuAddRule.IsEnabled = false;
			barMainMenu.mnuAddRule.Visibility = Visibility.Collapsed;
			barMainMenu.mnuDropRule.IsEnabled = false;
			barMainMenu.mnuDropRule.Visibility = Visibility.Collapsed;

			// make invisible package config holder i.e all three subpanels, this is kind of package properties editor
			grPackageConfigHosder.Visibility = Visibility.Collapsed;

			// make invisible back-next-done buttons
			barControlButtons.Visibility = Visibility.Collapsed;

			// show summary of package
			gdSMSSummaryholder.Visibility = Visibility.Visible;

			// if there no such a data then create a summary item
			if (smsSummaryViewLayOut == null)
			{
				smsSummaryViewLayOut = new SMSSummaryViewLayout();
				
				//binding the event for wizard start 
				smsSummaryViewLayOut.wizardStart +=new SMSSummaryViewLayout.WizarStart(smsSummaryLayOut_wizardStart);
				
			}

			// if there is no such a data then create a resizable user control and binding events.
			if (smsSummaryItem == null)
			{
				// This clears any earlier item before the single summary item is added.
				smsSummaryViewLayOut.smsConfigSummary.stkpnlSummaryItem.Children.Clear();
				smsSummaryItem = new SMSSummaryContentItem(sms_panel);
				smsSummaryItem.Padding = new Thickness(10, 10, 10, 10);
				
				smsSummaryViewLayOut.smsConfigSummary.stkpnlSummaryItem.Children.Add(smsSummaryItem);

				smsSummaryItem.SMSSummaryListViewAction +=new SMSSummaryContentItem.SMSSummaryListViewActions(smsSummaryItem_SMSSummaryListViewAction);
			}
			else
			{ 
				// On later visits the existing item is refreshed rather than rebuilt, which keeps
				// its handler subscription single.
				smsSummaryItem.Update();
			}

			// clear all children of holder
			gdSMSSummaryholder.Children.Clear();
			// adding in in the current stage of package config layout, which is grPackageConfigHosder
			gdSMSSummaryholder.Children.Add(smsSummaryViewLayOut);

		}

		void smsSummaryItem_SMSSummaryListViewAction(int ItemNumber)
		{
			// The view is switched back to the editor before ShowUI, so the requested item appears
			// in a visible panel.
			smsSummaryLayOut_wizardStart();
			sms_panel.ShowUI(ItemNumber);
		}

		/// <summary>
		/// Event Handler when Cancel Button is clicked
		/// </summary>
		private void CancelButton_Click()
		{
		}

        private void ucSMSMasterView_Loaded(object sender, RoutedEventArgs e)
        {
        }

    }
}
