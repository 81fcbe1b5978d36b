/*
 * A user control whose code-behind only loads its markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using System.Windows.Controls.Primitives;

namespace NGCompositeControls
{
    public partial class NGMenuItemsList : UserControl
    {
        public NGMenuItemsList()
        {
            this.InitializeComponent();
        }


    }
}
