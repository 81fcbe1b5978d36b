/*
 * Shows a configuration's cable connections: a header button, cable text blocks 1 to 4, a sub-item
 * panel and a status marker. A button click or a single press in the panel raises
 * ConfigStartContentItem's change-item event with the ConfigChangeCables action, so an ancestor
 * element can handle it. The owner fills the display through setStatus, UpdateCableConnections,
 * setText and subItems, which only write the named elements.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using MeltaLor;
using NGConfigTabContent.Properties;

namespace NGConfigTabContent
{
    /// <summary>
    /// Control element for the configuration CableConnection
    /// </summary>
    public partial class NGConfigCableConnectionPanel : UserControl
    {
        #region Events
        #endregion
        #region UI Event Handlers
        /// <summary>
        /// Constructor for the control
        /// </summary>
        public NGConfigCableConnectionPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The caller's value is applied as given; Hidden keeps the marker's space and Collapsed
        /// removes it.
        /// </summary>
        public void setStatus(Visibility vis)
        {
			this.tbkCableConnectionStatus.Visibility = vis;
			return;    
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
            NGConfigChangeItemRoutedEventArgs ChangeFileEventArgs = new NGConfigChangeItemRoutedEventArgs();
            ChangeFileEventArgs.ChangeItem = AreaChoice;

            // The event comes from ConfigStartContentItem, so handlers listen for that event
            // rather than one owned by this panel, and its routing follows that registration.
            ChangeFileEventArgs.RoutedEvent = ConfigStartContentItem.ChangeItemSelectedEvent;
            ChangeFileEventArgs.Source = this;
            this.RaiseEvent(ChangeFileEventArgs);
        }

        /// <summary>
        /// Values 2, 3 and 4 pick their own block; 1 and any other value fall to tbkCable1. When
        /// vis is false the block collapses.
        /// </summary>
        public void UpdateCableConnections(string tooltip, string text, bool vis, int cable)
		{
			 switch(cable)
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
                    tbkCable1.Text = text;
                    tbkCable1.ToolTip = tooltip;
                    if (vis)
                        tbkCable1.Visibility = Visibility.Visible;
                    else
                        tbkCable1.Visibility = Visibility.Collapsed;
                    break;
            }

		}

		/// <summary>
		/// False appends " *" to the resource text; true shows it unchanged.
		/// </summary>
		public void setText(bool defValue)
		{
            if (defValue)
                this.btnChangeCableConnection.Content = NGConfigTabContentRes.CableConnection;
            else
                btnChangeCableConnection.Content = NGConfigTabContentRes.CableConnection + " *";
				
			return ;      
		}

        /// <summary>
        /// True appends tBlock; false clears every sub-item and ignores tBlock.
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

        private void spCableConnection_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // In a double click the first press has ClickCount 1 and raises the event. The second
            // has ClickCount 2 and is only marked handled, so later mouse-down handlers do not run
            // and the action is raised once.
            if (e.ClickCount > 1)
            {
                e.Handled = true;
            }
            else
            {
                this.RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.ConfigChangeCables);
            }
        }

        #endregion

    }
}
