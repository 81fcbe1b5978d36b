/*
 * Code-behind for a WPF user control whose only logic is loading its XAML-defined layout on
 * construction.
 */
using System.Windows.Controls;
using DorriLia;
using MeltaLor;
using System.Windows;

namespace ZalvoFen
{
    public partial class OptionsQuickStart : UserControl
    {
        #region Constructor
        public OptionsQuickStart()
        {
            InitializeComponent();
        }
        #endregion

    }
}
