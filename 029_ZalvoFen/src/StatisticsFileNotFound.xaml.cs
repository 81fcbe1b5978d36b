namespace ZalvoFen 
{
	using System.Windows.Controls;

	using static MeltaLor.GlobalEnumerations;

    public partial class StatisticsFileNotFound : UserControl
    {
		#region Constructors and Destructor:

		/// <summary>
		/// Default constructor
		/// </summary>
		public StatisticsFileNotFound()
		{
			InitializeComponent();
		}

	    #endregion

		#region Methods:

		/// <summary>
		/// Ok case raise the message dialog routed event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClearOkButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// OK and Cancel only raise a routed event. The host that handles it decides what
			// happens and closes the dialog.
			this.RaiseNGMessageDialogRoutedEvent(MessageActionType.Ok);
		}

		/// <summary>
		/// Cancel case close the message dialog only
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClearCancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.RaiseNGMessageDialogRoutedEvent(MessageActionType.Cancel);
		}

		/// <summary>
		/// to raise the Routed Event 
		/// </summary>
		/// <param name="action"></param>
		private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
		{
			NGMessageRoutedEventArgs routedEvent = new NGMessageRoutedEventArgs();
			routedEvent.Action = action;
			// The event is a shared routed event, so handlers up the element tree can catch it.
			// Action tells them which button was pressed.
			routedEvent.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
			RaiseEvent(routedEvent);
		}

	    #endregion
    }
}
