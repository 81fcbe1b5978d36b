/*
 * Introduction panel whose create-new-rule button notifies a subscriber through the
 * OnCreateNewRule event, allowing only one notification until the owner sets IsSingleClick back to
 * true.
 */
using System.Windows;
using System.Windows.Controls;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigMDFIntroduction.xaml
    /// </summary>
    public partial class ConfigMDFIntroduction : UserControl
    {
        /// <summary>
        /// Constructor for the Introduction MDFexpander.
        /// </summary>
        public ConfigMDFIntroduction()
        {
            InitializeComponent();
        }
        private bool isSingleClick = true;  // Prevents multiple clicks on the new rule button

        public bool IsSingleClick
        {
            set { isSingleClick = value; }
        }

        private void expMDFOverview_Expanded(object sender, RoutedEventArgs e)
        {
        }

        private void expHowItWorks_Expanded(object sender, RoutedEventArgs e)
        {
        }

        public delegate void CreateNewRuleDelegate();

        public event CreateNewRuleDelegate OnCreateNewRule;

        private void btnCreateNewRule_Click(object sender, RoutedEventArgs e)
        {

            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list even if a subscriber detaches in between.
            CreateNewRuleDelegate del = OnCreateNewRule;
            if ((isSingleClick) && (del != null))
            {
                // Cleared before the call so repeated clicks are ignored; with no subscriber the
                // flag stays true.
                isSingleClick = false;
                del();
            }

        }




        private void btnAddRuleFromLib_Click(object sender, RoutedEventArgs e)
        {

        }
    }  
}
