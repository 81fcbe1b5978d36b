/*
 * User control whose constructor only loads its XAML layout and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using NGCompositeControls;
using ZalvoFen;
using MeltaLor;

namespace NGConfigTabContent
{
    public partial class ConfigDLContent : UserControl
    {
        public ConfigDLContent()
        {
            InitializeComponent();
           
        }
    }
}
