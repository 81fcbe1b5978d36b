/*
 * A WPF message control that shows text with an optional icon and up to four buttons, and reports
 * which button was pressed through NGMessageRoutedEvent. Callers set DialogStyles to reveal one of
 * three icons and ButtonActions to pick button labels and visibility. Both setters write private
 * fields that the read-only properties expose to XAML bindings, with the control as its own
 * DataContext. The click handlers read ButtonActions again to turn a button into a
 * MessageActionType, so the labels and the reported actions stay in step. MessageContent is what
 * the copy button puts on the clipboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ZalvoFen.Properties;
using MeltaLor;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls.Primitives;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for ErrorInfoWarningDialog.xaml
    /// </summary>
    public partial class ErrorInfoWarningDialog : UserControl
    {
        #region Enumerations
        /// <summary>
        /// Each value selects a button layout in the ButtonActions setter and the result reported
        /// by the click handlers.
        /// </summary>
        public enum ButtonAction
        {
            Ok = 0,
            OkCancel = 1,
            OkCopyToClipboard = 2,
            OkCancelCopyToClipboard = 3,
            /// <summary>
            /// The labels come from the LoadToScanner, Cancel and SaveToPc resources, not Ok, No
            /// and Cancel. Clicks still report Ok, Cancel and, for the third button, No.
            /// </summary>
            OkNoCancel = 4,
            YesNo = 5,
            YesNoCopyToClipboard = 6
        }

        /// <summary>
        /// None matches no case in the DialogStyles setter, so no icon is changed.
        /// </summary>
        public enum DialogStyle
        {
            None = 0,
            Information = 1,
            Error = 2,
            Warning = 3
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// These defaults apply until ButtonActions is set: Ok and Cancel labels, Cancel visible,
        /// third and copy buttons collapsed. Clicks still report Ok and Cancel, because the unset
        /// buttonActions field is Ok (0).
        /// </summary>
        private string primaryButtonContent = ZalvoFenRes.Ok3;
        private string secondaryButtonContent = ZalvoFenRes.Cancel89;
        private string teritaryButtonContent = ZalvoFenRes.No12;
        /// <summary>
        /// The MessageIcon property returns this image, and nothing in this class assigns it again.
        /// </summary>
        private BitmapImage imageSource = new BitmapImage();
        private Visibility teritaryButtonVisibility = Visibility.Collapsed;
        private Visibility copyButtonVisisbility = Visibility.Collapsed;
        private DialogStyle dialogStyle;
        private ButtonAction buttonActions;
        private Visibility secondaryButtonVisibility = Visibility.Visible;
        #endregion

        #region Public Variables
        /// <summary>
        /// Only this class can read these values. MessageContent is read by the copy handler.
        /// </summary>
        public string Title { private get; set; }
        public string MessageContent { private get; set; }

        public DialogStyle DialogStyles
        {
            private get { return dialogStyle; }
            // The setter only makes the matching image Visible. It does not collapse an icon that
            // an earlier value showed.
            set
            {
                dialogStyle = value;
                switch (dialogStyle)
                {
                    case DialogStyle.Information:
                        imgInfo.Visibility = Visibility.Visible;
                        break;
                    case DialogStyle.Error:
                        imgError.Visibility = Visibility.Visible;
                        break;
                    case DialogStyle.Warning:
                        imgWarning.Visibility = Visibility.Visible;
                        break;
                }
            }
        }

        public ButtonAction ButtonActions
        {
            private get { return buttonActions; }
            set
            {
                buttonActions = value;
                // Each case changes only the fields it names, and the DataContext is assigned
                // again afterwards so the bindings read the new values. Setting the property
                // again does not reset what an earlier case changed.
                switch (buttonActions)
                {
                    // Only this case collapses the secondary button, so the dialog shows a single
                    // Ok button.
                    case ButtonAction.Ok:
                        {
                            primaryButtonContent = ZalvoFenRes.Ok3;
                            secondaryButtonVisibility = Visibility.Collapsed;
                        }
                        break;
                    case ButtonAction.OkCancel:
                        {
                            primaryButtonContent = ZalvoFenRes.Ok3;
                            secondaryButtonContent = ZalvoFenRes.Cancel89;
                        }
                        break;
                    case ButtonAction.OkCopyToClipboard:
                        {
                            primaryButtonContent = ZalvoFenRes.Ok3;
                            copyButtonVisisbility = Visibility.Visible;
                        }
                        break;
                    case ButtonAction.OkCancelCopyToClipboard:
                        {
                            primaryButtonContent = ZalvoFenRes.Ok3;
                            secondaryButtonContent = ZalvoFenRes.Cancel89;
                            copyButtonVisisbility = Visibility.Visible;
                        }
                        break;
                    case ButtonAction.OkNoCancel:
                        {
                            primaryButtonContent = ZalvoFenRes.LoadToScanner;
                            secondaryButtonContent = ZalvoFenRes.Cancel89;
                            teritaryButtonContent = ZalvoFenRes.SaveToPc114;
                            // This is the only case that shows the third button. Its click always
                            // reports No.
                            teritaryButtonVisibility = Visibility.Visible;
                        }
                        break;
                    case ButtonAction.YesNo:
                        {
                            primaryButtonContent = ZalvoFenRes.BtnYES;
                            secondaryButtonContent = ZalvoFenRes.BtnNO;
                        }
                        break;
                    case ButtonAction.YesNoCopyToClipboard:
                        {
                            primaryButtonContent = ZalvoFenRes.BtnYES;
                            secondaryButtonContent = ZalvoFenRes.BtnNO;
                            copyButtonVisisbility = Visibility.Visible;
                        }
                        break;
                }
                // The fields raise no change notification, and assigning the same DataContext
                // again would not refresh anything. Passing through null makes every binding
                // re-read the properties.
                this.DataContext = null;
                this.DataContext = this;
            }
        }

        /// <summary>
        /// These getters exist for the XAML bindings and reflect the current field values.
        /// </summary>
        public BitmapImage MessageIcon
        {
            get { return imageSource; }
        }

        public string PrimaryButtonContent
        {
            get { return primaryButtonContent; }
        }

        public string SecondaryButtonContent
        {
            get { return secondaryButtonContent; }
        }

        public string TeritaryButtonContent
        {
            get { return teritaryButtonContent; }
        }

        public Visibility SecondaryButtonVisibility
        {
            get { return secondaryButtonVisibility; }
        }

        public Visibility TeritaryButtonVisibility
        {
            get { return teritaryButtonVisibility; }
        }

        public Visibility CopyButtonVisibility
        {
            get { return copyButtonVisisbility; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Binding to itself makes the default field values visible at once, before any caller sets
        /// ButtonActions.
        /// </summary>
        public ErrorInfoWarningDialog()
        {
            InitializeComponent();
            this.DataContext = this;
        }
        #endregion

        #region Event Handlers
        private void btnPrimary_Click(object sender, RoutedEventArgs e)
        {
            // YesNo and YesNoCopyToClipboard map the primary button to Yes. Every other case
            // reports Ok.
            switch (ButtonActions)
            {
                case ButtonAction.YesNo:
                case ButtonAction.YesNoCopyToClipboard:
                    RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);                    
                    break;
                default:
                    RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Ok);                    
                    break;
            }
        }

        private void btnSecondary_Click(object sender, RoutedEventArgs e)
        {
            // YesNo and YesNoCopyToClipboard map the secondary button to No. Every other case
            // reports Cancel.
            switch (ButtonActions)
            {
                case ButtonAction.YesNo:
                case ButtonAction.YesNoCopyToClipboard:
                    RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.No);
                    break;
                default:
                    RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
                    break;
            }
        }

        /// <summary>
        /// The switch has only a default branch, so this button reports No whatever ButtonActions
        /// holds.
        /// </summary>
        private void btnTeritary_Click(object sender, RoutedEventArgs e)
        {
            switch (ButtonActions)
            {                
                default:
                    RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.No);                    
                    break;
            }  
        }

        /// <summary>
        /// Copies the text from the message dialogue box to the clipboard.
        /// </summary>
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // If MessageContent was never set, it is null and Clipboard.SetText throws
            // ArgumentNullException.
            Clipboard.SetText(MessageContent);
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// rise NGMessageDialogRoutedEvent
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // The result travels as routed event args raised from this control, so an ancestor
            // handling NGMessageRoutedEvent receives the action with this control as the source.
            NGMessageRoutedEventArgs dialogResult = new NGMessageRoutedEventArgs();
            dialogResult.Action = action;
            dialogResult.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(dialogResult);
        }
        #endregion
    }
}
