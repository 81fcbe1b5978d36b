/*
 * User control that shows a minimum SMS version message, copies its text to the clipboard, and on
 * cancel raises a routed event carrying the Panic action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using MeltaLor;


namespace ZalvoFen
{
	public partial class MessageSMSMinVersion : UserControl
	{
		public MessageSMSMinVersion()
		{
			this.InitializeComponent();
		}

		public void SetSMSVersion(string version)
		{
			SMSMinVersion.Text = version;
			// The second version is fixed here rather than taken from the caller.
			SMSLinuxVersion.Text = "1.3.1-25";
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Panic);
		}

		private void btnCopy_Click(object sender, RoutedEventArgs e)
		{
			// Title, blank line, then the text parts and both versions joined by single spaces.
			Clipboard.SetText(tbkMessageTitle.Text + Environment.NewLine + Environment.NewLine +
				lbPart1.Text + " " + SMSMinVersion.Text + " " + lbPart2.Text + " " + SMSLinuxVersion.Text + " " + lbPart3.Text + " " + lbPart4.Text);
		}

		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();

			args.Action = action;
			args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
			// The event routes up the element tree, so an ancestor handler decides what happens.
			this.RaiseEvent(args);
		}
	}
}
