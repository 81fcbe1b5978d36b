using System.Windows.Controls;

namespace DorleRia
{
    /// <summary>
    /// Placeholder page a device group shows on its firmware step while no plug-in is chosen.
    /// </summary>
    public partial class SFDNoPluginError : UserControl
    {
        public SFDNoPluginError()
        {
            InitializeComponent();
        }
    }
}
