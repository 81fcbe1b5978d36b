/*
 * Wraps one configuration control for a search result and shows it with its ID. SetControls adds
 * the control to the panel and stores the ID both as the displayed text and in Tag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGSearchItemBorderBox.xaml
    /// </summary>
    public partial class NGSearchItemBorderBox : UserControl
    {

        public NGSearchItemBorderBox()
        {
            this.InitializeComponent();
        }
        public void SetControls(UIElement configItem, string configId)
        {
            this.spConfigUIElement.Children.Add(configItem);
            this.tblElementID.Text = configId;
            this.Tag = configId;
        }
    }
}
