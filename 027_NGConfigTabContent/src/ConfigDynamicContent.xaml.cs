/*
 * Code-behind whose constructor only loads this user control's XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoFen;
using MeltaLor;

namespace NGConfigTabContent
{
    public partial class ConfigDynamicContent : UserControl
    {
        public ConfigDynamicContent()
        {
            InitializeComponent();

        }

    }
}
