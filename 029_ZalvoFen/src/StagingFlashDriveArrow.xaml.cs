/*
 * Has no behaviour of its own; the constructor only loads the control's markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class StagingFlashDriveArrow : UserControl
    {
        public StagingFlashDriveArrow()
        {
            InitializeComponent();
        }

    }
}
