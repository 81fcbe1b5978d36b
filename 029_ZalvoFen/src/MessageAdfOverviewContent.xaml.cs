/*
 * Message content whose constructor decides whether a "do not show" checkbox is visible. Its
 * single confirm button reports confirm when that box is ticked and cancel otherwise, through the
 * shared message routed event.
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
	public partial class MessageAdfOverviewContent : UserControl
	{

		/// <summary>
		/// When showFullMessage is false, the checkbox becomes Hidden rather than Collapsed, so it
		/// still keeps its layout space.
		/// </summary>
		public MessageAdfOverviewContent(bool showFullMessage)
		{
			// Required to initialize variables
			InitializeComponent();

			if(true == showFullMessage)
			{
				cbDoNotShow.Visibility = Visibility.Visible;
			}
			else
			{
				cbDoNotShow.Visibility = Visibility.Hidden;
			}
		}

		private void btnPopupConfirm_Click(object sender, RoutedEventArgs e)
		{
			// IsChecked is a nullable bool, so an unchecked or indeterminate box compares unequal
			// to true and yields cancel.
			if(true == cbDoNotShow.IsChecked)
				RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.confirm);
			else
				RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.cancel);
		}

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
