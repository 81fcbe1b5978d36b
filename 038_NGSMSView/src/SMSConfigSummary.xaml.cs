using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using static MeltaLor.GlobalEnumerations;
using NGSMSView.Properties;

namespace NGSMSView
{
    /// <summary>
    /// view associated with SMSConfigSummary
    /// </summary>
    public partial class SMSConfigSummary : UserControl
    {
        #region Class Construction

        /// <summary>
        /// Default Constructor for SMSConfigSummary
        /// </summary>
        public SMSConfigSummary()
        {
            // The summary content comes entirely from the child items declared in XAML.
            InitializeComponent();            
        }

        #endregion Class Construction
    }
}
