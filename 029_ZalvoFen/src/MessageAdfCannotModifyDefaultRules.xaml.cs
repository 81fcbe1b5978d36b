using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;


using MeltaLor;


namespace ZalvoFen
{
	public partial class MessageAdfCannotModifyDefaultRules : UserControl
	{
		

		public MessageAdfCannotModifyDefaultRules()
		{
			// Required to initialize variables
			InitializeComponent();
		}

		/// <summary>
		/// Handler wired to btnClose in the XAML.
		/// </summary>
		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			// Close is the only button on this panel, and it reports cancel, so the host sees the
			// same action as any other dismissed message.
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.cancel);
		}

		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			// Create the event lauched on this component
			NGMessageRoutedEventArgs eventar = new NGMessageRoutedEventArgs();

			// Populated it with the needed information
			eventar.Action = action;
			// The event is identified by the shared NGMessageRoutedEvent, so one handler on an
			// ancestor element can serve every message panel.
			eventar.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

			// Launch the event
			RaiseEvent(eventar);
		}
	}

}
