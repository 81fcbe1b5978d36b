using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;


using MeltaLor;


namespace ZalvoFen
{
	public partial class MessageActionNotAddedError : UserControl
	{
		

		public MessageActionNotAddedError()
		{
			// Required to initialize variables
			InitializeComponent();
		}

		

		

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			// Cancel is the only action this panel can report.
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.cancel);
		}

		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			// Create the event lauched on this component
			NGMessageRoutedEventArgs eventar = new NGMessageRoutedEventArgs();

			// Populated it with the needed information
			eventar.Action = action;
			// Shared routed event, so the host handles this panel like every other message.
			eventar.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

			// Launch the event
			RaiseEvent(eventar);
		}
	}

}
