using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;


using MeltaLor;


namespace ZalvoFen
{
	public partial class MessageAdfRuleTooLargeError : UserControl
	{
		public MessageAdfRuleTooLargeError()
		{
			// Required to initialize variables
			InitializeComponent();
		}

		private void ClearOkButton_Click(object sender, RoutedEventArgs e)
		{
			// This panel reports close rather than cancel, so the host can tell the two kinds of
			// dismissal apart.
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.close);
		}

		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			// Create the event lauched on this component
			NGMessageRoutedEventArgs eventar = new NGMessageRoutedEventArgs();

			// Populated it with the needed information
			eventar.Action = action;
			// Shared routed event, handled by the host like every other message panel.
			eventar.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

			// Launch the event
			RaiseEvent(eventar);
		}
	}

}
