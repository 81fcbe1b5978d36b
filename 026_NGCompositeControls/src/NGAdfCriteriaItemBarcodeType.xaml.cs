using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MeltaLor;

namespace NGCompositeControls
{
    /// <summary>
    /// The barcode type tab of the ADF criteria screen (group 0): the rule's barcode types are offered, the chosen
    /// ones are collected and Select hands them to the rule as one criteria list, the same way the other criteria
    /// tabs (NGCriteriaItemViewCommon) hand on their items.
    /// </summary>
    public partial class NGAdfCriteriaItemBarcodeType : UserControl
    {
        public delegate void AdfHelpDialogEventHandler(object source, AdfHelpDialogEventArgs args);
        public event AdfHelpDialogEventHandler PopUpHelpDialog;

        private ADFCriteriaViewModel CurrentRuleExtended;
        private readonly List<ADFBarcode> selectedBarcodeTypes = new List<ADFBarcode>();

        public NGAdfCriteriaItemBarcodeType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the view model of group 0 and lists the barcode types of the rule's library by their shown name.
        /// Anything picked before is dropped.
        /// </summary>
        public void SetAdfCriteriaViewMode(ADFCriteriaViewModel viewModel)
        {
            CurrentRuleExtended = viewModel;
            selectedBarcodeTypes.Clear();
            lstSelectedBarcodeTypes.Items.Clear();
            lstBarcodeTypes.ItemsSource = viewModel.RuleForCriteria.Rule.GlobalData.BarcodeTypes.Values.OrderBy(x => x.ToString()).ToList();
            SetAddButtonState();
        }

        public void EnableTab()
        {
            MainLayoutRoot.IsEnabled = true;
            SetAddButtonState();
        }

        public void DisableTab()
        {
            MainLayoutRoot.IsEnabled = false;
        }

        /// <summary>
        /// A rule that is not ADF2 takes a single criterion, so Add locks once one barcode type is picked.
        /// </summary>
        private void SetAddButtonState()
        {
            btnAddBarcodeType.IsEnabled = lstBarcodeTypes.SelectedItem != null &&
                (CurrentRuleExtended == null || CurrentRuleExtended.IsAdf2Rule || selectedBarcodeTypes.Count == 0);
        }

        private void lstBarcodeTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetAddButtonState();
            if (lstBarcodeTypes.SelectedItem != null && CurrentRuleExtended != null)
            {
                CurrentRuleExtended.RuleForCriteria.OnCriteriaEdit();
            }
        }

        private void lstSelectedBarcodeTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            btnRemoveBarcodeType.IsEnabled = lstSelectedBarcodeTypes.SelectedIndex >= 0;
        }

        private void btnAddBarcodeType_Click(object sender, RoutedEventArgs e)
        {
            ADFBarcode barcode = lstBarcodeTypes.SelectedItem as ADFBarcode;
            if (barcode != null && !selectedBarcodeTypes.Contains(barcode))
            {
                selectedBarcodeTypes.Add(barcode);
                lstSelectedBarcodeTypes.Items.Add(barcode);
            }
            SetAddButtonState();
        }

        private void btnRemoveBarcodeType_Click(object sender, RoutedEventArgs e)
        {
            int index = lstSelectedBarcodeTypes.SelectedIndex;
            if (index >= 0)
            {
                selectedBarcodeTypes.RemoveAt(index);
                lstSelectedBarcodeTypes.Items.RemoveAt(index);
            }
            btnRemoveBarcodeType.IsEnabled = false;
            SetAddButtonState();
        }

        /// <summary>
        /// Drops the picked barcode types and ends editing.
        /// </summary>
        private void btnUndo_Click(object sender, RoutedEventArgs e)
        {
            selectedBarcodeTypes.Clear();
            lstSelectedBarcodeTypes.Items.Clear();
            SetAddButtonState();
            if (CurrentRuleExtended != null)
            {
                CurrentRuleExtended.RuleForCriteria.OnCriteriaEditFinished();
            }
        }

        /// <summary>
        /// Hands the picked barcode types to the rule as one criteria list, then empties the pick.
        /// </summary>
        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentRuleExtended == null)
            {
                return;
            }
            if (selectedBarcodeTypes.Count > 0)
            {
                CurrentRuleExtended.RuleForCriteria.OnCriteriaEditFinished();
            }
            CurrentRuleExtended.RuleForCriteria.Rule.AddToCriteriaList(selectedBarcodeTypes.Cast<object>().ToList());
            selectedBarcodeTypes.Clear();
            lstSelectedBarcodeTypes.Items.Clear();
            SetAddButtonState();
        }

        private void btnWhatIsThis_Click(object sender, RoutedEventArgs e)
        {
            if (PopUpHelpDialog != null)
            {
                PopUpHelpDialog(this, new AdfHelpDialogEventArgs(CurrentRuleExtended));
            }
        }

        /// <summary>
        /// A click on the disabled tab tells the rule, as the other criteria tabs do.
        /// </summary>
        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!MainLayoutRoot.IsEnabled && CurrentRuleExtended != null)
            {
                CurrentRuleExtended.RuleForCriteria.OnCriteriaTabDisabled();
            }
        }
    }
}
