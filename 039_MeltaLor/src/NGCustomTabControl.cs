using System.Windows.Controls;

namespace MeltaLor
{
    /// <summary>
    /// This is a CUSTOM class storing the control used on the TAB menus on the 3 main level menus.
    /// e.g. RSM Configuration -> TAB Header, Start New Configuration etc.
    /// </summary>
    public class NGCustomTabControl : TabControl
    {
        /// <summary>
        /// Adds no behaviour to TabControl; the separate type lets styles and templates target
        /// these tab menus.
        /// </summary>
        public NGCustomTabControl()
        {
        }
    }
}
