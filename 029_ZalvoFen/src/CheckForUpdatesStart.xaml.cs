/*
 * Code-behind for a user control that loads its markup and answers one button click by opening a
 * modal message dialog set up as the updates network requirements prompt.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using NGCheckForUpdates;
using NGHelp;
using NGReportGen;
using DorriLia;

using MeltaLor;
using GlobalEnumerations = MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
	public partial class CheckForUpdatesStart : UserControl
	{

		public CheckForUpdatesStart()
		{
			// Required to initialize variables
			InitializeComponent();
		}
		private void btnNetworkReqrmnts_Click(object sender, RoutedEventArgs e)
		{
			MessageDialog dlgMsg = new MessageDialog();
			dlgMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.UpdatesNetworkRequirementsPrompt, null);
			// The as-cast yields null when the main window object is not a Window, which leaves
			// the dialog without an owner.
			dlgMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
			dlgMsg.ShowDialog();
		}
	}
}
