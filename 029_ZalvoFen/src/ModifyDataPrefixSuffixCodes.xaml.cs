/*
 * Hosts a tab control of key-code groups, from which the user picks one code to insert as a data
 * prefix, suffix or box code. The host calls SetGlobalData and SetMode, then SetCurrentKeyCode.
 * That last call fills each tab's ModifyDataPrefixSuffixCodeList from the matching group in the
 * global data and preselects the current code. The chosen code leaves through a ZalvoFen routed
 * event. Insert or a double-click sends CLOSE_DIALOG with the code; Cancel sends CANCEL with no
 * code. Tab headers are styled so that the selected label is white and the bars next to it are
 * hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

using MeltaLor;
namespace ZalvoFen
{
    public partial class ModifyDataPrefixSuffixCodes : UserControl
    {
        /// <summary>
        /// Source of the key-code groups, which LoadData reads. If it is still null, LoadData's
        /// catch swallows the failure and the tabs stay empty.
        /// </summary>
        private IAdfGlobalData _GlobalData;
        /// <summary>
        /// The current code as text. It is compared against the ToString form of each code's
        /// KeyCodeASCII.
        /// </summary>
        private string _KeyCode = string.Empty; 
        public ModifyDataPrefixSuffixCodes()
        {
            InitializeComponent();
        }

        public void SetGlobalData(IAdfGlobalData data)
        {
            _GlobalData = data;
        }
        /// <summary>
        /// Appends the label for the chosen list type to whatever the title already reads,
        /// separated by a space. A list type outside the three cases leaves the title unchanged.
        /// </summary>
        public void SetMode(GlobalEnumerations.CodeListType ListType)
        {
            switch (ListType)
            {
                   
                case  GlobalEnumerations.CodeListType.DATA_PREFIX:  
                    tbkDialogTitle.Text = tbkDialogTitle.Text + " " + tbkDialogTitle1.Text; 
                break; 

                case GlobalEnumerations.CodeListType.DATA_SUFFIX:
                    tbkDialogTitle.Text = tbkDialogTitle.Text + " " + tbkDialogTitle2.Text; 
                break;

                case GlobalEnumerations.CodeListType.DATA_BOX:
                    tbkDialogTitle.Text = tbkDialogTitle.Text + " " + tbkDialogTitle3.Text; 
                break; 
            }
        }

        public void SetCurrentKeyCode(string KeyCode)
        {
            _KeyCode = KeyCode; 
            LoadData(); 
        }
        private void LoadData()
        {
            try
            {
                // Each tab header is expected to be a WrapPanel whose first child is the label
                // TextBlock and whose second child is a bar. The upper-cased label is matched
                // against upper-cased group names, so the match ignores case.
                for (int i = 0; i < tabCharacterCodes.Items.Count; i++)
                {
                    string SelectedGroupName = ((((tabCharacterCodes.Items[i] as TabItem).Header as WrapPanel).Children[0]) as TextBlock).Text.ToUpper();  
                    foreach(ADFKeyCodeGroup KeyCodeGroup in _GlobalData.KeyCodeGroups.Values)
                    {
                        if(KeyCodeGroup.Name.ToUpper().Equals(SelectedGroupName))
                        {
                            foreach (ADFKeyCode KeyCode in KeyCodeGroup.KeyCodes.Values)
                            {
                                // Example: with _KeyCode "9", a code whose KeyCodeASCII prints as
                                // "9" is added as selected and its tab is brought forward. Every
                                // other code in the group is added unselected.
                                if (_KeyCode.Equals(KeyCode.KeyCodeASCII.ToString()))
                                {
                                    ((tabCharacterCodes.Items[i] as TabItem).Content as ModifyDataPrefixSuffixCodeList).AddKeyCode(KeyCode, true);
                                    (tabCharacterCodes.Items[i] as TabItem).IsSelected = true;

                              
                                    //Select the selected item...

                                    ((((tabCharacterCodes.Items[tabCharacterCodes.SelectedIndex] as TabItem).Header as WrapPanel).Children[0]) as TextBlock).Foreground = Brushes.White;
                                    // Hides the bar of the selected tab and the bar of the tab
                                    // before it. For the last tab only its predecessor's bar is
                                    // hidden, and for the first tab only its own.
                                    if (tabCharacterCodes.SelectedIndex == tabCharacterCodes.Items.Count - 1)
                                    {

                                        ((tabCharacterCodes.Items[tabCharacterCodes.SelectedIndex - 1] as TabItem).Header as WrapPanel).Children[1].
                                                Visibility = System.Windows.Visibility.Collapsed;
                                    }
                                    else if (tabCharacterCodes.SelectedIndex == 0)
                                    {
                           
                                        ((tabCharacterCodes.Items[tabCharacterCodes.SelectedIndex] as TabItem).Header as WrapPanel).Children[1].
                                                Visibility = System.Windows.Visibility.Collapsed;
                                    }
                                    else
                                    {
                                 
                                        ((tabCharacterCodes.Items[tabCharacterCodes.SelectedIndex] as TabItem).Header as WrapPanel).Children[1].
                                            Visibility = System.Windows.Visibility.Collapsed;
                                        ((tabCharacterCodes.Items[tabCharacterCodes.SelectedIndex - 1] as TabItem).Header as WrapPanel).Children[1].
                                            Visibility = System.Windows.Visibility.Collapsed;
                                    }
                                    //----------------------------
                                }
                                else
                                {
                                    ((tabCharacterCodes.Items[i] as TabItem).Content as ModifyDataPrefixSuffixCodeList).AddKeyCode(KeyCode, false);
                                
                                }
                            }
                            ((tabCharacterCodes.Items[i] as TabItem).Content as ModifyDataPrefixSuffixCodeList).KeyCodeSelectedExit += new ModifyDataPrefixSuffixCodeList.KeyCodeSelectedExitDelegate(ModifyDataPrefixSuffixCodes_KeyCodeSelectedExit);
                        }
                    }
                }
            }
            catch(Exception){}
        }
        /// <summary>
        /// Runs when a double-click lands on a row in any tab's list. It reads the selection from
        /// the tab now selected and closes the dialog with that code. If that list has no
        /// selection, nothing happens.
        /// </summary>
        void ModifyDataPrefixSuffixCodes_KeyCodeSelectedExit()
        {
            ADFKeyCode KeyCode = ((tabCharacterCodes.SelectedItem as TabItem).Content as ModifyDataPrefixSuffixCodeList).KeyCode; 
            if (KeyCode != null)
            {
                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MODIFY_PREFIX_SUFFIX_CHARACTER_CODES,
                                                                        GlobalEnumerations.ConfigDialogAction.CLOSE_DIALOG,
                                                                        KeyCode));
            }            
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MODIFY_PREFIX_SUFFIX_CHARACTER_CODES,
                                                                       GlobalEnumerations.ConfigDialogAction.CANCEL,
                                                                       null));
        }
        /// <summary>
        /// Closes with the selected code of the visible tab. If that tab has no selection, it sends
        /// the same CANCEL result as the Cancel button.
        /// </summary>
        private void btnInsert_Click(object sender, RoutedEventArgs e)
        {
            ADFKeyCode KeyCode = ((tabCharacterCodes.SelectedItem as TabItem).Content as ModifyDataPrefixSuffixCodeList).KeyCode;
            if (KeyCode != null)
            {
                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MODIFY_PREFIX_SUFFIX_CHARACTER_CODES,
                                                                        GlobalEnumerations.ConfigDialogAction.CLOSE_DIALOG,
                                                                        KeyCode));
            }
            else
            {
                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.MODIFY_PREFIX_SUFFIX_CHARACTER_CODES,
                                                                       GlobalEnumerations.ConfigDialogAction.CANCEL,
                                                                       null));
            }
        }
        private void tabCharacterCodes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any exception, for example from a header that is not laid out as expected, is
            // swallowed, and the earlier styling stays.
            try
            {
                // Selection changes are ignored until the control is loaded. LoadData applies the
                // same header styling itself, so a tab it selects before load still shows as
                // selected.
                if (this.IsLoaded)
                {
                    if (tabCharacterCodes.SelectedIndex >= 0)
                    {
                        ShowAllBars();
                        // Insert is enabled only when the newly shown tab's list already holds a
                        // selection.
                        if (((tabCharacterCodes.SelectedItem as TabItem).Content as ModifyDataPrefixSuffixCodeList).KeyCode != null)
                        {
                            SetInsertButtonMode(true);
                        }
                        else
                        {
                            SetInsertButtonMode(false);
                        }

                        ((((tabCharacterCodes.Items[tabCharacterCodes.SelectedIndex] as TabItem).Header as WrapPanel).Children[0]) as TextBlock).Foreground = Brushes.White;
                        // Index 0 is checked before the last index. With a single tab, only that
                        // tab's own bar is hidden.
                        if (tabCharacterCodes.SelectedIndex == 0)
                        {
                            ((tabCharacterCodes.Items[0] as TabItem).Header as WrapPanel).Children[1].
                                Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else if (tabCharacterCodes.SelectedIndex == tabCharacterCodes.Items.Count - 1)
                        {

                            ((tabCharacterCodes.Items[tabCharacterCodes.SelectedIndex - 1] as TabItem).Header as WrapPanel).Children[1].
                                Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else
                        {
                            ((tabCharacterCodes.Items[tabCharacterCodes.SelectedIndex] as TabItem).Header as WrapPanel).Children[1].
                                Visibility = System.Windows.Visibility.Collapsed;
                            ((tabCharacterCodes.Items[tabCharacterCodes.SelectedIndex - 1] as TabItem).Header as WrapPanel).Children[1].
                                Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Resets every header before the selected one is restyled. Labels turn DodgerBlue, and
        /// bars become visible for every tab except the last, whose bar is never shown here. After
        /// the loop i equals Count - 1, so the final statement recolours only the last label. With
        /// no tabs, Items[0] throws and the caller's catch absorbs it.
        /// </summary>
        private void ShowAllBars()
        {
            int i = 0;
            for (i = 0; i < tabCharacterCodes.Items.Count - 1; i++)
            {
                ((tabCharacterCodes.Items[i] as TabItem).Header as WrapPanel).Children[1].
                    Visibility = Visibility.Visible;
                ((((tabCharacterCodes.Items[i] as TabItem).Header as WrapPanel).Children[0]) as TextBlock).Foreground = Brushes.DodgerBlue;
            }

            ((((tabCharacterCodes.Items[i] as TabItem).Header as WrapPanel).Children[0]) as TextBlock).Foreground = Brushes.DodgerBlue;
        }

        private void SetInsertButtonMode(bool IsEnabled)
        {
            btnInsert.IsEnabled = IsEnabled;
        }
        /// <summary>
        /// Enables Insert whenever a list reports a selection.
        /// </summary>
        private void KeCodeList_ItemSelected()
        {
            SetInsertButtonMode(true); 
        }
        #region dialog routed event service...

        /// <summary>
        /// Wraps the dialog result in ZalvoFenRoutedEventArgs and raises it from this control.
        /// RoutedEvent must be set before RaiseEvent is called.
        /// </summary>
        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            ZalvoFenRoutedEventArgs args = new ZalvoFenRoutedEventArgs();
            args.NGDialogReturnObject = EventSource;
            args.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;
            RaiseEvent(args);
        }
        #endregion
    }
}
