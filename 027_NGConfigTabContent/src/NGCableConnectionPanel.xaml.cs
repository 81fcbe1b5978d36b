/*
 * Shows a cable connection entry as a WPF control: a header button, a link text, cable text blocks
 * 2 to 4 plus a fallback block, a sub-item panel, a status marker and an index span. A click on
 * the button, a press anywhere in the panel or a call to RaiseEventCodeBehind raises a bubbling
 * routed event carrying the ConfigChangeCables action, so an ancestor element can react. The owner
 * sets the display through the public setters. They share no state beyond the named elements, so
 * call order matters only where one method clears what another added.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using System.Resources;
using MeltaLor;
using NGConfigTabContent.Properties;
using MeltaLor.Properties;

namespace NGConfigTabContent
{
    /// <summary>
    /// Control element for the configuration cable connection
    /// </summary>
    public partial class NGCableConnectionPanel : UserControl
    {
        #region Events
        /// <summary>
        /// Registered as "ChangeItemSelected" with Bubble routing and owned by this class, so
        /// handlers must attach through this field; the other panels raise ConfigStartContentItem's
        /// event instead.
        /// </summary>
        public static readonly System.Windows.RoutedEvent ChangeItemSelectedEventCCP = EventManager.RegisterRoutedEvent("ChangeItemSelected", RoutingStrategy.Bubble, typeof(System.Windows.RoutedEventHandler), typeof(NGCableConnectionPanel));

        /// <summary>
        /// Event that is raised when the user wants to change the cable connection
        /// </summary>
        public event RoutedEventHandler ChangeItemSelected
        {
            // Forwards the CLR event to AddHandler/RemoveHandler so that `+=` or a XAML attribute
            // attaches to the routed event on this element.
            add { AddHandler(ChangeItemSelectedEventCCP, value); }
            remove { RemoveHandler(ChangeItemSelectedEventCCP, value); }
        }
        #endregion
        #region UI Event Handlers
        /// <summary>
        /// Constructor for the control
        /// </summary>
        public NGCableConnectionPanel()
        {
            // Loads the XAML and creates the named elements that every other method touches.
            this.InitializeComponent();
        }
        /// <summary>
        /// Raised when the user wants to change the cable connection
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Routed Event Arguments for this event</param>
        private void btnChangeCableConnection_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.ConfigChangeCables);
        }

        /// <summary>
        /// Private method to Raise the Change Item Event
        /// </summary>
        /// <param name="AreaChoice">The area the change has been raised for</param>
        private void RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions AreaChoice)
        {
            // One fresh args object per raise, carrying which configuration area the user wants to
            // change.
            NGConfigChangeItemRoutedEventArgs ChangeFileEventArgs = new NGConfigChangeItemRoutedEventArgs();
            ChangeFileEventArgs.ChangeItem = AreaChoice;

            // RaiseEvent needs the RoutedEvent set on the args; it picks the event that travels up
            // the tree.
            ChangeFileEventArgs.RoutedEvent = ChangeItemSelectedEventCCP;
            ChangeFileEventArgs.Source = this;
            this.RaiseEvent(ChangeFileEventArgs);
        }

        /// <summary>
        /// True re-enables the button with normal weight; false shows the arrow, disables the
        /// button and bolds the link. Re-enabling does not hide the arrow again, so a caller must
        /// also call ToggleCableArrow(false).
        /// </summary>
        public void EnableItems(bool value)
        {
            // Any exception is swallowed, so a failure part way leaves the steps before it
            // applied.
            try
            {
                if (value == true)
                {
                    this.btnChangeCableConnection.IsEnabled = true;
                    this.tbkCableConnectionLink.FontWeight = System.Windows.FontWeights.Normal;
                }
                else
                {
                    this.ToggleCableArrow(true);
                    this.btnChangeCableConnection.IsEnabled = false;
                    this.tbkCableConnectionLink.FontWeight = System.Windows.FontWeights.Bold;
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Lets code outside the control raise the same event a click would.
        /// </summary>
        public void RaiseEventCodeBehind()
        {
            this.RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.ConfigChangeCables);
        }

        /// <summary>
        /// Hidden keeps the arrow's layout space, unlike the Collapsed state used for the cable
        /// blocks.
        /// </summary>
        public void ToggleCableArrow(bool show)
        {
            if (show == true)
            {
                ArrowCables.Visibility = Visibility.Visible;
            }
            else
            {
                ArrowCables.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Only 2, 3 and 4 address a numbered block; any other value, such as 1, 0 or 7, writes to
        /// tbkDummy1. When vis is false the block is collapsed and takes no space.
        /// </summary>
        public void UpdateCableConnections(string tooltip, string text, bool vis, int cable)
        {
            switch (cable)
            {
                case 2:
                    tbkCable2.Text = text;
                    tbkCable2.ToolTip = tooltip;
                    if (vis)
                        tbkCable2.Visibility = Visibility.Visible;
                    else
                        tbkCable2.Visibility = Visibility.Collapsed;
                    break;
                case 3:
                    tbkCable3.Text = text;
                    tbkCable3.ToolTip = tooltip;
                    if (vis)
                        tbkCable3.Visibility = Visibility.Visible;
                    else
                        tbkCable3.Visibility = Visibility.Collapsed;
                    break;
                case 4:
                    tbkCable4.Text = text;
                    tbkCable4.ToolTip = tooltip;
                    if (vis)
                        tbkCable4.Visibility = Visibility.Visible;
                    else
                        tbkCable4.Visibility = Visibility.Collapsed;
                    break;
                default:
                    tbkDummy1.Text = text;
                    tbkDummy1.ToolTip = tooltip;
                    if (vis)
                        tbkDummy1.Visibility = Visibility.Visible;
                    else
                        tbkDummy1.Visibility = Visibility.Collapsed;
                    break;
            }
        }

		/// <summary>
		/// False marks the entry by appending " *" to the resource text, so "X" shows as "X *";
		/// true restores the plain text.
		/// </summary>
		public void setText(bool defValue)
		{
            if (defValue)
                btnChangeCableConnection.Content = NGConfigTabContentRes.CableConnection;
            else
                btnChangeCableConnection.Content = NGConfigTabContentRes.CableConnection+" *";
				
			return ;   
		}

        /// <summary>
        /// True appends the given block. False clears every sub-item and ignores tBlock. In WPF,
        /// adding an element that already has a parent panel throws.
        /// </summary>
        public void subItems(TextBlock tBlock, bool value)
        {
            if (value)
            {
                spCableConnectionSubItems.Children.Add(tBlock);
            }
            else
            {
                spCableConnectionSubItems.Children.Clear();
            }
            
        }

        public void setStatus(Visibility vis)
        {
            this.tbkCableConnectionStatus.Visibility = vis;
            return; 
        }

        /// <summary>
        /// True appends the text as a new inline run after any existing ones; false clears them all
        /// and ignores text.
        /// </summary>
        public void InLines(string text, bool value)
        {
            if (value)
            {
                spnCableConnectionIndex.Inlines.Add(text);
            }
            else
            {
                spnCableConnectionIndex.Inlines.Clear();
            }
        }

        /// <summary>
        /// Raises on every press in the panel, including each press of a double click, because this
        /// panel does not check ClickCount.
        /// </summary>
        private void spCableConnection_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.ConfigChangeCables);
        }

        #endregion

       
    }
}
