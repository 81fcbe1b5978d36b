using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZalvoFen;
using NGVendor.Properties;

namespace NGConfigTabContent
{
    /// <summary>
    /// Displays introductory and training information for creating a new ADF rule.
    /// </summary>
    public partial class ConfigADFIntroduction : UserControl
    {
        public ConfigADFIntroduction()
        {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Left empty; expanding either panel raises no further action.
        /// </summary>
        private void expMDFOverview_Expanded(object sender, RoutedEventArgs e)
        {
            
        }

        private void expHowItWorks_Expanded(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Forwards the new rule action to the main window.
        /// </summary>
        private void btnCreateNewRule_Click(object sender, RoutedEventArgs e)
        {
            // The null check lets the button be clicked when no handler is attached; without it
            // the click would throw.
            if (OnCreateNewRule != null)
                OnCreateNewRule();
        }

        /// <summary>
        /// Forwards the new rule from library action to the main window.
        /// </summary>
        private void btnAddRuleFromLib_Click(object sender, RoutedEventArgs e)
        {
            // Guarded like the create action, so a missing subscriber makes the click do nothing.
            if (OnAddRuleFromLib != null)
                OnAddRuleFromLib();
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Parameterless events; subscribers get no rule data and must decide what to create
        /// themselves.
        /// </summary>
        public delegate void CreateNewRuleDelegate();
        public event CreateNewRuleDelegate OnCreateNewRule;

        public delegate void AddRuleFromLibDelegate();
        public event AddRuleFromLibDelegate OnAddRuleFromLib;

        #endregion
    }
}
