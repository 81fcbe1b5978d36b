/*
 * Code-behind for a language options control that only builds its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

using MeltaLor;

namespace ZalvoFen
{
    public partial class optionsLanguage : UserControl
    {
        public optionsLanguage()
        {
            InitializeComponent();
        }
    }
}
