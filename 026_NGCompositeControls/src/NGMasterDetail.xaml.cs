/*
 * Builds a two-pane view: a combo box lists group captions, and a scroll viewer stacks one panel
 * of controls per group. AddItem appends a combo item and a panel tagged with the same caption, so
 * combo index i matches panel i as long as both lists change together. Picking a combo item
 * scrolls the right pane to that group by summing the heights of the panels above it.
 * SetComboSelection selects a group by caption and brings a specific control into view. If the
 * panel stack has not loaded yet, the selection is held in ComSelectedIndex until it has.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NGCompositeControls
{
    public partial class NGMasterDetail : UserControl
    {
        /// <summary>
        /// Selection index waiting to be applied once spVisualComboBoxItems loads; -1 means nothing
        /// is pending.
        /// </summary>
        int ComSelectedIndex = -1;
        public NGMasterDetail()
        {
            InitializeComponent();
        }

        #region Public Methods
        public void SetVerticalLineVisibility(Visibility visibility)
        {
            bdVerticalLine.Visibility = visibility;
        }

        /// <summary>
        /// The same top offset goes to the left pane, the divider and the right pane so their tops
        /// line up; only the left pane gets the left offset.
        /// </summary>
        public void SetTopLeftMargin(double top, double left)
        {
            spLeft.Margin = new Thickness(left, top, 0, 0);
            bdVerticalLine.Margin = new Thickness(0, top, 2, 0);
            spRight.Margin = new Thickness(0, top, 0, 0);
        }

        public void SetLeftColumnWidth(double width)
        {
            LayoutRoot.ColumnDefinitions[0].Width = new GridLength(width);
        }

        public void SetBottomPageFillerHeight(double height)
        {
            rctBottomFiller.Height = height;
        }

        /// <summary>
        /// Finds the combo item whose Tag equals the trimmed categoryName and selects it, or stores
        /// its index for later. Then it searches the group panels for a control whose runtime type
        /// name equals type and whose Tag equals ID.
        /// </summary>
        public void SetComboSelection(string categoryName, string type, string ID)
        {
            int itemIndex = 0;
            foreach (ComboBoxItem item in comDisplayValues.Items)
            {
                if (item.Tag.ToString().Equals(categoryName.Trim()))
                {
                    // Selecting now would run the scroll handler before the panels are laid out,
                    // so the index is parked and spVisualComboBoxItems_Loaded applies it.
                    if (spVisualComboBoxItems.IsLoaded)
                        comDisplayValues.SelectedIndex = itemIndex;
                    else
                        ComSelectedIndex = itemIndex;

                    // Every group panel is searched, not only the selected one; break leaves only
                    // the current panel's loop, so a match in a later panel is brought into view
                    // after an earlier one.
                    foreach (StackPanel sp in spVisualComboBoxItems.Children)
                    {
                        foreach (UIElement control in sp.Children)
                        {
                            // GetType().ToString() gives the namespace-qualified name, such as
                            // NGCompositeControls.NGTextBox, so type must be passed in that form;
                            // the Contains checks below then choose the cast.
                            if (control.GetType().ToString().Equals(type))
                            {
                                if (type.Contains("NGRadioList") && (control as NGRadioList).Tag.ToString().Equals(ID))
                                {
                                    (control as NGRadioList).BringIntoView();
                                    break;
                                }
                                else if (type.Contains("NGComboBox") && (control as NGComboBox) != null && (control as NGComboBox).Tag.ToString().Equals(ID))
                                {
                                    (control as NGComboBox).BringIntoView();
                                    break;
                                }
                                else if (type.Contains("NGTextBox") && (control as NGTextBox) != null && (control as NGTextBox).Tag.ToString().Equals(ID))
                                {
                                    (control as NGTextBox).BringIntoView();
                                    break;
                                }
                                else if (type.Contains("NGCheckBoxStandard") && (control as NGCheckBoxStandard) != null && (control as NGCheckBoxStandard).Tag.ToString().Equals(ID))
                                {
                                    (control as NGCheckBoxStandard).BringIntoView();
                                    break;
                                }
                                else if (type.Contains("NGCheckBoxExtended") && (control as NGCheckBoxExtended) != null && (control as NGCheckBoxExtended).Tag.ToString().Equals(ID))
                                {
                                    (control as NGCheckBoxExtended).BringIntoView();
                                    break;
                                }
                                else if (type.Contains("NGRangeBox") && (control as NGRangeBox) != null && (control as NGRangeBox).Tag.ToString().Equals(ID))
                                {
                                    (control as NGRangeBox).BringIntoView();
                                    break;
                                }
                                else if (type.Contains("NGListBox") && (control as NGListBox) != null && (control as NGListBox).Tag.ToString().Equals(ID))
                                {
                                    (control as NGListBox).BringIntoView();
                                    break;
                                }
                                else if (type.Contains("NGLinkCheckBox") && (control as NGLinkCheckBox) != null && (control as NGLinkCheckBox).Tag.ToString().Equals(ID))
                                {
                                    (control as NGLinkCheckBox).BringIntoView();
                                    break;
                                }
                                else if (type.Contains("NGCustomScanTone") && (control as NGCustomScanTone) != null && (control as NGCustomScanTone).Tag.ToString().Equals(ID))
                                {
                                    (control as NGCustomScanTone).BringIntoView();
                                    break;
                                }
                                else if (type.Contains("NGSDICodeSelectionList") && (control as NGSDICodeSelectionList) != null && (control as NGSDICodeSelectionList).Tag.ToString().Equals(ID))
                                {
                                    (control as NGSDICodeSelectionList).BringIntoView();
                                    break;
                                }
                            }
                        }
                    }
                }
                itemIndex++;
            }
        }

        /// <summary>
        /// The combo item and the panel are appended together and share caption as Tag, which keeps
        /// combo index i paired with panel i for the scroll handler.
        /// </summary>
        public void AddItem(string caption, StackPanel controls)
        {
            ComboBoxItem comboBoxItem = new ComboBoxItem();
            comboBoxItem.Content = CreateLink(caption);
            comboBoxItem.Style = FindResource("LeftLinkStyle") as Style;
            comboBoxItem.Tag = caption;
            
            comDisplayValues.Items.Add(comboBoxItem);

            // This 24-unit bottom margin is the same constant the selection handler adds per panel
            // when it computes scroll offsets.
            controls.Margin = new Thickness(0, 0, 0, 24);
            controls.Tag = caption;
            // The bold header is inserted ahead of the caller's controls, so its height counts in
            // the panel's ActualHeight.
            controls.Children.Insert(0, CreateGroupHeader(caption));
            spVisualComboBoxItems.Children.Add(controls);
        }

        public void SetGroupNavigationSettings()
        {
            // With zero or one group there is nothing to navigate to, so the bottom filler is
            // removed.
            if (comDisplayValues.Items.Count <= 1)
                rctBottomFiller.Height = 0;
        }

        public void Clear()
        {
            comDisplayValues.Items.Clear();
            spVisualComboBoxItems.Children.Clear();
        }
        #endregion

        #region Private Methods
        private TextBlock CreateLink(string caption)
        {
            return new TextBlock { Text = caption, HorizontalAlignment = System.Windows.HorizontalAlignment.Left, MaxWidth = 115, TextWrapping = TextWrapping.Wrap };
        }

        private TextBlock CreateGroupHeader(string caption)
        {
            return new TextBlock { Text = caption, FontSize = 16, HorizontalAlignment = System.Windows.HorizontalAlignment.Left, Margin = new Thickness(0, 0, 0, 14), FontWeight = FontWeights.Bold };
        }
        #endregion

        private void comDisplayValues_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The offset is the ActualHeight plus 24 of each panel before the selected one. For
            // index 2, with panels of 300 and 200, it goes to 324 and then 548. Index 0 scrolls to
            // the top, and -1 does nothing.
            double scrollToVerticalOffset = 0;

            if (comDisplayValues.SelectedIndex > -1)
            {
            if (comDisplayValues.SelectedIndex != 0)
            {
                for (int imgCount = 0; imgCount < comDisplayValues.SelectedIndex; imgCount++)
                {
                    scrollToVerticalOffset = scrollToVerticalOffset + (spVisualComboBoxItems.Children[imgCount] as StackPanel).ActualHeight + 24;
                    svContent.ScrollToVerticalOffset(scrollToVerticalOffset);
                }
            }
            else
            {
                svContent.ScrollToTop();
            }
        } 
        }

        private void spVisualComboBoxItems_Loaded(object sender, RoutedEventArgs e)
        {
            // Applies a selection that SetComboSelection requested before load, then resets the
            // field so later Loaded events don't apply it again.
            if (ComSelectedIndex != -1)
            {
                comDisplayValues.SelectedIndex = ComSelectedIndex;
                ComSelectedIndex = -1;
            }
        }

        private delegate void OnPageDownDelegate();
   }
}
