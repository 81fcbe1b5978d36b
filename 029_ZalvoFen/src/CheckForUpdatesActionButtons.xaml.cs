/*
 * A user control whose code-behind only loads its markup through InitializeComponent, leaving all
 * content to the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class CheckForUpdatesActionButtons : UserControl
    {
        public CheckForUpdatesActionButtons()
        {
            InitializeComponent();
        }
    }
}
