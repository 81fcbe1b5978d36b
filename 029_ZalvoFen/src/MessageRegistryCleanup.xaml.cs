/*
 * Code-behind for a control that asks whether to run a registry cleanup and reports the user's
 * choice by raising a shared routed message event for the host to handle. Choosing yes sets the
 * busy flag first. It then runs the cleanup through the dispatcher under a wait cursor and raises
 * YES. Close raises CLOSE, and copy puts both text blocks on the clipboard.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    public partial class MessageRegistryCleanup : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanges(string PropertyName)
        {
            // The null check skips raising when no listener is attached yet, for example before
            // any binding has subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyName));
        }

        #region Busy icon visibility
        //Business property.
        private Visibility _BusyIcon = Visibility.Collapsed;
        /// <summary>
        /// Notifies on every set, even when the value is unchanged. The busy indicator reads it
        /// through the DataContext set in the constructor.
        /// </summary>
        public Visibility BusyIcon
        {
            get { return _BusyIcon; }
            set
            {
                _BusyIcon = value;
                NotifyPropertyChanges("BusyIcon");
            }
        }
        #endregion

        public MessageRegistryCleanup()
        {
            InitializeComponent();
            // Only the busy indicator gets this control as its DataContext, so its bindings to
            // BusyIcon resolve here.
            ucBusyIndicator.DataContext = this;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CLOSE);
        }

        /// <summary>
        /// Builds args that carry the chosen action and the shared NGMessageRoutedEvent id, then
        /// raises them from this control so the host can tell which button was pressed.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newArgs = new NGMessageRoutedEventArgs();
            newArgs.Action = action;
            newArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            base.RaiseEvent(newArgs);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Joins the two text blocks with a blank line between them: "A" and "B" become A, two
            // newlines, B.
            System.Windows.Clipboard.SetText(tbkUserMessage.Text + System.Environment.NewLine + System.Environment.NewLine + tbkUSBErrorMessage.Text);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            BusyIcon = Visibility.Visible;
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(delegate
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                DorriLia.ApplicationManager.GetManager().StartRegistryCleanUp();
                // The cursor goes back to Arrow only after StartRegistryCleanUp returns, and YES
                // is raised after that.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.YES);
            }
                    ));
        }
    }
}
