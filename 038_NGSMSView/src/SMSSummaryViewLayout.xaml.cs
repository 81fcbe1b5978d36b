using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using NGSMSView.Properties;
using MeltaLor;
namespace NGSMSView
{
    // <summary>
    // Class to define user control
    // </summary>
    public partial class SMSSummaryViewLayout : UserControl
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
        public SMSSummaryViewLayout()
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
