using System.Windows.Controls;

namespace PrireNex
{
    /// <summary>
    /// Banner of the image settings page telling that the settings were modified.
    /// </summary>
    public partial class DataViewSettingsModifiedMessage : UserControl
    {
        public DataViewSettingsModifiedMessage()
        {
            InitializeComponent();
        }
    }
}
