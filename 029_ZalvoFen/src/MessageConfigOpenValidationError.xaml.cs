/*
 * Code-behind for a validation error message that shows a configuration file name and offers only
 * Cancel. The host sets the name through SetConfigurationFileName, and the Cancel click is
 * reported outward as an NGMessageRoutedEvent with the Cancel action.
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
	public partial class MessageConfigOpenValidationError : UserControl
	{
		public void SetConfigurationFileName(string FileName)
		{
			// Clearing first makes each call replace the shown name instead of appending to it, so
			// calling this twice shows only the second name.
			spnFileName.Inlines.Clear();
			spnFileName.Inlines.Add(FileName);
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
		}
		/// <summary>
		/// This control's only outgoing signal: the action rides in the args and handlers
		/// registered for NGMessageRoutedEvent receive it.
		/// </summary>
		private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
		{
			NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
			args.Action = action;
			args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
			RaiseEvent(args);
		}

		public MessageConfigOpenValidationError()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
