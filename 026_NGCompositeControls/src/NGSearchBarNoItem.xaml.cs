/*
 * Code-behind for a user control that does nothing beyond loading its XAML layout in the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGSearchBarNoItem.xaml
    /// </summary>
    public partial class NGSearchBarNoItem : UserControl
    {
        public NGSearchBarNoItem()
        {
            this.InitializeComponent();
        }
    }
}
