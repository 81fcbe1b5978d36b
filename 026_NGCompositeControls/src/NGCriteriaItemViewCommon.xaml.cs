/*
 * Lets the user build a list of alternative criteria from a group list and hand it to the rule
 * held by the DataContext view model. The add button clones the chosen AdfCriteriaItem and fills
 * in spinner values or a custom rule-set name. It then updates two parallel lists:
 * criteriaGroupSelectedItems holds the clones, and criteriaItemsView holds their display text
 * separated by green bold "OR" runs. Remove, select and undo keep the two lists aligned; select
 * passes the clones to the rule and clears both. The handlers report edit-in-progress,
 * edit-finished and disabled-tab states through RuleForCriteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows;
using MeltaLor;
using System.Windows.Input;
using MeltaLor.Properties;
using AdfCriteriaGroupId = MeltaLor.GlobalEnumerations.AdfCriteriaGroups;

namespace NGCompositeControls
{
    public partial class NGCriteriaItemViewCommon : UserControl
    {
        public event AdfHelpDialogEventHandler PopUpHelpDialog;
        public event AdfRuleSetChangedDelegate adfRuleSetChanged;
        public delegate void AdfHelpDialogEventHandler(object source, AdfHelpDialogEventArgs args);
        public delegate void AdfRuleSetChangedDelegate(bool value);
        /// <summary>
        /// Holds one cloned AdfCriteriaItem per criterion shown. The criterion at criteriaItemsView
        /// index 2k is entry k here, because odd view indexes hold OR runs; for example, view [A,
        /// OR, B, OR, C] pairs with [a, b, c].
        /// </summary>
        List<object> criteriaGroupSelectedItems = new List<object>();

        /// <summary>
        /// Most handlers reassign this from DataContext. When it is set and IsAdf2Rule is false,
        /// only one criterion may be added.
        /// </summary>
        public MeltaLor.ADFCriteriaViewModel CurrentRuleExtended { get; set; }

        /// <summary>
        /// When true, threshold spinners for items whose SupportedLengths contain "WORD" get an
        /// upper range of 4095 instead of 252.
        /// </summary>
        public bool IsWordFormatRule { get; set; }
        public NGCriteriaItemViewCommon()
        {
            InitializeComponent();
            // Starts with the first entry of the group list selected.
            criteriaGroupItems.SelectedIndex = 0;
        }

        /// <summary>
        /// Forwards to adfRuleSetChanged; btn_Add_Click passes true when the added criterion is a
        /// custom rule set and false otherwise.
        /// </summary>
        public void AdfRuleSetCustomNameChanged(bool value)
        {
            if (adfRuleSetChanged != null)
                adfRuleSetChanged(value);
        }

        /// <summary>
        /// Appends the chosen criterion to both lists, inserting an OR separator in the view before
        /// every criterion except the first.
        /// </summary>
        private void btn_Add_Click(object sender, RoutedEventArgs e)
        {
            string displayStr = string.Empty;

            // SelectedItem must be an AdfCriteriaItem; otherwise the Clone call is made on null.
            AdfCriteriaItem criteria = (criteriaGroupItems.SelectedItem as AdfCriteriaItem).Clone();
            if (criteria.GroupId == ((int)AdfCriteriaGroupId.CustomRuleSets).ToString())
            {
                criteria.CustomRuleSetName = adfRuleCustomNameText.Text;
                AdfRuleSetCustomNameChanged(true);
            }
            else{
                AdfRuleSetCustomNameChanged(false);
            }

            // With both spinners visible, CurrentValueList is replaced by both values; with only
            // the first visible, CurrentValue is set. The double values are cast to int, dropping
            // any fraction. For example, 10 and 20 give the text "Title 10 , 20". With no spinner
            // visible, displayStr stays empty.
            if ((spnDisplayValue1.Visibility == Visibility.Visible) &&
                (spnDisplayValue2.Visibility == Visibility.Visible))
            {
                criteria.CurrentValueList.Clear();

                criteria.CurrentValueList.Add((int)spnDisplayValue1.Value);
                criteria.CurrentValueList.Add((int)spnDisplayValue2.Value);
                displayStr = spnDisplayValue1.Value.ToString() + " , " + spnDisplayValue2.Value.ToString();
            }
            else if ((spnDisplayValue1.Visibility == Visibility.Visible) &&
                (spnDisplayValue2.Visibility == Visibility.Collapsed))
            {
                criteria.CurrentValue = (int)spnDisplayValue1.Value;
                displayStr = spnDisplayValue1.Value.ToString();
            }
            
            criteriaGroupSelectedItems.Add(criteria);
 
            // Criteria text sits at even positions and OR runs at odd ones; btn_Remove_Click and
            // CriteriaItemsView_SelectionChanged depend on this layout.
            if (criteriaItemsView.Items.Count == 0)
            {
                if (criteria.GroupId == ((int)AdfCriteriaGroupId.CustomRuleSets).ToString())
                {
                    // A custom rule set shows its name in parentheses after the title, or the bare
                    // title if the name box is empty.
                    criteriaItemsView.Items.Add(!string.IsNullOrEmpty(adfRuleCustomNameText.Text) ? criteria.Title + " (" + adfRuleCustomNameText.Text + ")" : criteria.Title);   
                }
                else
                {
                    criteriaItemsView.Items.Add(criteria.Title + " " + displayStr);
                    
                }
            }
            else
            {
                Run orRun = new Run("OR");
                orRun.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#6EBA3B"));

                orRun.FontWeight = FontWeights.Bold;
                criteriaItemsView.Items.Add(orRun);

                if (criteria.GroupId == ((int)AdfCriteriaGroupId.CustomRuleSets).ToString())
                {
                    criteriaItemsView.Items.Add(!string.IsNullOrEmpty(adfRuleCustomNameText.Text) ? criteria.Title + " (" + adfRuleCustomNameText.Text + ")" : criteria.Title);
                }
                else
                {
                    criteriaItemsView.Items.Add(criteria.Title + " " + displayStr);

                }
            }

            // A non-ADF2 rule takes a single criterion, so adding is closed after the first one.
            if (CurrentRuleExtended != null && CurrentRuleExtended.IsAdf2Rule == false)
                btnAddCriteriaItem.IsEnabled = false;
           
        }

        private void btn_Remove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<object> collecteddItem = criteriaItemsView.Items.Cast<object>().ToList();
                // OR entries are Runs, not strings, so selecting one gives null here and nothing
                // is removed.
                string currentItem = criteriaItemsView.SelectedItem as string;

                if (collecteddItem.Contains(currentItem))
                {
                    // Each branch removes the matching clone plus the chosen text and one adjacent
                    // OR run. With [A, OR, B, OR, C]: picking C (4) removes clone 2 and view items
                    // 4 then 3; picking A (0) removes clone 0 and items 1 then 0; picking B (2)
                    // removes clone 2/2 = 1 and items 3 then 2.
                    if (criteriaItemsView.Items.Count == 1)
                    {
                        criteriaGroupSelectedItems.RemoveAt(criteriaItemsView.SelectedIndex);
                        criteriaItemsView.Items.Remove(criteriaItemsView.SelectedItem);
                    }
                    else if (criteriaItemsView.SelectedIndex == criteriaItemsView.Items.Count - 1)
                    {
                        criteriaGroupSelectedItems.RemoveAt(criteriaGroupSelectedItems.Count - 1);
                        // The selected text goes first, then the OR run that has become the last
                        // item.
                        criteriaItemsView.Items.RemoveAt(criteriaItemsView.SelectedIndex);
                        criteriaItemsView.Items.RemoveAt(criteriaItemsView.Items.Count - 1);
                    }
                    else if (criteriaItemsView.SelectedIndex == 0)
                    {
                        criteriaGroupSelectedItems.RemoveAt(0);
                        // Removing the following OR run first leaves SelectedIndex on the chosen
                        // text for the second removal.
                        criteriaItemsView.Items.RemoveAt(criteriaItemsView.SelectedIndex + 1);
                        criteriaItemsView.Items.RemoveAt(criteriaItemsView.SelectedIndex);
                    }
                    else
                    {
                        criteriaGroupSelectedItems.RemoveAt(criteriaItemsView.SelectedIndex / 2);
                        criteriaItemsView.Items.RemoveAt(criteriaItemsView.SelectedIndex + 1);
                        criteriaItemsView.Items.RemoveAt(criteriaItemsView.SelectedIndex);
                    }

                    // Re-evaluates the add button, which can reopen for a non-ADF2 rule once the
                    // view is empty.
                    SetTriggerButtonEnabledState();
                }
            }
            catch (Exception)
            {
             
            }

            // The remove button ends disabled after every click; selecting another even-position
            // entry enables it again.
            if (btnRemoveCriteriaItem.IsEnabled == true)
            {
                btnRemoveCriteriaItem.IsEnabled = false;
            }

            if (criteriaItemsView.Items.Count == 0)
            {
                btnRemoveCriteriaItem.IsEnabled = false;
            }

        }

        private void btn_WhatIsThis_Click(object sender, RoutedEventArgs e)
        {
            OnShowHelpDialog();
        }

        /// <summary>
        /// Raised only when a handler is attached. The args carry the DataContext as
        /// ADFCriteriaViewModel, which is null if the DataContext is some other type.
        /// </summary>
        protected virtual void OnShowHelpDialog()
        {
            if (PopUpHelpDialog != null)
            {
                ADFCriteriaViewModel ctrl = this.DataContext as ADFCriteriaViewModel;
                PopUpHelpDialog(this, new AdfHelpDialogEventArgs(ctrl));
            }
        }

        /// <summary>
        /// Discards all pending criteria without passing them to the rule. DataContext must be a
        /// non-null ADFCriteriaViewModel.
        /// </summary>
        private void BtnUndo_Click(object sender, RoutedEventArgs e)
        {
            criteriaItemsView.Items.Clear();
            criteriaGroupSelectedItems.Clear();
            
            CurrentRuleExtended = this.DataContext as ADFCriteriaViewModel;
            CurrentRuleExtended.RuleForCriteria.OnCriteriaEditFinished();

        }

        /// <summary>
        /// OnCriteriaEditFinished is called only when criteria are pending. AddToCriteriaList is
        /// called in every case, with an empty list when nothing is pending. Both lists are cleared
        /// afterwards.
        /// </summary>
        private void BtnSelect_Click(object sender, RoutedEventArgs e)
        {
            CurrentRuleExtended = this.DataContext as ADFCriteriaViewModel;

            if (criteriaGroupSelectedItems.Count() > 0)
            {
                CurrentRuleExtended.RuleForCriteria.OnCriteriaEditFinished();
            }

            List<object> lastCriteriaList = new List<object>();
                        
            // Only AdfCriteriaItem entries are copied; btn_Add_Click adds no other kind.
            foreach (var item in criteriaGroupSelectedItems)
            {
                if (item is AdfCriteriaItem)
                {
                    lastCriteriaList.Add(item as AdfCriteriaItem);
                }
            }

            CurrentRuleExtended.RuleForCriteria.Rule.AddToCriteriaList(lastCriteriaList);
            
            criteriaItemsView.Items.Clear();
            criteriaGroupSelectedItems.Clear();

        }

        public void EnableTab()
        {
            MainLayoutRoot.IsEnabled = true;
            // Recomputes the add button when the tab is re-enabled; DisableTab leaves the button
            // as it is under the disabled root.
            SetTriggerButtonEnabledState();
        }

        public void DisableTab()
        {
            MainLayoutRoot.IsEnabled = false;
        }

        /// <summary>
        /// Applies the same add-button rules as CriteriaGroupItems_SelectionChanged but leaves the
        /// name box and spinner ranges alone. A disabled entry closes adding and hides both
        /// spinners; a non-ADF2 rule with a criterion already listed closes it; anything else opens
        /// it. Nothing changes when no AdfCriteriaItem is selected.
        /// </summary>
        private void SetTriggerButtonEnabledState()
        {
            AdfCriteriaItem selectedItem = criteriaGroupItems.SelectedItem as AdfCriteriaItem;
            if (selectedItem != null)
            {
                if (selectedItem.Value == MeltaLorRes.DisabledString)
                {
                    btnAddCriteriaItem.IsEnabled = false;
                    spnDisplayValue1.Visibility = Visibility.Collapsed;
                    spnDisplayValue2.Visibility = Visibility.Collapsed;
                    return;
                }

                if (CurrentRuleExtended != null && CurrentRuleExtended.IsAdf2Rule == false)
                {
                    if (criteriaItemsView.Items.Count > 0)
                        btnAddCriteriaItem.IsEnabled = false;
                    else
                    {
                        btnAddCriteriaItem.IsEnabled = true;
                    }
                }
                else
                    btnAddCriteriaItem.IsEnabled = true;
            }
        }

        private void CriteriaGroupItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AdfCriteriaItem selectedItem = criteriaGroupItems.SelectedItem as AdfCriteriaItem;
            if (selectedItem != null)
            {
                if (selectedItem.Value == MeltaLorRes.DisabledString)
                {
                    btnAddCriteriaItem.IsEnabled = false;
                    spnDisplayValue1.Visibility = Visibility.Collapsed;
                    spnDisplayValue2.Visibility = Visibility.Collapsed;
                    adfRuleCustomNameText.Text = string.Empty;
                    adfRuleCustomNameText.Visibility = Visibility.Hidden;
                    adfRuleDescription.Visibility = Visibility.Hidden;
                    
                }
                else if (CurrentRuleExtended != null && CurrentRuleExtended.IsAdf2Rule == false && criteriaItemsView.Items.Count > 0)
                {
                    btnAddCriteriaItem.IsEnabled = false;
                }
                else
                {
                    btnAddCriteriaItem.IsEnabled = true;
                }

                // The case numbers are positions in the whole group list, not within the threshold
                // group. Positions 1 to 3 use one spinner and 4 uses two; other positions leave
                // spinner visibility as it was.
                if (selectedItem.GroupId == ((int)AdfCriteriaGroupId.ThresholdRules).ToString())
                {
                    switch (criteriaGroupItems.SelectedIndex)
                    {
                        case 1:
                        case 2:
                        case 3:
                            spnDisplayValue1.Visibility = Visibility.Visible;
                            spnDisplayValue2.Visibility = Visibility.Collapsed;
                            if (selectedItem.SupportedLengths.Contains("WORD") && IsWordFormatRule == true)
                            {
                                spnDisplayValue1.UpperRange = 4095;
                            }
                            else
                            {
                                spnDisplayValue1.UpperRange = 252;
                            }
                
                            break;

                        case 4:
                            spnDisplayValue1.Visibility = Visibility.Visible;
                            spnDisplayValue2.Visibility = Visibility.Visible;
                            if (selectedItem.SupportedLengths.Contains("WORD") && IsWordFormatRule == true)
                            {
                                spnDisplayValue1.UpperRange = spnDisplayValue2.UpperRange = 4095;
                            }
                            else
                            {
                                spnDisplayValue1.UpperRange = spnDisplayValue2.UpperRange = 252;
                            }
                            break;

                        default:
                            break;

                    }
                }

                //enable custom rule set text box
                if (selectedItem.GroupId == ((int)AdfCriteriaGroupId.CustomRuleSets).ToString() &&
                    criteriaGroupItems.SelectedIndex > 0) 
                {
                    // Position 0 is excluded. Only this branch and the disabled entry change the
                    // name box visibility, so other selections leave it as it was.
                    adfRuleCustomNameText.Text = string.Empty;
                    adfRuleCustomNameText.Visibility = Visibility.Visible;
                    adfRuleDescription.Visibility = Visibility.Visible;
                }

                // Each selection of an AdfCriteriaItem reports an edit in progress, provided the
                // DataContext is the view model.
                CurrentRuleExtended = this.DataContext as ADFCriteriaViewModel;
                if (CurrentRuleExtended != null)
                {                    
                    CurrentRuleExtended.RuleForCriteria.OnCriteriaEdit();
                }
            }
        }

        /// <summary>
        /// Changing either spinner also counts as an edit in progress.
        /// </summary>
        private void SpnDisplayValue1_ValueChanged(object sender, double Value)
        {
            CurrentRuleExtended = this.DataContext as ADFCriteriaViewModel;
            if (CurrentRuleExtended != null)
            {
                CurrentRuleExtended.RuleForCriteria.OnCriteriaEdit();
            }
        }

        private void SpnDisplayValue2_ValueChanged(object sender, double Value)
        {
            CurrentRuleExtended = this.DataContext as ADFCriteriaViewModel;
            if (CurrentRuleExtended != null)
            {
                CurrentRuleExtended.RuleForCriteria.OnCriteriaEdit();
            }
        }

        /// <summary>
        /// Resets to the first group entry and tells the rule that no edit is pending.
        /// </summary>
        private void NGCriteriaItemViewCommonControl_Loaded(object sender, RoutedEventArgs e)
        {
            criteriaGroupItems.SelectedIndex = 0;
            CurrentRuleExtended = this.DataContext as ADFCriteriaViewModel;
            if (CurrentRuleExtended != null)
            {
                CurrentRuleExtended.RuleForCriteria.OnCriteriaEditFinished();
            }
            
        }

        private void CriteriaItemsView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (criteriaItemsView.SelectedIndex >= 0)
            {
                // Only even positions hold criteria text, so the remove button is enabled for
                // those and disabled on OR runs.
                if (criteriaItemsView.SelectedIndex % 2 == 0)
                {
                    btnRemoveCriteriaItem.IsEnabled = true;
                }
                else
                {
                    btnRemoveCriteriaItem.IsEnabled = false;
                }
            }
        }

        private void NGCriteriaItemViewCommonControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the disabled tab notifies the rule. This relies on CurrentRuleExtended
            // having been assigned by an earlier handler.
            if (MainLayoutRoot.IsEnabled == false)
            {
                CurrentRuleExtended.RuleForCriteria.OnCriteriaTabDisabled();
            }
        }
    }
}
