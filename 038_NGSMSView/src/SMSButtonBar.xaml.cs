using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NGSMSView
{
    /// <summary>
    /// The ButtonBar control for SMS
    /// </summary>
    public partial class SMSButtonBar : UserControl
    {
        #region Class Members

        /// <summary>
        /// Delegate for BackButton
        /// </summary>
        public delegate void BackButtonDelegate();

        /// <summary>
        /// Delegate for NextButton
        /// </summary>
        public delegate void NextButtonDelegate();

        /// <summary>
        /// Delegate for DoneButton
        /// </summary>        
        public delegate void DoneButtonDelegate();

        /// <summary>
        /// Delegate for CancelButton
        /// </summary>
        public delegate void CancelButtonDelegate();

        #endregion Class Members

        #region Events

        /// <summary>
        /// Called when the Back button is clicked
        /// </summary>
        public event BackButtonDelegate BackButton;

        /// <summary>
        /// Called when the Next button is clicked
        /// </summary>
        public event NextButtonDelegate NextButton;

        /// <summary>
        /// Called when the Done button is clicked
        /// </summary>
        public event DoneButtonDelegate DoneButton;

        /// <summary>
        /// Called when the Cancel button is clicked
        /// </summary>
        public event CancelButtonDelegate CancelButton;

        #endregion Events

        #region Constructors

        /// <summary>
        /// Default constructor for SMSButtonBar
        /// </summary>
        public SMSButtonBar()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Back button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBackWizard_Click(object sender,RoutedEventArgs e)
        {
            // Each handler invokes its event directly; if no subscriber is attached, the event is
            // null and the click throws a NullReferenceException. Every wizard host must subscribe
            // to all four events.
            BackButton();
        }

        /// <summary>
        /// Next button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextWizard_Click(object sender, RoutedEventArgs e)
        {
            // Same rule as Back: NextButton needs a subscriber before this button is clicked.
            NextButton();
        }

        /// <summary>
        /// Done button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDoneWizard_Click(object sender, RoutedEventArgs e)
        {
            // Same rule: DoneButton needs a subscriber.
            DoneButton();
        }

        /// <summary>
        /// Cancel button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelWizard_Click(object sender, RoutedEventArgs e)
        {
            // Same rule: CancelButton needs a subscriber.
            CancelButton();
        }

        #endregion Methods
    }
}
