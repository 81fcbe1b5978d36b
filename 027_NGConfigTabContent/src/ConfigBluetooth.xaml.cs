/*
 * User control whose constructor only loads its XAML layout and adds no logic.
 */
using System.Windows.Controls;
using MeltaLor;


namespace NGConfigTabContent
{
    public partial class ConfigBluetooth : UserControl
    {
        public ConfigBluetooth()
        {
            InitializeComponent();

        }

    }
}
