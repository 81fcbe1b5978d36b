/*
 * Shows a preferred-symbol settings group: the group title, the selected code types, a multicode
 * override checkbox, code-length criteria and a prioritization time. SetGroupData supplies the
 * group, and SetParamValues then reads the parameter's values as keys. Each key is matched after
 * trimming against PreferredSymbolOptions, and its caption supplies labels, help text or
 * prioritization limits. The live state comes from the scanner's MDFParameterCat. SetDefaultValues
 * refreshes the same displays from MDFParameterCat without using captions. Both methods record
 * whether the preferred-symbol settings are at their defaults, and IsPSSettingsDefault reports
 * that; the buttons raise PrimaryRoutedEvent tagged "PS-CODE-LIST".
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;

namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGCodeTypeList.xaml
    /// </summary>
    public partial class NGCodeTypeList : UserControl
    {
        /// <summary>
        /// Filled from the PS_PRIORITIZATION_HELP caption and sent with the help button's event; it
        /// stays empty until SetParamValues finds that key.
        /// </summary>
        string prefSymb_PrioritizationHelp = "";
        string prefSymb_PrioritizationTitle = "";
        /// <summary>
        /// The base caption, without the marker; UpdateDisplayValue adds " ^" to it when a value
        /// has changed.
        /// </summary>
        string Title = "";
        /// <summary>
        /// Starts as true. It is overwritten by UpdateDisplayValue and again by IsPSDefault at the
        /// end of SetParamValues and SetDefaultValues.
        /// </summary>
        bool isPSSettingsDefault = true;

        private ParameterGroup currentGroup = new ParameterGroup();

        public NGCodeTypeList()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(NGCodeTypeList_Loaded);
        }

        void NGCodeTypeList_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public ParameterGroup CurrentGroup
        {
            get { return currentGroup; }
            set { currentGroup = value; }
        }

        public void SetSelectorCaption(string caption)
        {
            // Title is stored so that UpdateDisplayValue can later add or drop the marker.
            Title = caption;
            tbkElementLabel.Text = caption;
        }

        public void SetGroupData(ParameterGroup codeListGroup)
        {
            CurrentGroup = codeListGroup;
            SetSelectorCaption(CurrentGroup.Title);
        }

        public void SetCodetypeText(string CodeSelection)
        {
            txtDisplayValues.Text = CodeSelection;
        }

        public bool IsPSSettingsDefault()
        {
            return isPSSettingsDefault;
        }

        public void ToggleMulticodeOverride(bool anyBarcodes)
        {
            // When barcodes are selected, the override is shown and unchecked; with none, it is
            // forced checked and hidden. Its info icon is hidden in both cases.
            if (anyBarcodes)
            { 
                cbMulticodeOverride.Uncheck();
                cbMulticodeOverride.Visibility = Visibility.Visible;
            }
            else
            {
                cbMulticodeOverride.Check();
                cbMulticodeOverride.Visibility = Visibility.Collapsed;
            }

            cbMulticodeOverride.ImgParaDescription.Visibility = Visibility.Collapsed;
        }
        public void UpdateDisplayValue(bool valueChanged)
        {
            // The default flag here follows only the code-type change. For example, "Preferred
            // Symbol" becomes "Preferred Symbol ^" and the flag becomes false.
            if (valueChanged)
            {
                tbkElementLabel.Text = Title + " ^";
                isPSSettingsDefault = false;
            }
            else
            {
                tbkElementLabel.Text = Title;
                isPSSettingsDefault = true;
            }
        }

        public void SetParamValues(Parameter Item, Scanner scnObj)
        {
            // Nothing happens unless the scanner and its MDFParameterCat exist and MDFParameterCat
            // is valid.
            if (scnObj != null && scnObj.MDFParameterCat != null && scnObj.MDFParameterCat.IsValid)
            {
                // Each value is matched by its trimmed Value against the chain, the first matching
                // key wins, and unknown keys are ignored.
                foreach (ParameterValue value in Item.ParaValues.Values)
                {
                    if (value.Value.Trim().Equals(PreferredSymbolOptions.MDF_OVERRIDE_CHECK))
                    {
                        cbMulticodeOverride.SetTitle(value.Caption);
                        cbMulticodeOverride.SetStatus(scnObj.MDFParameterCat);
                        cbMulticodeOverride.UpdateDisplayValue(scnObj.MDFParameterCat.IsMDFOverrideChanged());
                    }
                    else if (value.Value.Trim().Equals(PreferredSymbolOptions.MDF_OVERRIDE_DESC))
                    {
                        cbMulticodeOverride.SetHelpText(value.Caption, Properties.NGCompositeControlsRes.MulticodeOverrideOfP_Message);
                    }
                    else if (value.Value.Trim().Equals(PreferredSymbolOptions.PS_CODETYPE))
                    {
                        tbkElementLabel.Text = value.Caption;
                        SetCodetypeText(scnObj.MDFParameterCat.SetPreferredSymbolSelection());
                        UpdateDisplayValue(scnObj.MDFParameterCat.IsPSCodeTypeChanged());

                        // The override is re-toggled only when it is unchanged or no barcodes are
                        // selected. A changed override with selected barcodes keeps its current
                        // state and visibility.
                        if (!scnObj.MDFParameterCat.IsMDFOverrideChanged() || !scnObj.MDFParameterCat.PreferredSymbol.SelectedBarcodes.Any())
                            ToggleMulticodeOverride(scnObj.MDFParameterCat.PreferredSymbol.SelectedBarcodes.Any());

                    }
                    else if (value.Value.Trim().Equals(PreferredSymbolOptions.PS_CRITERIA))
                    {
                        ucCodeLength.SetValues(value.Caption, scnObj.MDFParameterCat.GlobalData, CurrentGroup);
                        ucCodeLength.UpdateDisplayValue(scnObj.MDFParameterCat.IsPSCriteriaChanged());
                    }
                    else if (value.Value.Trim().Equals(PreferredSymbolOptions.PS_PRIORITIZATION_DEFAULT))
                    {
                        // The captions for these prioritization keys are not displayed; they are
                        // passed into MDFParameterCat as settings.
                        scnObj.MDFParameterCat.SetPSPrioritizationDefault(value.Caption);
                    }
                    else if (value.Value.Trim().Equals(PreferredSymbolOptions.PS_PRIORITIZATION_MAXVAL))
                    {
                        scnObj.MDFParameterCat.SetPSPrioritizationMaxVal(value.Caption);
                    }
                    else if (value.Value.Trim().Equals(PreferredSymbolOptions.PS_PRIORITIZATION_MINVAL))
                    {
                        scnObj.MDFParameterCat.SetPSPrioritizationMinVal(value.Caption);
                    }
                    else if (value.Value.Trim().Equals(PreferredSymbolOptions.PS_PRIORITIZATION_INCREMENT))
                    {
                        scnObj.MDFParameterCat.SetPSPrioritizationIncrement(value.Caption);
                    }
                    else if (value.Value.Trim().Equals(PreferredSymbolOptions.PS_CODETYPE_COUNT))
                    {
                        scnObj.MDFParameterCat.SetPSMaxCodeTypes(value.Caption);
                    }
                    else if (value.Value.Trim().Equals(PreferredSymbolOptions.PS_PRIORITIZATION_TIME))
                    {
                        // The title is only stored here; it is applied after the loop, so the
                        // order of the values does not matter.
                        prefSymb_PrioritizationTitle = value.Caption;
                    }
                    else if (value.Value.Trim().Equals(PreferredSymbolOptions.PS_PRIORITIZATION_HELP))
                    {
                        prefSymb_PrioritizationHelp = value.Caption;
                    }
                }

                rbPririTime.SetValuesForPrefSymbol(prefSymb_PrioritizationTitle, scnObj.MDFParameterCat.PreferredSymbol);
                // Replaces the flag that UpdateDisplayValue set, with the state of the whole
                // preferred-symbol group.
                isPSSettingsDefault = scnObj.MDFParameterCat.IsPSDefault();
            }
        }

        public void SetDefaultValues(Scanner scannerObject)
        {
            // Any exception, including one from a null scannerObject, is swallowed, and the
            // displays already updated stay as they are. Unlike SetParamValues, this does not
            // check IsValid.
            try
            {
                if (scannerObject.MDFParameterCat != null)
                {
                    cbMulticodeOverride.SetStatus(scannerObject.MDFParameterCat);
                    cbMulticodeOverride.UpdateDisplayValue(scannerObject.MDFParameterCat.IsMDFOverrideChanged());

                    SetCodetypeText(scannerObject.MDFParameterCat.SetPreferredSymbolSelection());
                    UpdateDisplayValue(scannerObject.MDFParameterCat.IsPSCodeTypeChanged());

                    if (!scannerObject.MDFParameterCat.IsMDFOverrideChanged() || !scannerObject.MDFParameterCat.PreferredSymbol.SelectedBarcodes.Any())
                        ToggleMulticodeOverride(scannerObject.MDFParameterCat.PreferredSymbol.SelectedBarcodes.Any());

                    ucCodeLength.UpdateDisplayValue(scannerObject.MDFParameterCat.IsPSCriteriaChanged());
                    // The prioritization time is passed to the selector as text.
                    rbPririTime.UpdateDisplayValue(scannerObject.MDFParameterCat.PreferredSymbol.PriorotizationTime.ToString());

                    isPSSettingsDefault = scannerObject.MDFParameterCat.IsPSDefault();
                }
            }
            catch (Exception)
            {
                // ignore
            }
        }

        //Raises the PREF Symbols Codetype change event to apply the change
        private void btnEditLink_Click(object sender, RoutedEventArgs e)
        {
            // The edit link carries no value; receivers act on CODETYPE_EDIT_LINK and the group.
            RaiseDynamicRoutedEvent(PreferredSymbolActions.CODETYPE_EDIT_LINK, "");
        }
        private void btnPrioriHelp_Click(object sender, RoutedEventArgs e)
        {
            // The help button sends the stored help caption as NewValue.
            RaiseDynamicRoutedEvent(PreferredSymbolActions.IMG_PRIORITIZATION_HELP, prefSymb_PrioritizationHelp);
        }

        /// <summary>
        /// Raises the dynamic routed event.
        /// </summary>
        /// <param name="CurrentAction">The current Action.</param>
        private void RaiseDynamicRoutedEvent(PreferredSymbolActions CurrentAction, string Value)
        {
            // No ParamID is set, so receivers identify the request by UiControlType,
            // EnumeratedValue and ParamGroup.
            NGDynamicRoutedEventArgs rtEventArgs = new NGDynamicRoutedEventArgs();
            rtEventArgs.UiControlType = "PS-CODE-LIST";
            rtEventArgs.EnumeratedValue = CurrentAction;
            rtEventArgs.ParamGroup = CurrentGroup;
            rtEventArgs.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            rtEventArgs.NewValue = Value;
            this.RaiseEvent(rtEventArgs);
        }
    }
}
