/*
 * Lets the user move barcode types between an available list and a chosen list, then reports the
 * chosen names to an ancestor through a routed event. The constructor places each supported entry
 * in one of the two lists and sorts both by name. In lane mode, MaxAllowedCodeTypes caps the
 * chosen list, and RestrictSelectionForLaneOptim re-checks that cap after every single move. Save
 * and Cancel never touch the config; they only raise the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Xml.Serialization;
using System.ComponentModel;
using MeltaLor;
using ZalvoFen.Properties;
namespace ZalvoFen
{
    public partial class ConfigMultipleCodeTypeSelect : UserControl
    {
        #region Private fields
        /// <summary>
        /// Stays false until BindCodes has finished, so the cap checks made during binding always
        /// leave the available list enabled.
        /// </summary>
        private bool _isLaneOptimzation;
        private List<DecodeImageType> supportedCodeList = new List<DecodeImageType>();
        private List<DecodeImageType> selected = new List<DecodeImageType>();
        private DecodeImageConfig decodeConfig;
        #endregion

        #region Constructors
        public ConfigMultipleCodeTypeSelect(bool isLane, DecodeImageConfig config)
        {

            decodeConfig = config;
            supportedCodeList = config.DecodeImageCodes;
            selected = config.SelectedDecodeImageCodes;
            InitControls(isLane);
        }
        private void BindCodes()
        {
            // Each supported type becomes one ListBoxItem whose Content is its BarcodeType; Save
            // reports that Content string, and both lists sort on it.
            foreach (DecodeImageType c in supportedCodeList)
            {
                ListBoxItem i = new ListBoxItem();
                i.Content = c.BarcodeType;
                // A type starts as chosen only if the config's selection contains it and is no
                // longer than the supported list; e.g. supported A, B, C with selected B gives
                // chosen B and available A, C, while four selected entries against three supported
                // puts all three in the available list.
                if (decodeConfig.SelectedDecodeImageCodes.Count <= supportedCodeList.Count && decodeConfig.SelectedDecodeImageCodes.IndexOf(c) >= 0)
                {
                    lvCodeSelectChosen.Items.Add(i); //initial
                    RestrictSelectionForLaneOptim();
                }
                else
                {
                    lvCodeSelectChooseFrom.Items.Add(i); //initial
                }
                i = null;
            }

            SortDescription sd = new SortDescription("Content", ListSortDirection.Ascending);
            lvCodeSelectChooseFrom.Items.SortDescriptions.Clear();
            lvCodeSelectChosen.Items.SortDescriptions.Clear();
            lvCodeSelectChooseFrom.Items.SortDescriptions.Add(sd);
            lvCodeSelectChosen.Items.SortDescriptions.Add(sd);

            lvCodeSelectChooseFrom.Items.Refresh();
            lvCodeSelectChosen.Items.Refresh();
        }
        private void InitControls(bool isLane)
        {
            InitializeComponent();
            GenerateEventHandlers();
            BindCodes();
            // The flag is set after BindCodes, so the next call applies the cap to the initial
            // selection; e.g. cap 2 with two preselected types leaves the available list disabled.
            _isLaneOptimzation = isLane;
            RestrictSelectionForLaneOptim();
        }
        private void GenerateEventHandlers()
        {
            Loaded += MultipleCodeSelect_Loaded;
        }

        private void MultipleCodeSelect_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isLaneOptimzation)
            {
                // A cap above 1 is shown as a number between two resource strings; a cap of 1 or
                // less gets the single-symbology message instead.
                if (decodeConfig.MaxAllowedCodeTypes > 1)
                {
                    String maxCodes = "";
                    try
                    {
                        maxCodes = decodeConfig.MaxAllowedCodeTypes.ToString();
                    }
                    catch (Exception)
                    {
                        maxCodes = "4";
                    }
                    txtNote.Text =
                        ZalvoFenRes.UpTo27 + maxCodes + " " +
                        ZalvoFenRes.SymbologiesCanBeSele_Message920;

                }
                else
                {
                    txtNote.Text =
                        ZalvoFenRes.OnlyOneSymbologyCanB_Message938;
                }
                txtNote.Visibility = Visibility.Visible;
                gdMultipleCodeSelectList.IsEnabled = true;
                tempRect.Visibility = Visibility.Hidden;
                // Save stays off until something is chosen; the add handlers and the
                // IsEnabledChanged hook turn it back on.
                if (lvCodeSelectChosen.Items.Count == 0)
                {
                    btnCodeSelectSave.IsEnabled = false;
                }

            }

        }


        private void btnCodeSelectCancel_Click(object sender, RoutedEventArgs e)
        {
            // After this hook, any later enabling or disabling of the available list, such as the
            // cap being reached or left, turns Save on.
            lvCodeSelectChooseFrom.IsEnabledChanged += lvCodeSelectChooseFrom_IsEnabledChanged;
            this.RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(
                               GlobalEnumerations.LoadDialogType.MultipleCodeSelectDialog, GlobalEnumerations.ConfigDialogAction.MDCodeSelectCancel, null));
        }

        private void lvCodeSelectChooseFrom_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            btnCodeSelectSave.IsEnabled = true;
        }
        /// <summary>
        /// Raising the event from this control lets handlers on its ancestors receive it, depending
        /// on the event's routing strategy.
        /// </summary>
        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            ZalvoFenRoutedEventArgs e = new ZalvoFenRoutedEventArgs();
            e.NGDialogReturnObject = EventSource;
            e.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;
            this.RaiseEvent(e);
        }
        private void btnCodeSelectSave_Click(object sender, RoutedEventArgs e)
        {
            List<String> selectedCodeList = new List<String>();
            // Save sends names, not DecodeImageType objects: one Content string for each chosen
            // item, in the order the list's Items hold them.
            for (int uiIndex = 0; uiIndex < lvCodeSelectChosen.Items.Count; uiIndex++)
            {
                selectedCodeList.Add(((ListBoxItem)lvCodeSelectChosen.Items[uiIndex]).Content.ToString());
            }
            lvCodeSelectChooseFrom.IsEnabledChanged += lvCodeSelectChooseFrom_IsEnabledChanged;
            this.RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(
                               GlobalEnumerations.LoadDialogType.MultipleCodeSelectDialog, GlobalEnumerations.ConfigDialogAction.MDCodeSelectSave, selectedCodeList));
        }
        private void btnCodeSelectAdd_Click(object sender, RoutedEventArgs e)
        {
            ListBoxItem l = null;
            // SelectedItem is the first selected entry, and removing it from Items also drops it
            // from SelectedItems; that is what shrinks the loop condition to zero.
            while (lvCodeSelectChooseFrom.SelectedItems.Count > 0)
            {

                l = (ListBoxItem)lvCodeSelectChooseFrom.SelectedItem;
                lvCodeSelectChooseFrom.Items.Remove(l);
                lvCodeSelectChosen.Items.Add(l);
                // The cap is re-checked after each move, so the available list is disabled as soon
                // as the chosen count reaches MaxAllowedCodeTypes in lane mode.
                RestrictSelectionForLaneOptim();
            }
            btnCodeSelectAdd.IsEnabled = false;
            lvCodeSelectChosen.Items.Refresh();
            btnCodeSelectSave.IsEnabled = true;
        }

        private void btnCodeSelectRemove_Click(object sender, RoutedEventArgs e)
        {

            ListBoxItem l = null;
            while (lvCodeSelectChosen.SelectedItems.Count > 0)
            {
                l = (ListBoxItem)lvCodeSelectChosen.SelectedItem;
                lvCodeSelectChosen.Items.Remove(l);
                lvCodeSelectChooseFrom.Items.Add(l);
                RestrictSelectionForLaneOptim();
            }

            btnCodeSelectRemove.IsEnabled = false;
            lvCodeSelectChooseFrom.Items.Refresh();
            btnCodeSelectSave.IsEnabled = true;
        }

        private void btnCodeSelectRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            ListBoxItem l = null;
            // Selecting everything first lets the same one-at-a-time loop empty the chosen list.
            lvCodeSelectChosen.SelectAll();

            while (lvCodeSelectChosen.SelectedItems.Count > 0)
            {
                l = (ListBoxItem)lvCodeSelectChosen.SelectedItem;
                lvCodeSelectChosen.Items.Remove(l);
                lvCodeSelectChooseFrom.Items.Add(l);
                RestrictSelectionForLaneOptim();
            }
            lvCodeSelectChooseFrom.Items.Refresh();
            btnCodeSelectSave.IsEnabled = true;
        }

        /// <summary>
        /// In lane mode the available list is enabled only while fewer than MaxAllowedCodeTypes are
        /// chosen; e.g. with cap 3, two chosen keeps it on and three disables it. Outside lane mode
        /// it is always enabled.
        /// </summary>
        private void RestrictSelectionForLaneOptim()
        {
            if (_isLaneOptimzation)
            {
                if (lvCodeSelectChosen.Items.Count >= decodeConfig.MaxAllowedCodeTypes)
                {
                    lvCodeSelectChooseFrom.IsEnabled = false;
                }
                else
                {
                    lvCodeSelectChooseFrom.IsEnabled = true;
                }
            }
            else
            {
                lvCodeSelectChooseFrom.IsEnabled = true;
            }
        }
        private void lvCodeSelectChooseFrom_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // This reuses the Add handler, so a double-click moves every selected item, not only
            // the clicked one.
            btnCodeSelectAdd_Click(sender, e);
            btnCodeSelectRemoveAll.IsEnabled = true;
        }

        private void lvCodeSelectChosen_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            btnCodeSelectRemove_Click(sender, e);

        }

        private void CodeType_Select(object sender, RoutedEventArgs e)
        {
            // The handler does nothing before Loaded. After that it opens the list area the same
            // way the lane-mode Loaded path does.
            if (IsLoaded)
            {
                gdMultipleCodeSelectList.IsEnabled = true;
                tempRect.Visibility = Visibility.Hidden;
                if (lvCodeSelectChosen.Items.Count == 0)
                {
                    btnCodeSelectSave.IsEnabled = false;
                }
            }
        }

        private void lvCodeSelectChooseFrom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvCodeSelectChooseFrom.Items.Count > 0)
            {
                // This check is not tied to lane mode. When chosen plus newly selected items
                // exceed the cap, the last SelectedItems entry is dropped, which raises
                // SelectionChanged again. E.g. with cap 4, three chosen and two selected makes 5,
                // so one is dropped and the re-run sees 4 and enables Add.
                if (decodeConfig != null && lvCodeSelectChosen.Items.Count + lvCodeSelectChooseFrom.SelectedItems.Count > decodeConfig.MaxAllowedCodeTypes)
                {
                    btnCodeSelectAdd.IsEnabled = false;
                    lvCodeSelectChooseFrom.SelectedItems.RemoveAt(lvCodeSelectChooseFrom.SelectedItems.Count - 1);
                }
                else
                {
                    btnCodeSelectAdd.IsEnabled = true;
                }

            }
            else
            {
                btnCodeSelectAdd.IsEnabled = false;
            }

        }

        private void lvCodeSelectChosen_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Remove and Remove all depend on whether the chosen list has any items, not on
            // whether any are selected.
            if (lvCodeSelectChosen.Items.Count > 0)
            {

                btnCodeSelectRemove.IsEnabled = true;
                btnCodeSelectRemoveAll.IsEnabled = true;
            }
            else
            {
                btnCodeSelectRemove.IsEnabled = false;
                btnCodeSelectRemoveAll.IsEnabled = false;
            }
        }

        private void CodeType_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (gdMultipleCodeSelectList.IsEnabled)
            {
                tempRect.Visibility = Visibility.Hidden;
            }
        }
        #endregion
    }
}
