/*
 * Code-behind for a WPF control whose constructor only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace NGConfigTabContent
{
    public partial class ConfigModifyDataHeaderMemory
    {
        public ConfigModifyDataHeaderMemory()
        {
            InitializeComponent();
        }
    }
}
