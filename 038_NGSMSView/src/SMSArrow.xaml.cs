using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NGSMSView
{
    /// <summary>
    /// Represents the SMS Arrow control (used in SMSActivationTriggerView)
    /// </summary>
    public partial class SMSArrow : UserControl
    {
        #region Constructors

        /// <summary>
        /// Default Constructor for SMSArrow
        /// </summary>
        public SMSArrow()
        {
            // Holds only the arrow shape defined in the matching XAML; there is no logic here.
            InitializeComponent();            
        }

        #endregion Constructors
    }
}
