/*
 * Code-behind for a prompt with Cancel and Continue buttons. Each click becomes an
 * NGMessageRoutedEvent carrying the matching action, so whatever hosts this control can learn the
 * user's choice by handling that event, without a reference to the buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using NGHelp;
using NGCompositeControls;

using MeltaLor;
using GlobalEnumerations = MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
	public partial class MessageCheckForUpdatesPrompt : UserControl
	{
		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
		}

		private void btnContinue_Click(object sender, RoutedEventArgs e)
		{
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Continue);
		}
		/// <summary>
		/// Both click handlers share this helper, so the only difference between them is the action
		/// value stored in the args.
		/// </summary>
		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
			args.Action = action;
			// RaiseEvent uses this field to decide which event's handlers to call, so it must be
			// set before raising.
			args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
			RaiseEvent(args);
		}

		public MessageCheckForUpdatesPrompt()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
