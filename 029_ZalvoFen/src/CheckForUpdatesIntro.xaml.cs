/*
 * Code-behind for a user control that does nothing beyond loading its markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class CheckForUpdatesIntro : UserControl
    {
        public CheckForUpdatesIntro()
        {
            InitializeComponent();
        }
    }
}
