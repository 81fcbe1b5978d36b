/*
 * Turns clicks on the four wizard buttons into parameterless events, so a host control can step a
 * wizard without handling the buttons itself.
 */
using System.Windows;
using System.Windows.Controls;


namespace DorleRia
{
	public partial class SFDButtonBar2 : UserControl
	{
        public SFDButtonBar2()
		{
	
			// Required to initialize variables
			InitializeComponent();
		}

        /// <summary>
        /// Each button has its own delegate type, but all four share the same empty signature; a
        /// subscriber attaches to the event matching its button.
        /// </summary>
        public delegate void BackButtonDelegate();
        public delegate void NextButtonDelegate();
        public delegate void DoneButtonDelegate();
        public delegate void CancelButtonDelegate();

        public event BackButtonDelegate BackButton;
        public event NextButtonDelegate NextButton;
        public event DoneButtonDelegate DoneButton;
        public event CancelButtonDelegate CancelButton;

        private void btnBackWizard_Click(object sender, RoutedEventArgs e)
        {
            BackButton();
        }


        private void btnNextWizard_Click(object sender, RoutedEventArgs e)
        {
            NextButton();
        }

        private void btnDoneWizard_Click(object sender, RoutedEventArgs e)
        {
            DoneButton();
        }

        private void btnCancelWizard_Click(object sender, RoutedEventArgs e)
        {
            CancelButton();
        }
	}
}
