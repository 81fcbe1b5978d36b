/*
 * Message dialog content with two actions: Cancel raises the shared message routed event carrying
 * a cancel action, and Copy puts the shown topic and its five step texts on the clipboard as one
 * block. Every button ends in the same private helper, so a host listening for that routed event
 * learns which action was chosen.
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
	public partial class MessageADFUpgradeToADF2 : UserControl
	{

		public MessageADFUpgradeToADF2()
		{
			// Required to initialize variables
			InitializeComponent();

			
		}

		private void BtnCancel_Click(object sender, RoutedEventArgs e)
		{
			// Cancel is the only action this content reports to its host.
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.cancel);
		}
		
		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			// Create the event lauched on this component
			NGMessageRoutedEventArgs eventar = new NGMessageRoutedEventArgs();

			// Populated it with the needed information
			eventar.Action = action;
			// The event identity must be set before raising, because WPF's RaiseEvent throws when
			// the args carry no routed event.
			eventar.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

			// Launch the event
			RaiseEvent(eventar);
		}

		private void BtnCopy_Click(object sender, RoutedEventArgs e)
		{
			// For topic "T" and steps "a" to "e", the copied text is "T", a blank line, the steps
			// one per line, then a blank line.
			Clipboard.SetText(
					this.tbkUserMessageTopic.Text + Environment.NewLine + Environment.NewLine +
					this.tbkUserMessageStep1.Text + Environment.NewLine +
					this.tbkUserMessageStep2.Text + Environment.NewLine +
					this.tbkUserMessageStep3.Text + Environment.NewLine +
					this.tbkUserMessageStep4.Text + Environment.NewLine +
					this.tbkUserMessageStep5.Text + Environment.NewLine + Environment.NewLine
				); 
		}
	}

}
