using System.Windows;
using System.Windows.Controls;

namespace NGConfigTabContent
{
    /// <summary>
    /// MigrateButtonBar class for the migration wizard button bar 
    /// </summary>
    public partial class MigrateButtonBar : UserControl
    {
        #region CTor
        /// <summary> 
        /// MigrateButtonBar Constructor
        /// </summary>
        public MigrateButtonBar()
        {
            InitializeComponent();
        }
        #endregion CTor

        #region Delegate Defination
        /// <summary>
        /// Each button maps to one parameterless event; the hosting wizard decides what back, next
        /// and save mean.
        /// </summary>
        public event BackButtonDelegate BackButton;
        public delegate void BackButtonDelegate();

        public event NextButtonDelegate NextButton;
        public delegate void NextButtonDelegate();

        public event DoneButtonDelegate SaveButton;
        public delegate void DoneButtonDelegate();
        #endregion

        #region Control Events
        /// <summary>
        /// raise an event on Back button click
        /// </summary>
        /// <param name="sender"> a button</param>
        /// <param name="e"> routed event args</param>
        private void btnBackWizard_Click(object sender, RoutedEventArgs e)
        {
            // The event is invoked with no null check, so a click before a handler is attached
            // throws NullReferenceException.
            BackButton();
        }
       
        /// <summary>
        /// raise an event on Next button click
        /// </summary>
        /// <param name="sender"> a button</param>
        /// <param name="e"> routed event args</param>
        private void btnNextWizard_Click(object sender, RoutedEventArgs e)
        {
            // Same rule as Back: a handler must be attached before the button can be clicked.
            NextButton();
        }

        /// <summary>
        /// raise an event on Save button click
        /// </summary>
        /// <param name="sender"> a button</param>
        /// <param name="e"> routed event args</param>
        private void BtnSaveWizard_Click(object sender, RoutedEventArgs e)
        {
            // The Done button's click lands here and raises SaveButton; a handler must be attached
            // first.
            SaveButton();
        }
        #endregion
    }
}
