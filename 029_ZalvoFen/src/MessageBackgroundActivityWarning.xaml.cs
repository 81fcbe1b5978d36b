/*
 * Waiting content that watches a background plugin download. The constructor starts a background
 * thread, which polls the application manager's download status until the download ends or the
 * user cancels. It then goes back to the UI thread and raises acceptActionTimeout if the last poll
 * saw zero matching plugins, or cancel otherwise. The Cancel button sets a flag shared with that
 * thread and raises cancel at once, and the flag stops the thread from raising a second event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Threading;


using MeltaLor;

using System.Threading;

using DorriLia;

namespace ZalvoFen
{
	public partial class MessageBackgroundActivityWarning : UserControl
	{
		MeltaLor.RSMScanner scanner;

		/// <summary>
		/// The flag is volatile so the worker's loop sees the UI thread's write on its next check.
		/// </summary>
		private volatile bool cancelled;

		public MessageBackgroundActivityWarning(MeltaLor.RSMScanner targetScanner)
		{
			// Required to initialize variables
			InitializeComponent();

			scanner = targetScanner;

			Thread thread = new Thread(this.DownloadExactMatchingPlugin);

			// A background thread does not keep the process alive if the application exits while
			// the poll is running.
			thread.IsBackground = true;
			thread.Start();
		}

		

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			cancelled = true;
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

		private void DownloadExactMatchingPlugin()
		{
			// If the status reports false on the first check, the loop never runs, this stays
			// false, and the result is cancel.
			bool ExactMatchPluginNotDownloaded = false;

			DorriLia.ApplicationManager manager = DorriLia.ApplicationManager.GetManager();
			
			//Wait until Plugin download is finished
			while(!cancelled && manager.RSMControl.GetBackgroundPluginDownloadStatus())
			{
				//match count is 0
				if(manager.RSMControl.MatchingPluginFound == 0)
				{
					// Only the last iteration counts: a zero count followed by a nonzero count
					// leaves this false.
					ExactMatchPluginNotDownloaded = true;
				}
				else
				{
					ExactMatchPluginNotDownloaded = false;
				}
			}

			//Plugin download is finished
			if(ExactMatchPluginNotDownloaded)
			{
				// RaiseEvent must run on the thread that owns this control, and Invoke blocks the
				// worker until the event is handled.
				this.Dispatcher.Invoke(new Action(() =>
				{
					// The user may cancel after the loop ends, and this check stops a second event
					// after that cancel.
					if (cancelled) return;
					RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.acceptActionTimeout);
				}));
			}
			else //exact plugin download is complete
			{
				this.Dispatcher.Invoke(new Action(() =>
				{
					if (cancelled) return;
					RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.cancel);
				}));
			}
		}
	}

}
