/*
 * Confirmation content whose OK button is gated by a checkbox: checking it enables OK and
 * unchecking it disables OK again. OK and Cancel each raise the shared message routed event, with
 * an ok or a cancel action, through the private helper at the end of the class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;


using MeltaLor;


namespace ZalvoFen
{
	public partial class MessageADFLossOfDataError : UserControl
	{
		public MessageADFLossOfDataError()
		{
			// Required to initialize variables
			InitializeComponent();
		}

		private void CheckBox_Checked(object sender, RoutedEventArgs e)
		{
			// Enabling the button here is what lets the user reach the ok action.
			ClearOkButton.IsEnabled = true;
		}

		private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			// Disabling again means a later uncheck withdraws the OK choice until the box is
			// ticked once more.
			ClearOkButton.IsEnabled = false;
		}

		private void ClearOkButton_Click(object sender, RoutedEventArgs e)
		{
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.ok);
		}
		private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
		{
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.cancel);
		}
		/// <summary>
		/// The action value is the only thing that tells the host whether OK or Cancel closed this
		/// content.
		/// </summary>
		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			// Create the event lauched on this component
			NGMessageRoutedEventArgs eventar = new NGMessageRoutedEventArgs();

			// Populated it with the needed information
			eventar.Action = action;
			eventar.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

			// Launch the event
			RaiseEvent(eventar);
		}
	}

}
