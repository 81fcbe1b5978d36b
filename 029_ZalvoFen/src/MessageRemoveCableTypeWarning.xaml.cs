/*
 * Code-behind for a yes/no warning about removing a cable type. Each button raises an
 * NGMessageRoutedEvent whose action is Yes or No, and the host decides what to do with that
 * answer.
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
	public partial class MessageRemoveCableTypeWarning : UserControl
	{

		public MessageRemoveCableTypeWarning()
		{
			// Required to initialize variables
			InitializeComponent();
		}
		/// <summary>
		/// No maps to MessageActionType.No; swapping the values in these two handlers would reverse
		/// the user's answer.
		/// </summary>
		private void btnNo_Click(object sender, RoutedEventArgs e)
		{
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.No);
		}

		private void btnYes_Click(object sender, RoutedEventArgs e)
		{
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);
		}
		/// <summary>
		/// Builds the args with the chosen action and the shared NGMessageRoutedEvent identity,
		/// then raises it from this control.
		/// </summary>
		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
			args.Action = action;
			args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
			RaiseEvent(args);
		}

	}
}
