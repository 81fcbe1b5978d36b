using System.Windows.Controls;

namespace DorleRia
{
    /// <summary>
    /// Arrow that marks the current step in the staging panels (SFDPanel, RulePanel).
    /// </summary>
    public partial class SFDArrow : UserControl
    {
        public SFDArrow()
        {
            InitializeComponent();
        }
    }
}
