/*
 * Code-behind for a user control that only loads its XAML layout and adds no behaviour.
 */
using NGCompositeControls;
using ZalvoFen;
using MeltaLor;
using System.Windows;
using System.Windows.Controls;

namespace NGConfigTabContent
{
    public partial class ConfigActionDone : UserControl
    {
        public ConfigActionDone()
        {
            InitializeComponent();
        }
    }
}
