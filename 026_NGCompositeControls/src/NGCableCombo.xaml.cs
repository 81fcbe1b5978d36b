/*
 * Fills a wrap panel with NGCableComboItem entries and shows it as a drop-down that the combo
 * button opens and closes. Each added entry's SelectCable goes to cbItem_SelectCable. That handler
 * collapses the panel, re-raises the choice through this control's own SelectCable event with
 * isFromSearch false, and raises the SettingsChanged action routed event. Entries can be dimmed
 * and disabled, or restored, by panel index or by name; the name overloads compare without regard
 * to case.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MeltaLor;

namespace NGCompositeControls
{
    public partial class NGCableCombo : UserControl
    {
        /// <summary>
        /// Raised here only from cbItem_SelectCable, and always with isFromSearch false.
        /// </summary>
        public event SelectCableDelegate SelectCable;
        public delegate void SelectCableDelegate(string groupname, string title, bool isFromSearch);
       
        public NGCableCombo()
        {
            InitializeComponent();

                       
            // Empties the panel after InitializeComponent, so its only entries are those later
            // passed to AddItem.
            wpCableImages.Children.Clear();

               
        }


        /// <summary>
        /// Dims the entry at index to 0.7 opacity and disables it; out-of-range indexes and
        /// children that are not NGCableComboItem are ignored.
        /// </summary>
        public void DisbaleItem(int index)
        {
            if (index >= 0 && index < wpCableImages.Children.Count)
            {
                var item = wpCableImages.Children[index] as NGCableComboItem;
                if (item != null)
                {
                    item.Opacity = 0.7;
                }

                var Item2 = wpCableImages.Children[index] as NGCableComboItem;
                if (Item2 != null)
                {
                    Item2.IsEnabled = false;
                }
                
            }
        }

        /// <summary>
        /// Restores full opacity and input for the entry at index, with the same bounds and type
        /// checks as DisbaleItem(int).
        /// </summary>
        public void EnableItem(int index)
        {
            if (index >= 0 && index < wpCableImages.Children.Count)
            {
                var item = wpCableImages.Children[index] as NGCableComboItem;
                if (item != null)
                {
                    item.Opacity = 1.0;
                }

                var Item2 = wpCableImages.Children[index] as NGCableComboItem;
                if (Item2 != null)
                {
                    Item2.IsEnabled = true;
                }
            }
        }
        
        /// <summary>
        /// Matches each entry whose caption or group name equals cablename, ignoring case. An empty
        /// group name is compared as "-", so passing "-" matches every entry without a group.
        /// cablename must be non-null, because ToUpper is called on it.
        /// </summary>
        public void DisbaleItem(string cablename)
        {
            for (int i = 0; i < wpCableImages.Children.Count; i++)
            {
                var item = wpCableImages.Children[i] as NGCableComboItem;

                if (item != null)
                {
              
                    string name = "-";
                    if (!String.IsNullOrEmpty(item.GroupName)) name = item.GroupName;

                    if (item.tbkCaption.Text.ToUpper().Equals(cablename.ToUpper()) ||
                        name.ToUpper().Equals(cablename.ToUpper()))
                    {

                        (wpCableImages.Children[i] as NGCableComboItem).Opacity = 0.7;
                        (wpCableImages.Children[i] as NGCableComboItem).IsEnabled = false;
                    }
                }
            }
        }



        /// <summary>
        /// Unlike the disabling overload, this matches only the caption text, and it raises
        /// SettingsChanged once for each matching entry.
        /// </summary>
        public void EnableItem(string cablename)
        {
            for (int i = 0; i < wpCableImages.Children.Count; i++)
            {
                var item = wpCableImages.Children[i] as NGCableComboItem;

                if (item != null)
                {

                    if (item.tbkCaption.Text.ToUpper().Equals(cablename.ToUpper()))
                    {

                        (wpCableImages.Children[i] as NGCableComboItem).Opacity = 1.0;
                        (wpCableImages.Children[i] as NGCableComboItem).IsEnabled = true;
                        RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.SettingsChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes to the entry's SelectCable before adding it, so clicks on the entry reach
        /// cbItem_SelectCable.
        /// </summary>
        public void AddItem(string name,string title,string picture)
        {
            NGCableComboItem item = new NGCableComboItem(name,title, picture);

            if (item != null)
            {
                item.SelectCable += new NGCableComboItem.SelectCableDelegate(cbItem_SelectCable);
                wpCableImages.Children.Add(item);
            }
        }

        /// <summary>
        /// Closes the drop-down first, then notifies SelectCable subscribers, then raises
        /// SettingsChanged.
        /// </summary>
        void cbItem_SelectCable(string groupname, string title)
        {
         

            wpCableImages.Visibility = Visibility.Collapsed;

            if (SelectCable != null) SelectCable(groupname, title, false);

            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.SettingsChanged);
            
        }

        /// <summary>
        /// Toggles the drop-down; any state other than Visible, including Hidden, becomes Visible.
        /// </summary>
        private void btnCableCombo_Click(object sender, RoutedEventArgs e)
        {
            wpCableImages.Visibility = wpCableImages.Visibility == System.Windows.Visibility.Visible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }

          #region NGActionRoutedEvent

        // Use the Action Routed Event if AppState need to be informed that changes were made

        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            // Builds args that carry the action and the NGActionRoutedEvent identifier, then
            // raises them from this control for handlers of that routed event.
            NGGlobalActionsRoutedEventArgs myArgs = new NGGlobalActionsRoutedEventArgs();
            myArgs.ConfigMenuAction = GlobalAction;
            myArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(myArgs);
        }
        #endregion
    }
}
