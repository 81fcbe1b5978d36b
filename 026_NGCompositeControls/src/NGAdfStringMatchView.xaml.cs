/*
 * A WPF control for building a rule's string-match criteria. The user types text in stringToMatch,
 * picks a match mode in stringToMatchItems and, for position modes, a number in spnPosition. Add
 * puts a cloned AdfCriteriaItem in stringMatchItems and a display line in stringMatchView, with a
 * bold green "OR" run between entries. Select hands clones of the pending items to the rule and
 * clears both lists; Undo just clears them. Changes to the text, mode or position recompute
 * whether the trigger-barcode link on RuleForCriteria is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NGCompositeControls {
	using System.ComponentModel;
	using System.Windows.Documents;
	using System.Windows.Input;

	using NGCompositeControls.Properties;

	using MeltaLor;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Interaction logic for NGAdfStringMatchView.xaml
	/// </summary>
	public partial class NGAdfStringMatchView : UserControl {
		#region UI Members

		public delegate void TriggerBarcodeClickedHandler(string args);

		/// <summary>
		/// Raised by BtnTriggerBarCode_Click with the raw text of stringToMatch.
		/// </summary>
		public event TriggerBarcodeClickedHandler TriggerBarcodeClicked;

		public delegate void AdfHelpDialogEventHandler(object source, AdfHelpDialogEventArgs args);

		/// <summary>
		/// Raised by OnShowHelpDialog, with the control's DataContext as the event data.
		/// </summary>
		public event AdfHelpDialogEventHandler PopUpHelpDialog;

		/// <summary>
		/// Pending entries, parallel to stringMatchView: item k is shown at view index 2k, and the
		/// odd indices hold the "OR" runs.
		/// </summary>
		private List<Object> stringMatchItems = new List<object>();
		/// <summary>
		/// Filled from GlobalData.SpecialKeys on load; each entry becomes a button in
		/// spSpecialCharacters.
		/// </summary>
		private List<MeltaLor.ADFActionValue> specialCharList = new List<MeltaLor.ADFActionValue>();
		private string _SpecialCharacterTarget = string.Empty;

		/// <summary>
		/// Set from DataContext on a mode change or on Select; a null value lets Add behave as for
		/// an ADF2 rule, and non-ADF2 rules allow only one pending entry.
		/// </summary>
		public ADFCriteriaViewModel RuleExtended { get; set; }

		/// <summary>
		/// Read only in UserControl_Loaded, so it must be set before the control loads to pick the
		/// 30-character limit over the 10-character one.
		/// </summary>
		public bool IsWordFormatRule { get; set; }
		#endregion

		#region Constructors

		public NGAdfStringMatchView() {
			InitializeComponent();
		}
		#endregion

		#region Event Handlers
		private void BtnSelectTriggerModeAdd_Click(object sender, RoutedEventArgs e) {
		}

		private void btn_WhatIsThis_Click(object sender, RoutedEventArgs e) {
			OnShowHelpDialog();
		}

		#endregion

		#region Event Binovkers
		protected virtual void OnShowHelpDialog() {
			if (this.PopUpHelpDialog != null) {
				// If DataContext is not an ADFCriteriaViewModel, the event carries null.
				var args = this.DataContext as ADFCriteriaViewModel;
				this.PopUpHelpDialog(this, new AdfHelpDialogEventArgs(args));
			}
		}
		#endregion
		/// <summary>
		/// Hidden, not Collapsed, keeps the special-character button's layout space for non-ADF2
		/// rules.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e) {
			this.InitSpecialCharactersMap();

			ADFCriteriaViewModel viewModel = this.DataContext as ADFCriteriaViewModel;
			if (viewModel != null) {
				if (viewModel.RuleForCriteria.IsAdf2Rule) {
					this.btnStringSpecial.IsEnabled = true;
					this.btnStringSpecial.Visibility = Visibility.Visible;
				} else {
					this.btnStringSpecial.IsEnabled = false;
					this.btnStringSpecial.Visibility = Visibility.Hidden;
				}
			}

			if (IsWordFormatRule) {
				this.stringToMatch.MaxLength = 30;
			} else {
				this.stringToMatch.MaxLength = 10;
			}
		}

		/// <summary>
		/// Works on a clone of the mode item, so values set here stay off the item shown in the
		/// mode list. Titles are upper-cased before the resource comparisons, so a match needs the
		/// resource text in upper case. Example: text ABC in the "at position" mode with the
		/// spinner at 3 shows the formatted ABC, then the title in lower case, then 3.
		/// </summary>
		private void BtnAddTriggerMode_Click(object sender, RoutedEventArgs e) {

			AdfCriteriaItem selectedItem = (this.stringToMatchItems.SelectedItem as AdfCriteriaItem).Clone();

			selectedItem.StringToMatch = this.stringToMatch.RawData;

			string textToShow = (this.DataContext as ADFCriteriaViewModel).RuleForCriteria.GetFormattedString(this.stringToMatch.RawData);


			selectedItem.StringToMatchDisplayValue = textToShow;


			textToShow = selectedItem.Title.ToUpper().Equals(NGCompositeControls.Properties.NGCompositeControlsRes.AnyOption) ? textToShow : textToShow + " " + selectedItem.Title.ToLower();


			if (selectedItem.Title.ToUpper().Equals(NGCompositeControls.Properties.NGCompositeControlsRes.AtPositionOption)) {
				textToShow = textToShow + " " + spnPosition.Value.ToString();
				// The cast drops any fractional part of the spinner value.
				selectedItem.CurrentValue = (int)spnPosition.Value;
			}

			if (selectedItem.Title.ToUpper().Equals(NGCompositeControlsRes.FromEndPositionOption)) {
				textToShow = textToShow + " " + spnPosition.Value.ToString();
				selectedItem.CurrentValue = (int)spnPosition.Value;
			}

			this.stringMatchItems.Add(selectedItem);

			// The separator goes in before every entry after the first, so three adds give [e0,
			// OR, e1, OR, e2].
			if (this.stringMatchView.Items.Count == 0) {
				this.stringMatchView.Items.Add(textToShow);
			} else {
				Run orText = new Run("OR");
				orText.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#6EBA3B"));
				orText.FontWeight = FontWeights.Bold;
				this.stringMatchView.Items.Add(orText);
				this.stringMatchView.Items.Add(textToShow);
			}


			// A non-ADF2 rule takes a single entry, so Add is switched off once one is queued.
			if (RuleExtended != null && !RuleExtended.IsAdf2Rule) {
				this.btnAddTriggerMode.IsEnabled = false;
			}
		}
		/// <summary>
		/// Removes an entry together with one "OR" separator, so entries stay on even indices and
		/// stringMatchItems stays aligned.
		/// </summary>
		private void BtnRemoveTriggerMode_Click(object sender, RoutedEventArgs e) {

			try {
				int selectedIndex = this.stringMatchView.SelectedIndex;

				if (selectedIndex > -1) {

					// For the first of several entries, the following "OR" at index 1 is removed
					// before index 0, so index 0 still points at the entry. Other entries take the
					// separator before them.
					if (selectedIndex == 0 && this.stringMatchView.Items.Count == 1) {
						this.stringMatchView.Items.RemoveAt(selectedIndex);
						this.stringMatchItems.RemoveAt(selectedIndex);
					} else if (selectedIndex == 0 && this.stringMatchView.Items.Count > 1) {
						//Remove "Or"
						this.stringMatchView.Items.RemoveAt(selectedIndex + 1);
						//Remove StringMatch added above
						this.stringMatchView.Items.RemoveAt(selectedIndex);
						this.stringMatchItems.RemoveAt(selectedIndex);
					} else {
						this.stringMatchView.Items.RemoveAt(selectedIndex);
						this.stringMatchView.Items.RemoveAt(selectedIndex - 1);
						// Maps the view index to the item index: selecting e2 at view index 4
						// removes view indices 4 and 3 and item 2.
						this.stringMatchItems.RemoveAt(selectedIndex / 2);
					}
					// Lets Add come back on for a non-ADF2 rule once its only entry is gone.
					this.SetAddButtonStatus();
				}
			} catch (Exception exp) {

			}
			// Remove stays off until StringMatchView_SelectionChanged sees a new entry selected.
			if (this.btnRemoveTriggerMode.IsEnabled) {
				this.btnRemoveTriggerMode.IsEnabled = false;
			}

			if (this.stringMatchView.Items.Count == 0) {
				this.btnRemoveTriggerMode.IsEnabled = false;
			}
		}

		private void StringToMatchItems_SelectionChanged(object sender, SelectionChangedEventArgs e) {

			AdfCriteriaItem currentSelectedItem = stringToMatchItems.SelectedItem as AdfCriteriaItem;

			// Refreshes RuleExtended from the DataContext before it is used below.
			this.RuleExtended = this.DataContext as ADFCriteriaViewModel;
			this.RuleExtended.RuleForCriteria.OnCriteriaEdit();

			this.stringMatchChangedForTriggerBarcode();

			// The spinner is shown only for the two position modes.
			if (currentSelectedItem.Title.ToUpper().Equals(NGCompositeControlsRes.AtPositionOption) || currentSelectedItem.Title.ToUpper().Equals(NGCompositeControlsRes.FromEndPositionOption)) {
				this.spnPosition.Visibility = Visibility.Visible;

			} else {
				this.spnPosition.Visibility = Visibility.Collapsed;
			}


		}

		private void StringMatchView_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			if (this.stringMatchView.SelectedIndex >= 0) {
				// Only even indices are entries; odd ones are "OR" separators and cannot be
				// removed on their own. A cleared selection (-1) leaves the button unchanged.
				if (this.stringMatchView.SelectedIndex % 2 == 0) {
					this.btnRemoveTriggerMode.IsEnabled = true;
				} else {
					this.btnRemoveTriggerMode.IsEnabled = false;
				}
			}
		}
		private void btnStringSpecial_Click(object sender, RoutedEventArgs e) {
			if (this.bdSpecialCharacters.Visibility == Visibility.Visible) {
				this.bdSpecialCharacters.Visibility = Visibility.Collapsed;
			} else {
				this.bdSpecialCharacters.Visibility = Visibility.Visible;
			}
		}

		private void btnCloseSpecialKeys_Click(object sender, RoutedEventArgs e) {
			this.bdSpecialCharacters.Visibility = Visibility.Collapsed;
		}

		private void BtnSelect_Click(object sender, RoutedEventArgs e) {

			this.RuleExtended = this.DataContext as ADFCriteriaViewModel;

			List<object> newStringMatchItems = new List<object>();

			// The edit is marked finished only when entries are pending.
			if (this.stringMatchView.Items.Count > 0) {
				RuleExtended.RuleForCriteria.OnCriteriaEditFinished();
			}

			// Only AdfCriteriaItem entries are copied; all pending items go to the rule as one
			// list for each Select.
			foreach (var item in stringMatchItems) {
				if (item is AdfCriteriaItem) {
					newStringMatchItems.Add((item as AdfCriteriaItem).Clone());
				}
			}

			this.RuleExtended.RuleForCriteria.Rule.AddToCriteriaList(newStringMatchItems);

			this.stringMatchView.Items.Clear();
			this.stringMatchItems.Clear();
		}

		public void EnableTab() {
			MainLayoutRoot.IsEnabled = true;
			// Re-checks Add, because the text or pending entries may have changed while the tab
			// was off.
			this.SetAddButtonStatus();
		}

		public void DisableTab() {
			MainLayoutRoot.IsEnabled = false;
		}

		/// <summary>
		/// Drops the pending entries only; criteria already passed to the rule are kept.
		/// </summary>
		private void BtnUndo_Click(object sender, RoutedEventArgs e) {
			this.stringMatchItems.Clear();
			this.stringMatchView.Items.Clear();
			this.RuleExtended.RuleForCriteria.OnCriteriaEditFinished();
		}

		private void InitSpecialCharactersMap() {
			if (this.DataContext is ADFCriteriaViewModel) {

				this.specialCharList = (this.DataContext as ADFCriteriaViewModel).RuleForCriteria.Rule.GlobalData.SpecialKeys;

				// Clearing first stops a repeated Loaded event from adding the buttons twice.
				this.spSpecialCharacters.Children.Clear();

				foreach (var specialItem in this.specialCharList) {
					Button btnSpecialCharKey = new Button();
					btnSpecialCharKey.Width = 180;
					btnSpecialCharKey.Content = specialItem.Value.ToString() + " " + specialItem.Caption;
					btnSpecialCharKey.ToolTip = specialItem.Description;
					// The tag carries the ADFActionValue that btnKey_Click reads back.
					btnSpecialCharKey.Tag = specialItem;
					btnSpecialCharKey.Click += new RoutedEventHandler(btnKey_Click);
					btnSpecialCharKey.Style = this.FindResource("ADFActionSpecialCharKey") as System.Windows.Style;
					this.spSpecialCharacters.Children.Add(btnSpecialCharKey);
					btnSpecialCharKey = null;
				}
			}


		}

		private void btnKey_Click(object sender, RoutedEventArgs e) {
			Button btn = sender as Button;
			if (btn != null) {
				var tag = btn.Tag as ADFActionValue;

				if (tag != null) {
					// The key's numeric value is cast to a single char and put into the text box
					// together with its caption and description.
					char[] byteArray = new char[] { (char)tag.Value };
					this.stringToMatch.InsertSpecialChracter(byteArray[0], tag.Caption, tag.Description);
					System.Windows.Input.Keyboard.Focus(this.stringToMatch);
				}
				// The panel closes after any click on a key, even one whose tag is not an
				// ADFActionValue.
				this.bdSpecialCharacters.Visibility = Visibility.Collapsed;
			}
		}
		private void BtnTriggerBarCode_Click(object sender, RoutedEventArgs e) {
			if (this.TriggerBarcodeClicked != null) {
				this.TriggerBarcodeClicked(this.stringToMatch.RawData);
			}
		}

		/// <summary>
		/// stringMatchChangedForTriggerBarcode runs last, so a mode that disables the link
		/// overrides the result of SetTriggerBarcodeLinkStatus.
		/// </summary>
		private void StringToMatch_TextChanged(object sender, TextChangedEventArgs e) {
			this.SetAddButtonStatus();
			this.SetTriggerBarcodeLinkStatus();
			RuleExtended.RuleForCriteria.OnCriteriaEdit();
			this.stringMatchChangedForTriggerBarcode();
		}

		/// <summary>
		/// Add is on when there is text and either the rule is ADF2 (or unknown) or no entry is
		/// pending yet.
		/// </summary>
		private void SetAddButtonStatus() {
			if (this.stringToMatch != null) {
				if (!String.IsNullOrEmpty(this.stringToMatch.RawData)) {

					if (RuleExtended != null && !RuleExtended.IsAdf2Rule) {
						if (this.stringMatchView.Items.Count > 0) {
							btnAddTriggerMode.IsEnabled = false;
						} else {
							btnAddTriggerMode.IsEnabled = true;
						}
					} else {
						btnAddTriggerMode.IsEnabled = true;
					}

				} else {
					btnAddTriggerMode.IsEnabled = false;
				}
			}
		}

		/// <summary>
		/// Enables the link only when three checks pass. There must be a Code 128 barcode, no
		/// committed criteria, or no selected barcodes. No EQUAL item may give a position other
		/// than the text length. The text may have no character in U+0000–U+0020 or U+007F–U+00FF.
		/// A non-ADF2 rule with a pending entry skips the scan, so the barcode flag stays false and
		/// the link is disabled.
		/// </summary>
		public void SetTriggerBarcodeLinkStatus() {
			bool isBarcode128TypePresent = false;
			bool isNoEqualsPosPresent = false;
			bool isSpecialCharPresent = false;
			int position = -1;
			int strLength = -1;

			try {
				if (this.stringToMatch != null && RuleExtended != null) {
					if (!String.IsNullOrEmpty(this.stringToMatch.RawData)) {

						if (RuleExtended != null && !RuleExtended.IsAdf2Rule && this.stringMatchView.Items.Count > 0) {
							RuleExtended.RuleForCriteria.TriggerBarCodeEnabled = false;
							RuleExtended.RuleForCriteria.TriggerToolTip = RuleExtended.RuleForCriteria.TriggerTooltipDisabled;
						} else {
							List<object> criteriaItemsChangeSet = RuleExtended.RuleForCriteria.Rule.CriteriaList;

							if (criteriaItemsChangeSet.Count == 0) {
								isBarcode128TypePresent = true;
							}

							// Each CriteriaList element is treated as a list of criteria items.
							foreach (List<object> setOfCriteriaItems in criteriaItemsChangeSet) {
								foreach (object criteriaItem in setOfCriteriaItems) {
									if (RuleExtended.RuleForCriteria.Rule.SelectedBarcodes.Count == 0) {
										isBarcode128TypePresent = true;
									}
									if (criteriaItem is ADFBarcode) {
										if ((criteriaItem as ADFBarcode).Name.Contains("Code 128")) {
											isBarcode128TypePresent = true;
										}
									} else if (criteriaItem is AdfCriteriaItem) {
										AdfCriteriaItem adfCriteriaItemArg = criteriaItem as AdfCriteriaItem;

										strLength = this.stringToMatch.RawData.Length;

										// The last EQUAL item wins. Example: its CurrentValue is
										// 5, so text of length 5 passes and length 4 fails.
										if (adfCriteriaItemArg.Title.Contains(NGCompositeControlsRes.EQUAL)) {
											position = adfCriteriaItemArg.CurrentValue;
										}
									}
								}
							}
						}

						// -1 means no EQUAL item was seen, which counts as a pass.
						if (position == -1) {
							isNoEqualsPosPresent = true;
						} else if (position == strLength) {
							isNoEqualsPosPresent = true;
						}

						if (this.stringToMatch.RawData != null) {
							string testString = this.stringToMatch.RawData;
							// The first range includes the space character, so "AB C" disables the
							// link.
							if (Regex.IsMatch(testString, @"[\u0000-\u0020]") || Regex.IsMatch(testString, @"[\u007F-\u00FF]")) {
								isSpecialCharPresent = true;
							} else {
								isSpecialCharPresent = false;
							}
						}

						if ((isBarcode128TypePresent && isNoEqualsPosPresent) && !isSpecialCharPresent) {
							RuleExtended.RuleForCriteria.TriggerBarCodeEnabled = true;
							RuleExtended.RuleForCriteria.TriggerToolTip = RuleExtended.RuleForCriteria.TriggerTooltipEnabled;
						} else {
							RuleExtended.RuleForCriteria.TriggerBarCodeEnabled = false;
							RuleExtended.RuleForCriteria.TriggerToolTip = RuleExtended.RuleForCriteria.TriggerTooltipDisabled;
						}
					} else {
						RuleExtended.RuleForCriteria.TriggerBarCodeEnabled = false;
						RuleExtended.RuleForCriteria.TriggerToolTip = RuleExtended.RuleForCriteria.TriggerTooltipDisabled;
					}
				} else {
					RuleExtended.RuleForCriteria.TriggerBarCodeEnabled = false;
					RuleExtended.RuleForCriteria.TriggerToolTip = RuleExtended.RuleForCriteria.TriggerTooltipDisabled;
				}
			} catch (Exception exp) {

			}
		}

		/// <summary>
		/// When we added rules by "Select" options and then selected the trigger mode "At end of phrase" or "From The end position",
		/// then we need to disable the trigger mode link
		/// </summary>
		public void stringMatchChangedForTriggerBarcode() {
			// The link is disabled for the from-end mode, for the StringAtEnd title (compared
			// without upper-casing), or for a spinner value above 1. That last check applies even
			// while the spinner is hidden. Otherwise the full check runs; at position 1 the result
			// comes from SetTriggerBarcodeLinkStatus.
			AdfCriteriaItem currentSelectedItem = this.stringToMatchItems.SelectedItem as AdfCriteriaItem;

			if (currentSelectedItem.Title.ToUpper().Equals(NGCompositeControlsRes.FromEndPositionOption)) {
				RuleExtended.RuleForCriteria.TriggerBarCodeEnabled = false;
				RuleExtended.RuleForCriteria.TriggerToolTip = RuleExtended.RuleForCriteria.TriggerTooltipDisabled;
			} else if (currentSelectedItem.Title.Equals(NGCompositeControlsRes.StringAtEnd)) {
				RuleExtended.RuleForCriteria.TriggerBarCodeEnabled = false;
				RuleExtended.RuleForCriteria.TriggerToolTip = RuleExtended.RuleForCriteria.TriggerTooltipDisabled;
			} else if (this.spnPosition.Value > 1) {
				RuleExtended.RuleForCriteria.TriggerBarCodeEnabled = false;
				RuleExtended.RuleForCriteria.TriggerToolTip = RuleExtended.RuleForCriteria.TriggerTooltipDisabled;
			} else {
				this.SetTriggerBarcodeLinkStatus();
			}
		}

		public void SpnPosition_ValueChanged(object sender, double Value) {
			// Spinner changes before RuleExtended is first set are ignored.
			if (RuleExtended != null) {
				RuleExtended.RuleForCriteria.OnCriteriaEdit();
				this.stringMatchChangedForTriggerBarcode();
			}

		}

		private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			// A click on the disabled tab is reported to the rule, so the owner can react.
			if (!this.MainLayoutRoot.IsEnabled) {
				if (RuleExtended != null) {
					RuleExtended.RuleForCriteria.OnCriteriaTabDisabled();
				}
			}
		}
	}
}
