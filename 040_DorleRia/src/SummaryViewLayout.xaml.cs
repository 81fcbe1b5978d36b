using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using DorleRia.Properties;
using MeltaLor;
namespace DorleRia
{
    // <summary>
    // Class to define user control
    // </summary>
    public partial class SummaryViewLayout : UserControl
    {
        #region Delegates and events
        /// <summary>
        /// Delegate and event to start wizard
        /// </summary>
        public delegate void WizarStart();
        /// <summary>
        /// The button handler checks for a subscriber, so clicking with none attached does nothing.
        /// </summary>
        public event WizarStart wizardStart;

        #endregion
        #region constructors
        // <summary>
        /// Constructor 
        /// </summary>
        public SummaryViewLayout()
        {
            InitializeComponent();
        }

        #endregion
        #region helper methods

        /// <summary> 
        /// handling wizard start
        /// </summary>
        private void btnStartWizard_Click(object sender, RoutedEventArgs e)
        {
            if (wizardStart != null)
            {
                wizardStart();
            }
        }

        #endregion
    }
}
