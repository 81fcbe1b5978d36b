using System.Windows.Controls;

namespace NGCompositeControls
{
    /// <summary>
    /// The grey layer the ADF criteria screen shows over its criteria list while a criteria tab is being edited.
    /// </summary>
    public partial class NGAdfCriteriaGreyOutArea : UserControl
    {
        public NGAdfCriteriaGreyOutArea()
        {
            InitializeComponent();
        }
    }
}
