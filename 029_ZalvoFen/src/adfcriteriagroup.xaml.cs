/// This the code behind the AdfCriteriaGroup.
/// It contains code to display the AdfCriteriaItems.

using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// This is the class interaction logic for AdfCriteriaGroup.xaml
    /// </summary>
    public partial class AdfCriteriaGroup : UserControl
    {
        /// <summary>
        /// Base constructor
        /// </summary>
        public AdfCriteriaGroup()
        {
            // Builds the tab layout from the XAML; the criteria views in each tab carry no logic
            // here.
            InitializeComponent();
        }
    }
}
