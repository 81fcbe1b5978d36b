/*
 * Code-behind whose constructor only loads the XAML layout of this control.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoFen;
using MeltaLor;
using NGReportGen;

namespace NGConfigTabContent
{
    public partial class ConfigGeneralContent : UserControl
    {
        public ConfigGeneralContent()
        {
            InitializeComponent();

        }

    }
}
