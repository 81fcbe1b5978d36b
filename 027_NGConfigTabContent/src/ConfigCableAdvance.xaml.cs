using System.Windows;
using System.Windows.Controls;
using ZalvoFen;
using MeltaLor;
using NGReportGen;

namespace NGConfigTabContent
{
    public partial class ConfigCableAdvance : UserControl
    {
        /// <summary>
        /// Code-behind whose constructor only loads the XAML layout of this user control.
        /// </summary>
        public ConfigCableAdvance()
        {
            InitializeComponent();

        }

    }
}
