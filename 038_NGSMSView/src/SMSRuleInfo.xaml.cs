using System.Windows;
using System.Windows.Controls;
using MeltaLor; //using for Framework project referenced project

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for SMSRuleInfo.xaml
    /// </summary>
    public partial class SMSRuleInfo : UserControl
    {
        /// <summary>
        /// No code-behind logic; the control only sets up its XAML.
        /// </summary>
        public SMSRuleInfo()
        {
            InitializeComponent();
        }        
    }
}
