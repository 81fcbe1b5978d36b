using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;


using MeltaLor;


namespace ZalvoFen
{
	public partial class MessageAdfNoCompatiblePluginError : UserControl
	{
		

		public MessageAdfNoCompatiblePluginError()
		{
			// Required to initialize variables
			InitializeComponent();
		}

		/// <summary>
		/// Handler wired to btnClose in the XAML.
		/// </summary>
		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			// The single Close button maps to cancel; this panel offers no other choice.
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.cancel);
		}

		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			// Create the event lauched on this component
			NGMessageRoutedEventArgs eventar = new NGMessageRoutedEventArgs();

			// Populated it with the needed information
			eventar.Action = action;
			// Shared routed event, so the hosting dialog handles this panel exactly like the other
			// messages.
			eventar.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

			// Launch the event
			RaiseEvent(eventar);
		}
	}

}
