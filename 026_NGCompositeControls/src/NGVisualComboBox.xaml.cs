/*
 * Manages a combo box whose first entry is a caption and whose later entries each select one
 * settings panel in spVisualComboBoxItems, so entry i always pairs with panel i-1. Picking an
 * entry collapses every panel and shows only the matching one. Each entry and each expander header
 * gets a " ^" suffix when the controls under it differ from their default values, and loses it
 * once they match again. One entry can be flagged as the preferred-symbol entry; its marker comes
 * from flags passed in by the caller instead of from inspecting its controls. Refreshes can run
 * straight away or after a short DispatcherTimer delay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
namespace NGCompositeControls
{
    public partial class NGVisualComboBox : UserControl
    {
        /// <summary>
        /// Created on first use by UpdateFactroyDefaultStatus and reused afterwards, so the Tick
        /// handler is attached only once.
        /// </summary>
        DispatcherTimer _Timer;        
        /// <summary>
        /// Holds the expander that CheckExpanderHeaders and CheckExpanderHeadersPS are working on;
        /// each expander they find replaces it, so the starting instance is only a placeholder.
        /// </summary>
        Expander SymbologyExp = new Expander();
        /// <summary>
        /// Shared across the recursive calls of CheckExpanderHeaders: it is reset to true at each
        /// expander, set to false by any non-default control found in that expander's content, then
        /// read to choose the header marker.
        /// </summary>
        bool IsExpanderDefaults = true;
        /// <summary>
        /// Combo index of the preferred-symbol entry, set by AddItemPS; -1 means none has been
        /// added, and UpdateDefaultStatusForPreferredSymbol acts only when it is above 0.
        /// </summary>
        int PSIndex = -1;

        #region Constructor - Events
        /// <summary>
        /// Constructor
        /// </summary>
        public NGVisualComboBox()
        {
            // Builds comDisplayValues, spVisualComboBoxItems and tbkElementLabel from the XAML,
            // which every other method here relies on.
            InitializeComponent();
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Adds the caption as a combo entry and an empty StackPanel as a panel in one step, so the
        /// entry and panel counts grow together, then selects entry 0.
        /// </summary>
        public void SetDeafultCaption(String caption)
        {
           

            comDisplayValues.Items.Add(caption);
            spVisualComboBoxItems.Children.Add(new StackPanel());
            comDisplayValues.SelectedIndex = 0;
        }

        /// <summary>
        /// Reapplies the caller's preferred-symbol flags to the preferred-symbol entry's label and
        /// expander headers, refreshing panel PSIndex-1.
        /// </summary>
        public void UpdateDefaultStatusForPreferredSymbol(bool psChanged, bool psCriteriaChanged)
        {
            int selctedIndex = comDisplayValues.SelectedIndex;

            // Entry 0 is the caption and has no panel, so only selections above 0 can be the
            // preferred-symbol entry.
            if (comDisplayValues.SelectedIndex > 0 && comDisplayValues.SelectedIndex == PSIndex)
            {
                RefreshFactoryDefaultStatusPS(comDisplayValues.SelectedIndex - 1, psChanged, psCriteriaChanged);
                // Replacing the text of the selected entry can drop the selection, so the saved
                // index is set back.
                comDisplayValues.SelectedIndex = selctedIndex;
            }
            else
            {
                if (PSIndex > 0)
                {
                    RefreshFactoryDefaultStatusPS(PSIndex - 1, psChanged, psCriteriaChanged);

                    // If nothing is selected after the refresh, the preferred-symbol entry becomes
                    // the selection.
                    if (comDisplayValues.SelectedIndex == -1)
                    {
                        comDisplayValues.SelectedIndex = PSIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Appends an entry with its panel, marking the caption with " ^" when the panel's controls
        /// are not all at their defaults. The panel starts collapsed and becomes visible only when
        /// its entry is selected. Any exception is swallowed, which can leave an entry added
        /// without its panel.
        /// </summary>
        public void AddItem(String caption, UIElement controls)
        {
            try
            {
                // The first item added puts the label text at index 0, which keeps entry i paired
                // with panel i-1.
                if (comDisplayValues.Items.Count == 0)
                {
                    comDisplayValues.Items.Add(tbkElementLabel.Text);
                    comDisplayValues.SelectedIndex = 0;
                }

                controls.Visibility = Visibility.Collapsed;

                // A panel that is not a StackPanel skips the default check and always gets the "
                // ^" marker.
                if (controls is StackPanel && IsDefaultSettings(controls as StackPanel))
                {
                    comDisplayValues.Items.Add(caption);
                }
                else
                {
                    comDisplayValues.Items.Add(caption + " ^");
                }

                // Marks the expander headers inside the new panel before it is added.
                CheckExpanderHeaders(controls as StackPanel);
                spVisualComboBoxItems.Children.Add(controls);

            }
            catch (Exception) { }
        }


        /// <summary>
        /// Like AddItem, but the " ^" marker follows the two flags instead of the panel's controls,
        /// and the new entry is recorded as the preferred-symbol entry.
        /// </summary>
        public void AddItemPS(String caption, UIElement controls, bool PSChanged, bool PSCriteriaChanged)
        {
            try
            {
                if (comDisplayValues.Items.Count == 0)
                {
                    comDisplayValues.Items.Add(tbkElementLabel.Text);
                    comDisplayValues.SelectedIndex = 0;
                }

                controls.Visibility = Visibility.Collapsed;

                // Either flag is enough to mark the entry as changed; both are evaluated because
                // the operator is |, with the same result as ||.
                if (PSChanged | PSCriteriaChanged)
                {
                    comDisplayValues.Items.Add(caption + " ^");
                }
                else
                {
                    comDisplayValues.Items.Add(caption);

                }

                if (comDisplayValues.Items.Count > 0)
                {
                    // Count-1 is the index of the entry just added; for example, with the caption
                    // and two earlier entries, the new entry is at 3.
                    PSIndex = comDisplayValues.Items.Count - 1;
                }
                // Only the top-level expanders of this panel are marked, and only from
                // PSCriteriaChanged.
                CheckExpanderHeadersPS(controls as StackPanel, PSCriteriaChanged);
                spVisualComboBoxItems.Children.Add(controls);
            }
            catch (Exception) { }
        }
        #endregion
        #region Event handlers
        /// <summary>
        /// Collapses every panel, then shows only the panel paired with the selected entry.
        /// </summary>
        private void comDisplayValues_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            for (int i = 0; i < spVisualComboBoxItems.Children.Count; i++)
            {
                spVisualComboBoxItems.Children[i].Visibility = System.Windows.Visibility.Collapsed;
            }

            // The caption (0) and no selection (-1) leave every panel hidden; selecting entry 3
            // shows panel 2.
            if (comDisplayValues.SelectedIndex > 0)
            {
                spVisualComboBoxItems.Children[comDisplayValues.SelectedIndex - 1].Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Walks the logical tree depth first, yielding each match before descending into it.
        /// Children that are not DependencyObjects, such as plain strings, are neither yielded nor
        /// descended into. A null root yields nothing.
        /// </summary>
        private static IEnumerable<T> FindLogicalChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                foreach (var rawChild in LogicalTreeHelper.GetChildren(depObj))
                {
                    if (rawChild != null && rawChild is T)
                    {
                        yield return (T)rawChild;
                    }

                    // A match is still searched, so nested matches come after their parent.
                    if (rawChild is DependencyObject)
                    {
                        foreach (var child in FindLogicalChildren<T>((DependencyObject)rawChild))
                        {
                            yield return child;
                        }
                    }
                }
            }
        }

        #region Helper Methods
        /// <summary>
        /// Selects the entry whose text equals the trimmed selection, either as is or with the " ^"
        /// marker. If neither matches, the selection stays unchanged. Trim is called on the
        /// argument, so it must not be null.
        /// </summary>
        public void SetSelection(String selection)
        {
            if (comDisplayValues.Items.Contains(selection.Trim()))
            {
                comDisplayValues.SelectedItem = selection.Trim();
            }
            else if (comDisplayValues.Items.Contains(selection.Trim() + " ^"))
            {
                comDisplayValues.SelectedItem = selection.Trim() + " ^";
            }
        }

        /// <summary>
        /// Refreshes the selected entry about 100 milliseconds later on the dispatcher thread
        /// instead of right away.
        /// </summary>
        public void UpdateFactroyDefaultStatus()
        {
            if (_Timer == null)
            {
                _Timer = new DispatcherTimer();
                _Timer.Interval = TimeSpan.FromMilliseconds(100);
                _Timer.Tick += new EventHandler(_Timer_Tick);
            }
            _Timer.Start();
        }

        void _Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each Start produce a single refresh.
            _Timer.Stop();
            int selctedIndex = comDisplayValues.SelectedIndex;

            if (comDisplayValues.SelectedIndex > 0)
            {
                RefreshFactoryDefaultStatus(comDisplayValues.SelectedIndex - 1);
                comDisplayValues.SelectedIndex = selctedIndex;
            }
            
        }

        /// <summary>
        /// Refreshes the top-level expander headers of panel index and sets or removes the " ^"
        /// marker on its entry, index+1, from the two flags. A panel that is not a StackPanel, or
        /// an index out of range, throws inside the try, and the exception is swallowed.
        /// </summary>
        void RefreshFactoryDefaultStatusPS(int index, bool PSChanged, bool PSCriteriaChanged)
        {
            try
            {
                CheckExpanderHeadersPS(spVisualComboBoxItems.Children[index] as StackPanel, PSCriteriaChanged);

                if (PSChanged | PSCriteriaChanged)
                {
                    if (!comDisplayValues.Items[index + 1].ToString().EndsWith(" ^"))
                    {
                        comDisplayValues.Items[index + 1] = comDisplayValues.Items[index + 1] + " ^";
                    }
                }                
                else
                {
                    if (comDisplayValues.Items[index + 1].ToString().EndsWith(" ^"))
                    {
                        // Removing the marker drops the last two characters, so "Code 39 ^" (9
                        // characters) becomes "Code 39".
                        comDisplayValues.Items[index + 1] = comDisplayValues.Items[index + 1].ToString().Substring(0, comDisplayValues.Items[index + 1].ToString().Length - 2);
                    }
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same as RefreshFactoryDefaultStatusPS, but the marker follows IsDefaultSettings on panel
        /// index, and all nested expander headers are refreshed. If the panel is not a StackPanel,
        /// IsDefaultSettings throws and the label is left as it is.
        /// </summary>
        void RefreshFactoryDefaultStatus(int index)
        {
            try
            {
                CheckExpanderHeaders(spVisualComboBoxItems.Children[index] as StackPanel);

                if (IsDefaultSettings(spVisualComboBoxItems.Children[index] as StackPanel))
                {
                    if (comDisplayValues.Items[index + 1].ToString().EndsWith(" ^"))
                    {
                        comDisplayValues.Items[index + 1] = comDisplayValues.Items[index + 1].ToString().Substring(0, comDisplayValues.Items[index + 1].ToString().Length - 2);
                    }
                }
                else
                {
                    if (!comDisplayValues.Items[index + 1].ToString().EndsWith(" ^"))
                    {
                        comDisplayValues.Items[index + 1] = comDisplayValues.Items[index + 1] + " ^";
                    }
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Recomputes the " ^" marker of every entry from its panel's controls without touching
        /// expander headers. There is no try here, so a panel that is not a StackPanel, or one with
        /// no matching entry, lets the exception reach the caller.
        /// </summary>
        public void UpdateFactoryDefaultStatus()
        {
            for (int i = 0; i < spVisualComboBoxItems.Children.Count; i++)
            {
                if (IsDefaultSettings(spVisualComboBoxItems.Children[i] as StackPanel))
                {
                    if (comDisplayValues.Items[i + 1].ToString().EndsWith(" ^"))
                    {
                        comDisplayValues.Items[i + 1] = comDisplayValues.Items[i + 1].ToString().Substring(0, comDisplayValues.Items[i + 1].ToString().Length - 2);
                    }
                }
                else
                {
                    if (!comDisplayValues.Items[i + 1].ToString().EndsWith(" ^"))
                    {
                        comDisplayValues.Items[i + 1] = comDisplayValues.Items[i + 1] + " ^";
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the marker for every entry after the caption, and the expander headers in
        /// each panel. This walks the combo entries where UpdateFactoryDefaultStatus walks the
        /// panels, so the loop stops at the first exception.
        /// </summary>
        public void RefreshSymbologyComboList()
        {
            try
            {
                for (int i = 1; i < comDisplayValues.Items.Count; i++)
                {
                    CheckExpanderHeaders(spVisualComboBoxItems.Children[i - 1] as StackPanel);

                    if (IsDefaultSettings(spVisualComboBoxItems.Children[i - 1] as StackPanel))
                    {
                        if (comDisplayValues.Items[i].ToString().EndsWith(" ^"))
                        {
                            comDisplayValues.Items[i] = comDisplayValues.Items[i].ToString().Substring(0, comDisplayValues.Items[i].ToString().Length - 2);
                        }
                    }
                    else
                    {
                        if (!comDisplayValues.Items[i].ToString().EndsWith(" ^"))
                        {
                            comDisplayValues.Items[i] = comDisplayValues.Items[i] + " ^";
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Walks a panel recursively and sets each expander's " ^" header marker by whether any
        /// control inside it differs from its default. A non-default control found outside any
        /// expander also clears the shared flag, which the next expander then resets. A null
        /// container throws, and the exception is swallowed.
        /// </summary>
        void CheckExpanderHeaders(StackPanel container)
        {
            try
            {
                for (int i = 0; i < container.Children.Count; i++)
                {
                    // Matches by the end of the type's full name, so WPF StackPanel and any type
                    // whose name ends that way are descended into.
                    if (container.Children[i].GetType().ToString().EndsWith("StackPanel"))
                    {
                        CheckExpanderHeaders(container.Children[i] as StackPanel);
                    }
                    if (container.Children[i].GetType().ToString().EndsWith("System.Windows.Controls.Expander"))
                    {
                        // The flag must be reset before the recursion into the content and read
                        // after it, because the recursive call is what clears it.
                        IsExpanderDefaults = true;
                        SymbologyExp = (container.Children[i] as Expander);
                        Expander newChild = container.Children[i] as Expander;
                        if (newChild != null)
                        {
                            CheckExpanderHeaders(newChild.Content as StackPanel);
                        }
                        if (SymbologyExp != null)
                        {
                            if (IsExpanderDefaults)
                            {
                                UpdateExpanderHeader(true, SymbologyExp);
                            }
                            else
                            {
                                UpdateExpanderHeader(false, SymbologyExp);
                            }
                        }
                    }

                    // The cases compare full type names exactly, so derived control types fall
                    // through without being checked.
                    switch (container.Children[i].GetType().ToString())
                    {
                        case "NGCompositeControls.NGCheckBoxExtended":
                            NGCheckBoxExtended cbe = container.Children[i] as NGCheckBoxExtended;
                            if (cbe != null && cbe.CurrentObject.CurrentValue.Value != cbe.CurrentObject.DefaultValue.Value)
                            {
                                IsExpanderDefaults = false;
                            }
                            break;

                        case "NGCompositeControls.NGCheckBoxStandard":
                            NGCheckBoxStandard cb = container.Children[i] as NGCheckBoxStandard;
                            if (cb != null && cb.CurrentObject.CurrentValue.Value != cb.CurrentObject.DefaultValue.Value)
                            {
                                IsExpanderDefaults = false;
                            }
                            break;

                        case "NGCompositeControls.NGComboBox":
                            NGComboBox com = container.Children[i] as NGComboBox;
                            if (com != null && com.CurrentObject.CurrentValue.Value != com.CurrentObject.DefaultValue.Value)
                            {
                                IsExpanderDefaults = false;
                            }
                            break;

                        case "NGCompositeControls.NGRadioList":
                            NGRadioList ra = container.Children[i] as NGRadioList;
                            if (ra != null && ra.CurrentObject.CurrentValue.Value != ra.CurrentObject.DefaultValue.Value)
                            {
                                IsExpanderDefaults = false;
                            }
                            break;
                        case "NGCompositeControls.NGRangeBox":
                            NGRangeBox rb = container.Children[i] as NGRangeBox;
                            if (rb != null && rb.CurrentObject.CurrentValue.Value != rb.CurrentObject.DefaultValue.Value)
                            {
                                IsExpanderDefaults = false;
                            }
                            break;

                        case "NGCompositeControls.NGTextBox":
                            NGTextBox tb = container.Children[i] as NGTextBox;
                            if (tb != null && tb.CurrentObject.CurrentValue.Value != tb.CurrentObject.DefaultValue.Value)
                            {
                                IsExpanderDefaults = false;
                            }
                            break;

                        // This control reports its own default state instead of exposing a current
                        // and default value.
                        case "NGCompositeControls.NGCodeLengthBox":
                            NGCodeLengthBox clb = container.Children[i] as NGCodeLengthBox;
                            if (clb != null && !clb.IsFactoryDefaults())
                            {
                                IsExpanderDefaults = false;
                            }
                            break;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Marks each top-level expander of the panel from psCriteriaChanged alone, without looking
        /// inside it or into nested panels.
        /// </summary>
        void CheckExpanderHeadersPS(StackPanel container, bool psCriteriaChanged)
        {
            try
            {
                for (int i = 0; i < container.Children.Count; i++)
                {
                    if (container.Children[i].GetType().ToString().EndsWith("System.Windows.Controls.Expander"))
                    {
                        IsExpanderDefaults = true;
                        SymbologyExp = (container.Children[i] as Expander);

                        if (SymbologyExp != null)
                        {
                            if (!psCriteriaChanged)
                            {
                                UpdateExpanderHeader(true, SymbologyExp);
                            }
                            else
                            {
                                UpdateExpanderHeader(false, SymbologyExp);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns false at the first control, in this panel, a nested StackPanel or an expander's
        /// content, whose current value differs from its default; an empty panel returns true. A
        /// null container throws to the caller.
        /// </summary>
        bool IsDefaultSettings(StackPanel container)
        {
            for (int i = 0; i < container.Children.Count; i++)
            {
                if (container.Children[i].GetType().ToString().EndsWith("StackPanel"))
                {
                    if (!IsDefaultSettings(container.Children[i] as StackPanel))
                    {
                        return false;
                    }
                }
                if (container.Children[i].GetType().ToString().EndsWith("System.Windows.Controls.Expander"))
                {
                    try
                    {
                        Expander newChild = container.Children[i] as Expander;
                        if (newChild != null && !IsDefaultSettings(newChild.Content as StackPanel))
                        {
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        // An expander whose content cannot be checked, for example because it is
                        // not a StackPanel, counts as not at its defaults.
                        return false;
                    }
                }

                switch (container.Children[i].GetType().ToString())
                {
                    case "NGCompositeControls.NGCheckBoxExtended":
                        NGCheckBoxExtended cbe = container.Children[i] as NGCheckBoxExtended;
                        if (cbe != null && cbe.CurrentObject.CurrentValue.Value != cbe.CurrentObject.DefaultValue.Value)
                        {
                            return false;
                        }
                        break;

                    case "NGCompositeControls.NGCheckBoxStandard":
                        NGCheckBoxStandard cb = container.Children[i] as NGCheckBoxStandard;
                        if (cb != null && cb.CurrentObject.CurrentValue.Value != cb.CurrentObject.DefaultValue.Value)
                        {
                            return false;
                        }
                        break;

                    case "NGCompositeControls.NGComboBox":
                        NGComboBox com = container.Children[i] as NGComboBox;
                        if (com != null && com.CurrentObject.CurrentValue.Value != com.CurrentObject.DefaultValue.Value)
                        {
                            return false;
                        }
                        break;

                    case "NGCompositeControls.NGRadioList":
                        NGRadioList ra = container.Children[i] as NGRadioList;
                        if (ra != null && ra.CurrentObject.CurrentValue.Value != ra.CurrentObject.DefaultValue.Value)
                        {
                            return false;
                        }
                        break;
                    case "NGCompositeControls.NGRangeBox":
                        NGRangeBox rb = container.Children[i] as NGRangeBox;
                        if (rb != null && rb.CurrentObject.CurrentValue.Value != rb.CurrentObject.DefaultValue.Value)
                        {
                            return false;
                        }

                        // Range boxes must also report their preferred-symbol state as default for
                        // the panel to count as default.
                        NGRangeBox rangeBox = container.Children[i] as NGRangeBox;
                        if (rangeBox!= null && !rangeBox.IsPSDefault())
                        {
                            return false;
                        }
                        break;

                    case "NGCompositeControls.NGTextBox":
                        NGTextBox tb = container.Children[i] as NGTextBox;
                        if (tb != null && tb.CurrentObject.CurrentValue.Value != tb.CurrentObject.DefaultValue.Value)
                        {
                            return false;
                        }
                        break;

                    case "NGCompositeControls.NGCodeLengthBox":
                        NGCodeLengthBox clb = container.Children[i] as NGCodeLengthBox;
                        if (clb != null && !clb.IsFactoryDefaults())
                        {
                            return false;
                        }
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// The parameter, not the field of the same name, decides whether the " ^" marker is added
        /// or removed. The header is converted to a string, so a non-string header is replaced by
        /// its text.
        /// </summary>
        void UpdateExpanderHeader(bool IsExpanderDefaults, Expander exp)
        {
            try
            {
                if (exp != null)
                {
                    if (exp.Header != null)
                    {
                        if (IsExpanderDefaults)
                        {
                            if (exp.Header.ToString().EndsWith(" ^"))
                            {
                                // For example, a header "Options ^" becomes "Options"; the final
                                // ToString has no further effect.
                                exp.Header = exp.Header.ToString().Substring(0, exp.Header.ToString().Length - 2).ToString();
                            }
                        }
                        else
                        {
                            if (!exp.Header.ToString().EndsWith(" ^"))
                            {
                                exp.Header = exp.Header + " ^";
                            }
                        }

                    }
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Runs ToggleTicks with false over all panels, then restores the selection, because the
        /// label refreshes inside ToggleTicks can replace the selected entry.
        /// </summary>
        public void DisableAllCheckBoxes()
        {
            int selctedIndex = comDisplayValues.SelectedIndex;

            ToggleTicks(spVisualComboBoxItems, false);

            comDisplayValues.SelectedIndex = selctedIndex;


        }

        /// <summary>
        /// Unlike DisableAllCheckBoxes, this does not restore the selected index afterwards.
        /// </summary>
        public void EnableAllCheckBoxes()
        {
            ToggleTicks(spVisualComboBoxItems, true);
        }

        /// <summary>
        /// Checks the standard check boxes when isEnabled is true and unchecks them otherwise; other
        /// controls are left as they are.
        /// </summary>
        void ToggleTicks(StackPanel container, bool isEnabled)
        {
            for (int i = 0; i < container.Children.Count; i++)
            {
                if (container.Children[i].GetType().ToString().EndsWith("StackPanel"))
                {
                    ToggleTicks(container.Children[i] as StackPanel, isEnabled);
                    // Passes this container's child index, which RefreshFactoryDefaultStatus reads
                    // as a position in spVisualComboBoxItems; in the top-level call from the two
                    // public methods the two agree.
                    RefreshFactoryDefaultStatus(i);
                }
                else
                {
                    // Only WPF StackPanels are recursed into; every other child is checked here,
                    // and only NGCheckBoxStandard controls are changed.
                    if (container.Children[i].GetType().ToString().EndsWith("NGCompositeControls.NGCheckBoxStandard"))
                    {
                        NGCheckBoxStandard cb = container.Children[i] as NGCheckBoxStandard;
                        if (cb != null)
                        {
                            if (isEnabled)
                                cb.Check();
                            else
                                cb.Uncheck();
                        }
                    }
                }


            }

        }
        #endregion


        #endregion
    }
}
