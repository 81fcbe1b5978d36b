/*
 * One clickable entry in the mode list, holding a title and a description. When HotLinkTitle is
 * true, a link-styled copy of the title replaces the plain one; it changes colour and the app-wide
 * cursor on hover, and a mouse-up on it raises OnListItemClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PrireNex
{
    public partial class DataViewModeSelectItem : UserControl
    {
        public delegate void OnListItemClickDelegate(object sender, EventArgs e);

        public event OnListItemClickDelegate OnListItemClick;

        public DataViewModeSelectItem()
        {
            InitializeComponent();
            hotlink_item = false;
        }

        /// <summary>Gets or sets item title
        /// 
        /// </summary>
        public string ModeTitle
        {
            get
            {
                return lblModeName.Content.ToString();
            }
            set
            {
                // Both labels get the same text, so switching HotLinkTitle never changes what the
                // title says.
                lblModeName.Content = value;
                lblModeLinkTitle.Content = value;
            }
        }

        /// <summary>Gets or sets item mode information description
        /// 
        /// </summary>
        public string ModeDescription
        {
            get
            {
                return lblModeDescription.Content.ToString();
            }
            set
            {
                lblModeDescription.Content = value;
            }
        }


        /// <summary>Member to format title
        /// 
        /// </summary>
        private bool hotlink_item;

        /// <summary>Updates container according to passed value
        /// 
        /// </summary>
        public bool HotLinkTitle
        {
            get
            {
                return hotlink_item;
            }
            set
            {
                hotlink_item = value;
                // Exactly one of the two title labels is visible at any time, chosen by this flag.
                if (hotlink_item == true)
                {
                    lblModeLinkTitle.Visibility = Visibility.Visible;
                    lblModeName.Visibility = Visibility.Collapsed;
                }
                else
                {
                    lblModeName.Visibility = Visibility.Visible;
                    lblModeLinkTitle.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void lblModeLinkTitle_MouseEnter(object sender, MouseEventArgs e)
        {
            // Mouse.OverrideCursor applies to the whole application, so MouseLeave must reset it.
            lblModeLinkTitle.Foreground = new SolidColorBrush(Color.FromRgb((byte)242, (byte)157, (byte)25));//242,157,25

            Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
        }

        private void lblModeLinkTitle_MouseLeave(object sender, MouseEventArgs e)
        {
            lblModeLinkTitle.Foreground = new SolidColorBrush(Color.FromRgb((byte)0, (byte)142, (byte)229));//0,142,229

            // Puts back the link colour and the arrow cursor that MouseEnter replaced.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
        }

        private void lblModeLinkTitle_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Raised with this item as sender and null event args; the only information a listener
            // gets is which entry sent it.
            OnListItemClick( this, null);
        }
    }
}
