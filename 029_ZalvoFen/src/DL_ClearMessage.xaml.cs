/*
 * Code-behind for a confirmation view with OK and Cancel buttons. Each click becomes an
 * NGMessageRoutedEvent raised from this control, carrying NGMessageBoxOk or NGMessageBoxCancel, so
 * an ancestor handling that event decides what follows.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
	public partial class DLClearMessage
	{
		public DLClearMessage()
		{
			this.InitializeComponent();
		}

		private void ClearOkButton_Click(object sender, RoutedEventArgs e)
		{
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NGMessageBoxOk);
		}

		private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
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
