using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using DorleRia.Properties;


namespace DorleRia
{
    // <summary>
    // class to hold various user control buttons
    // on staging panel 
    // </summary>
    public partial class SFDButtonBar : UserControl  
    {
    
        #region Delegates and Events
        // <summary>
        // Defines event for each button
        // </summary>
        public delegate void BackButtonDelegate();
        /// <summary>
        /// Each button calls its event without a null check, so every event must have a subscriber
        /// before the button can be clicked.
        /// </summary>
        public event BackButtonDelegate BackButton;

        public delegate void NextButtonDelegate();
        public event NextButtonDelegate NextButton;

        public delegate void DoneButtonDelegate();
        public event DoneButtonDelegate DoneButton;

        public delegate void CancelButtonDelegate();
        /// <summary>
        /// Cancel follows the same rule; clicking it with no handler throws NullReferenceException.
        /// </summary>
        public event CancelButtonDelegate CancelButton;
        #endregion

        #region constructors
        // <summary>
        //Constructor for SFDButtonBar
        // </summary>
        public SFDButtonBar()
        {
            // The constructor only loads the XAML; the owner has to attach all four events itself.
            InitializeComponent();

        }
        #endregion
        #region Handling of Events
        // <summary>
        // Event for btnBackWizard_Click
        //  </summary>
        private void btnBackWizard_Click(object sender, RoutedEventArgs e)
        {
            //Invoke back button
            BackButton();
        }
        // <summary>
        // Event for btnNextWizard_Click
        //  </summary>
        private void btnNextWizard_Click(object sender, RoutedEventArgs e)
        {
            //Invoke Next Button
            NextButton();
        }
        // <summary>
        // Event for btnDoneWizard_Click
        //  </summary>
        private void btnDoneWizard_Click(object sender, RoutedEventArgs e)
        {
            //Invoke Done button
            DoneButton();
        }

        // <summary>
        // Event for btnCancelWizard_Click
        //  </summary>
        private void btnCancelWizard_Click(object sender, RoutedEventArgs e)
        {
            //Invoke Cancel button
            CancelButton();
        }
        #endregion
    }
}
