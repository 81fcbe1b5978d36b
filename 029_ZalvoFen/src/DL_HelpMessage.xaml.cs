/*
 * Code-behind for a view whose only button raises an NGMessageRoutedEvent with NGMessageBoxCancel,
 * leaving an ancestor handler to close the view.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
	public partial class DL_HelpMessage : UserControl
	{
		public DL_HelpMessage()
		{
			this.InitializeComponent();
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NGMessageBoxCancel);
		}

		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
			args.Action = action;
			args.RoutedEvent = ZalvoFen.NGMessageRoutedEvents.NGMessageRoutedEvent;
			RaiseEvent(args);
		}
	}
}
