using System.Windows;
using System.Windows.Controls;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigSearchHelpText.xaml
    /// </summary>
    public partial class ConfigSearchHelpText
    {
        /// <summary>
        /// Builds the help-text panel from its XAML, which holds an empty grid, so all content must
        /// be supplied by the caller.
        /// </summary>
        public ConfigSearchHelpText()
        {
            InitializeComponent();
        }
    }
}
