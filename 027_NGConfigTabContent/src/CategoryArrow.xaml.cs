using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    /// This control is just a graphical control; it has no logic on its own.
    /// </summary>
    public partial class CategoryArrow : UserControl
    {
        /// <summary>
        /// Only the XAML layout is built here; the control raises no events and holds no state.
        /// </summary>
        public CategoryArrow()
        {
            InitializeComponent();
            
        }

    }
}
