/*
 * Drives a WPF panel where the user picks how a scanner's output data is formatted: no formatting,
 * append Enter, append Tab, or advanced rules. The advanced rules are split into prefix/suffix,
 * ADF, digital link and multicode sections, where multicode means MDF or one of four UDI-family
 * parsing standards. A host first calls SetGlobalScanner, which stores the scanner, checks the
 * option matching the settings in its parameter categories and turns on the parsing-option
 * visibility flags; UpdateComplexFormattingStates then paints the rule indicators and picks the
 * multicode radio. The Checked and Click handlers write choices back into the shared GlobalScanner
 * categories, confirm through modal MessageDialogs before rules are discarded, and raise routed
 * events so the application switches or reloads editors. The isFirstRound flag, set by
 * SetGlobalScanner and cleared once a setting is applied, lets Append Enter and Append Tab clear
 * advanced settings without asking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MeltaLor;
using ZalvoFen;
using NGVendor;
using DorriLia;

namespace NGConfigTabContent
{
    public partial class ConfigModifyDataContent : UserControl
    {
        /// <summary>
        /// Visibility flags for the parsing option groups, read through XAML bindings because
        /// DataContext is this control. SetGlobalScanner only ever sets them to true, so a scanner
        /// without a matching standard leaves whatever value they already had. This one is set when
        /// one of the attribute IDs 881 to 883 is present and the vendor enables UDI parsing
        /// options.
        /// </summary>
        public bool IsVisibleUDIParsing
        {
            set;
            get;
        }

        /// <summary>
        /// Set in the same 881 to 883 case as IsVisibleUDIParsing, but behind its own vendor switch
        /// for label parsing options, so either flag can be on without the other.
        /// </summary>
        public bool IsVisibleLabelParsing
        {
            set;
            get;
        }

        /// <summary>
        /// Set when attribute ID 884 is present and the vendor enables blood bag parsing options.
        /// </summary>
        public bool IsVisibleBloodBagParsing
        {
            set;
            get;
        }

        /// <summary>
        /// Set when attribute ID 2373 is present and the vendor enables GS1 digital link options.
        /// </summary>
        public bool IsVisibleGS1DigitalLink
        {
            set;
            get;
        }

        /// <summary>
        /// Starts true and is overwritten with the caller's value by SetGlobalScanner.
        /// SetModifyData clears it whenever a category setting is None or selects the advanced
        /// option, and the Append handlers clear it after their silent cleanup. While it is true,
        /// choosing Append Enter or Append Tab wipes advanced settings with no confirmation dialog.
        /// </summary>
        private bool isFirstRound = true;

        public ConfigModifyDataContent()
        {
            this.InitializeComponent();

            // Group names can only be assigned after InitializeComponent has created the radio
            // buttons.
            this.UpdateGroupName();

            // Pointing DataContext at the control itself lets the XAML bind directly to the
            // IsVisible flags and GlobalScanner.
            this.DataContext = this;
        }

        /// <summary>
        /// Registered with a null default and a change callback whose body is empty. Assigning
        /// GlobalScanner on its own therefore updates no controls; SetGlobalScanner is the path
        /// that loads the option buttons from the scanner.
        /// </summary>
        public static readonly DependencyProperty GlobalScannerProperty =
        DependencyProperty.Register("GlobalScanner", typeof(Scanner),
            typeof(ConfigModifyDataContent), new FrameworkPropertyMetadata(
            null, FrameworkPropertyMetadataOptions.None,
            new PropertyChangedCallback(GlobalScannerPropertyChanged)));

        /// <summary>
        /// Every handler below reads and writes the scanner's parameter categories through this
        /// property, and most of them dereference it without a null check, so it has to be set
        /// before the user can interact with the panel.
        /// </summary>
        public Scanner GlobalScanner
        {
            get { return (Scanner)GetValue(GlobalScannerProperty); }
            set { this.SetValue(GlobalScannerProperty, value); }
        }

        private static void GlobalScannerPropertyChanged(DependencyObject depObj,
            DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Stores the flag before SetModifyData runs because checking an option button there raises
        /// its Checked handler, which reads isFirstRound. globalScanner must be non-null, since
        /// SetModifyData reads its categories directly. After the option is selected, each parsing
        /// standard listed by the UDI category may switch on one or more visibility flags.
        /// </summary>
        public void SetGlobalScanner(ref Scanner globalScanner, bool isFirstRun)
        {
            this.isFirstRound = isFirstRun;

            this.GlobalScanner = globalScanner;

            this.SetModifyData();

            // Without a UDI category no flags are derived, and the flags keep their current
            // values.
            if (this.GlobalScanner is not null &&
                GlobalScanner.UdiParameterCat is not null)
            {
                // Each standard is matched by its AttributeID string. IDs not listed in the switch
                // change nothing, and a vendor switch that is off leaves the corresponding flag at
                // its current value rather than clearing it.
                foreach (KeyValuePair<int, UDIStandard> udiStandard
                    in this.GlobalScanner.UdiParameterCat.ParsingStandards)
                {
                    switch (udiStandard.Value.AttributeID)
                    {
                        case "881":
                        case "882":
                        case "883":
                            if (VendorInfo.GetBoolean(VendorInfo.BooleanKey.
                                ShowUDIParsingOptions))
                            {
                                this.IsVisibleUDIParsing = true;
                            }

                            if (VendorInfo.GetBoolean(VendorInfo.BooleanKey.
                                ShowLabelParsingOptions))
                            {
                                this.IsVisibleLabelParsing = true;
                            }

                            break;

                        case "884":
                            if (VendorInfo.GetBoolean(VendorInfo.BooleanKey.
                                ShowBloodBagParsingOptions))
                            {
                                this.IsVisibleBloodBagParsing = true;
                            }

                            break;

                        case "2373":
                            if (VendorInfo.GetBoolean(VendorInfo.BooleanKey.
                                ShowGS1DigitalLinkOptions))
                            {
                                this.IsVisibleGS1DigitalLink = true;
                            }

                            break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes each advanced section's indicator. A present rule shows the section image with
        /// bold green RulePresent text; no rule hides the image and shows normal dark-gray
        /// NoRulePresent text. Sections whose category is null, invalid or unsupported are left
        /// untouched. The method also picks the multicode radio and, for UDI rules, writes
        /// SelectedParsingStandardIndex back to the scanner. GlobalScanner must be non-null.
        /// </summary>
        public void UpdateComplexFormattingStates()
        {
            // Two indicators come from one ADF category but from different properties:
            // prefix/suffix follows PrefixSuffixSetting, ADF follows IsDefault. Each is therefore
            // set independently of the other.
            if (this.GlobalScanner.ADFParameterCat is not null &&
                this.GlobalScanner.ADFParameterCat.IsValid)
            {
                if (this.GlobalScanner.ADFParameterCat.PrefixSuffixSetting ==
                    GlobalEnumerations.PrefixSuffixSettings.Default)
                {
                    this.imgPrefSuffix.Visibility = System.Windows.Visibility.Hidden;
                    this.tblPrefSuffixNote.Text = Properties.NGConfigTabContentRes.
                        NoRulePresent;
                    this.tblPrefSuffixNote.FontWeight = FontWeights.Normal;
                    this.tblPrefSuffixNote.Foreground = Brushes.DarkGray;
                }
                else
                {
                    this.imgPrefSuffix.Visibility = System.Windows.Visibility.Visible;
                    this.tblPrefSuffixNote.Text = Properties.NGConfigTabContentRes.
                        RulePresent;
                    this.tblPrefSuffixNote.FontWeight = FontWeights.Bold;
                    this.tblPrefSuffixNote.Foreground = Brushes.Green;
                }

                if (!this.GlobalScanner.ADFParameterCat.IsDefault)
                {
                    this.imgADF.Visibility = System.Windows.Visibility.Visible;
                    this.tblADFNote.Text = Properties.NGConfigTabContentRes.RulePresent;
                    this.tblADFNote.FontWeight = FontWeights.Bold;
                    this.tblADFNote.Foreground = Brushes.Green;
                }
                else
                {
                    this.imgADF.Visibility = System.Windows.Visibility.Hidden;
                    this.tblADFNote.Text = Properties.NGConfigTabContentRes.NoRulePresent;
                    this.tblADFNote.FontWeight = FontWeights.Normal;
                    this.tblADFNote.Foreground = Brushes.DarkGray;
                }
            }

            // The DL indicator is updated only for a DL category that is present and supported;
            // otherwise it keeps its previous look.
            if (this.GlobalScanner.DLParsingParameterCat is not null &&
                this.GlobalScanner.DLParsingParameterCat.IsSupported)
            {
                if (!this.GlobalScanner.DLParsingParameterCat.IsDefault)
                {
                    this.imgDL.Visibility = System.Windows.Visibility.Visible;
                    this.tblDLNote.Text = Properties.NGConfigTabContentRes.RulePresent;
                    this.tblDLNote.FontWeight = FontWeights.Bold;
                    this.tblDLNote.Foreground = Brushes.Green;
                }
                else
                {
                    this.imgDL.Visibility = System.Windows.Visibility.Hidden;
                    this.tblDLNote.Text = Properties.NGConfigTabContentRes.NoRulePresent;
                    this.tblDLNote.FontWeight = FontWeights.Normal;
                    this.tblDLNote.Foreground = Brushes.DarkGray;
                }
            }

            // Because && binds tighter than ||, the block runs when MDF is present and valid, or
            // when UDI is present and supported. Example: a scanner with no MDF category but a
            // supported UDI category still enters.
            if (this.GlobalScanner.MDFParameterCat is not null &&
                this.GlobalScanner.MDFParameterCat.IsValid ||
                this.GlobalScanner.UdiParameterCat is not null &&
                this.GlobalScanner.UdiParameterCat.IsSupported)
            {
                // udiSettingUsed ends true when MDF or UDI holds a non-default rule and then
                // drives the multicode indicator. When both are non-default, MDF wins and rdoMDF
                // is checked.
                bool udiSettingUsed = false;

                if (this.GlobalScanner.MDFParameterCat is not null &&
                    !this.GlobalScanner.MDFParameterCat.IsDefault)
                {
                    udiSettingUsed = true;

                    this.rdoMDF.IsChecked = true;
                }
                else if (this.GlobalScanner.UdiParameterCat is not null &&
                    !this.GlobalScanner.UdiParameterCat.IsDefault)
                {
                    udiSettingUsed = true;

                    // An existing UDI-family choice is kept as it is. The radio is derived from
                    // the enabled standards only when none of the four buttons is checked yet.
                    if (!(bool)this.rdoUDI.IsChecked &&
                        !(bool)this.rdoGS1.IsChecked &&
                        !(bool)this.rdoBBP.IsChecked &&
                        !(bool)this.rdoGs1DigiLink.IsChecked)
                    {
                        // With exactly one enabled standard, its DisplayName is matched against
                        // localized resource text in the order blood bag, GS1 label, digital link,
                        // falling back to UDI. The index written is 4, 3, 5 or 0 respectively, and
                        // the order decides the result if a name contains more than one text.
                        // Example: one enabled standard whose name contains the GS1Label text
                        // writes index 3 and checks rdoGS1.
                        if (this.GlobalScanner.UdiParameterCat.ParsingStandards.Values.
                            Where(x => x.IsEnabled).Count() == 1)
                        {
                            UDIStandard udiStandard =
                                this.GlobalScanner.UdiParameterCat.ParsingStandards.Values.
                                Where(x => x.IsEnabled).FirstOrDefault();

                            if (udiStandard.DisplayName.Contains(NGConfigTabContent.
                                Properties.NGConfigTabContentRes.BloodBag))
                            {
                                this.GlobalScanner.UdiParameterCat.SelectedParsingStandardIndex =
                                    4;
                                this.rdoBBP.IsChecked = true;
                            }
                            else if (udiStandard.DisplayName.Contains(NGConfigTabContent.
                                Properties.NGConfigTabContentRes.GS1Label))
                            {
                                this.GlobalScanner.UdiParameterCat.SelectedParsingStandardIndex =
                                    3;
                                this.rdoGS1.IsChecked = true;
                            }
                            else if (udiStandard.DisplayName.Contains(NGConfigTabContent.
                                Properties.NGConfigTabContentRes.GS1DigitalLink))
                            {
                                this.GlobalScanner.UdiParameterCat.SelectedParsingStandardIndex =
                                    5;
                                this.rdoGs1DigiLink.IsChecked = true;
                            }
                            else
                            {
                                this.GlobalScanner.UdiParameterCat.SelectedParsingStandardIndex =
                                    0;
                                this.rdoUDI.IsChecked = true;
                            }
                        }
                        else
                        {
                            // This branch covers zero or several enabled standards. Digital link
                            // is chosen only when the raw parameters contain key 2373, no standard
                            // is enabled and the UDI category reports no undecodable rules. Every
                            // other case, for example two enabled standards, selects UDI with
                            // index 0.
                            int enabledRules = this.GlobalScanner.UdiParameterCat.
                                ParsingStandards.Values.Where(x => x.IsEnabled).Count();

                            if (this.GlobalScanner is not null &&
                                this.GlobalScanner.RawParameterDictionary.ContainsKey("2373") &&
                                enabledRules == 0)
                            {
                                if (this.GlobalScanner.UdiParameterCat is not null &&
                                    !this.GlobalScanner.UdiParameterCat.
                                    UndecodableRulesPresent)
                                {
                                    this.rdoGs1DigiLink.IsChecked = true;
                                    this.GlobalScanner.UdiParameterCat.
                                        SelectedParsingStandardIndex = 5;
                                }
                                else
                                {
                                    this.rdoUDI.IsChecked = true;
                                    this.GlobalScanner.UdiParameterCat.
                                        SelectedParsingStandardIndex = 0;
                                }
                            }
                            else
                            {
                                this.rdoUDI.IsChecked = true;
                                this.GlobalScanner.UdiParameterCat.
                                    SelectedParsingStandardIndex = 0;
                            }
                        }
                    }
                }

                // With neither an MDF nor a UDI rule, the indicator is cleared and the radio is
                // chosen only by whether raw parameter 2373 exists. SelectedParsingStandardIndex
                // is not written in this case.
                if (udiSettingUsed)
                {
                    this.imgMulticode.Visibility = System.Windows.Visibility.Visible;
                    this.tblMulticodeNote.Text = Properties.NGConfigTabContentRes.
                        RulePresent;
                    this.tblMulticodeNote.FontWeight = FontWeights.Bold;
                    this.tblMulticodeNote.Foreground = Brushes.Green;
                }
                else
                {
                    this.imgMulticode.Visibility = System.Windows.Visibility.Hidden;
                    this.tblMulticodeNote.Text = Properties.NGConfigTabContentRes.
                       NoRulePresent;
                    this.tblMulticodeNote.FontWeight = FontWeights.Normal;
                    this.tblMulticodeNote.Foreground = Brushes.DarkGray;

                    if (this.GlobalScanner is not null &&
                        this.GlobalScanner.RawParameterDictionary.ContainsKey("2373"))
                    {
                        this.rdoGs1DigiLink.IsChecked = true;
                    }
                    else
                    {
                        this.rdoUDI.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Radio buttons that share a GroupName act as one group across the element tree. Appending
        /// this instance's hash code ties the two-button formatting group and the five-button
        /// scripting group to this particular control instance.
        /// </summary>
        private void UpdateGroupName()
        {
            string id = this.GetHashCode().ToString();
            this.rbBasic.GroupName = "FormattingOptions" + id;
            this.rbAdvanced.GroupName = "FormattingOptions" + id;
            this.rdoMDF.GroupName = "ScriptingOptions" + id;
            this.rdoUDI.GroupName = "ScriptingOptions" + id;
            this.rdoGS1.GroupName = "ScriptingOptions" + id;
            this.rdoBBP.GroupName = "ScriptingOptions" + id;
            this.rdoGs1DigiLink.GroupName = "ScriptingOptions" + id;
        }

        /// <summary>
        /// Checks the top-level option that matches the stored settings, looking at ADF, then DL
        /// (only when supported), then MDF, then UDI. The first category whose setting maps to an
        /// option checks it and returns. A None setting clears isFirstRound and moves on to the
        /// next category. When no category decides, optNone is checked. Example: ADF at None, no DL
        /// category and MDF at Regular ends with optAdvanced checked and isFirstRound false.
        /// </summary>
        private void SetModifyData()
        {
            GlobalEnumerations.DataFormattingSettings setting;

            if (this.GlobalScanner.ADFParameterCat is not null)
            {
                setting = this.GlobalScanner.ADFParameterCat.ADFSetting;

                switch (setting)
                {
                    case GlobalEnumerations.DataFormattingSettings.None:
                        isFirstRound = false;
                        break;

                    // Append Enter and Append Tab leave isFirstRound as the caller passed it. The
                    // Checked handler raised by this assignment can therefore still take its
                    // first-round branch and clear advanced settings silently.
                    case GlobalEnumerations.DataFormattingSettings.ApendEnter:
                        this.optApendEnter.IsChecked = true;
                        return;

                    case GlobalEnumerations.DataFormattingSettings.ApendTab:
                        this.optApendTab.IsChecked = true;
                        return;

                    case GlobalEnumerations.DataFormattingSettings.Prefix:
                    case GlobalEnumerations.DataFormattingSettings.PrefixRegular:
                        isFirstRound = false;
                        // The chained assignment checks rbBasic first, then optAdvanced. When
                        // optAdvanced was not already checked, its Checked handler runs next and
                        // may pick rbBasic or rbAdvanced again based on PrefixSuffixSetting, so
                        // the final sub-option can differ from the one set here.
                        this.optAdvanced.IsChecked = this.rbBasic.IsChecked = true;
                        return;

                    case GlobalEnumerations.DataFormattingSettings.Suffix:
                    case GlobalEnumerations.DataFormattingSettings.SuffixRegular:
                        isFirstRound = false;
                        this.optAdvanced.IsChecked = this.rbAdvanced.IsChecked = true;
                        return;

                    case GlobalEnumerations.DataFormattingSettings.Regular:
                        isFirstRound = false;
                        this.optAdvanced.IsChecked = true;
                        return;

                    default:
                        break;
                }
            }

            // DL is consulted only when it is supported; the other three categories only need to
            // be non-null.
            if (this.GlobalScanner.DLParsingParameterCat is not null &&
                this.GlobalScanner.DLParsingParameterCat.IsSupported)
            {
                setting = this.GlobalScanner.DLParsingParameterCat.DLSetting;

                switch (setting)
                {
                    case GlobalEnumerations.DataFormattingSettings.None:
                        isFirstRound = false;
                        break;

                    case GlobalEnumerations.DataFormattingSettings.Regular:
                        isFirstRound = false;
                        this.optAdvanced.IsChecked = true;
                        return;

                    case GlobalEnumerations.DataFormattingSettings.
                        RegularBarcodeIsNotUri:
                    case GlobalEnumerations.DataFormattingSettings.
                        RegularBarcodeIsUri:
                        isFirstRound = false;
                        this.optAdvanced.IsChecked = this.rbAdvanced.IsChecked = true;
                        return;

                    default:
                        break;
                }
            }

            // For MDF, Regular selects only the advanced option, while each of the three
            // scripting-capability variants also selects the rbAdvanced sub-option.
            if (this.GlobalScanner.MDFParameterCat is not null)
            {
                setting = this.GlobalScanner.MDFParameterCat.MDFSetting;

                switch (setting)
                {
                    case GlobalEnumerations.DataFormattingSettings.None:
                        isFirstRound = false;
                        break;

                    case GlobalEnumerations.DataFormattingSettings.Regular:
                        isFirstRound = false;
                        this.optAdvanced.IsChecked = true;
                        return;

                    case GlobalEnumerations.DataFormattingSettings.
                        ScriptingCapsWithoutUDIRule:
                    case GlobalEnumerations.DataFormattingSettings.
                        ScriptingCapsWithoutPreSuffRule:
                    case GlobalEnumerations.DataFormattingSettings.
                        ScriptingCapsWithPreSuffRuleAndUDIRule:
                        isFirstRound = false;
                        this.optAdvanced.IsChecked = this.rbAdvanced.IsChecked = true;
                        return;

                    default:
                        break;
                }
            }

            // For UDI, Regular selects only the advanced option, while any of the five multicode
            // variants also selects the rbAdvanced sub-option.
            if (this.GlobalScanner.UdiParameterCat is not null)
            {
                setting = this.GlobalScanner.UdiParameterCat.UDISetting;

                switch (setting)
                {
                    case GlobalEnumerations.DataFormattingSettings.None:
                        isFirstRound = false;
                        break;

                    case GlobalEnumerations.DataFormattingSettings.Regular:
                        isFirstRound = false;
                        this.optAdvanced.IsChecked = true;
                        return;

                    case GlobalEnumerations.DataFormattingSettings.Regular_UDI_Multicode:
                    case GlobalEnumerations.DataFormattingSettings.Regular_GS1_Multicode:
                    case GlobalEnumerations.DataFormattingSettings.
                        Regular_DigitalLink_Multicode:
                    case GlobalEnumerations.DataFormattingSettings.Regular_BB_Multicode:
                    case GlobalEnumerations.DataFormattingSettings.
                        Regular_UDI_BB_Multicode:
                        isFirstRound = false;
                        this.optAdvanced.IsChecked = this.rbAdvanced.IsChecked = true;
                        return;

                    default:
                        break;
                }
            }

            // Reached only when no category setting matched an option, including when every
            // category is null. Checking it raises optNone_Checked, which may show a confirmation
            // if advanced data is present.
            this.optNone.IsChecked = true;
        }

        /// <summary>
        /// Shows the marker text beside an option only when the chosen option differs from the
        /// scanner's simple-formatting default, and collapses the other markers. Example: with a
        /// default of ApendTab, choosing ApendEnter shows tbloptApendEnter, while choosing ApendTab
        /// shows no marker at all. Regular always shows tbloptAdvanced, and other settings leave
        /// every marker unchanged.
        /// </summary>
        private void SetCaterSymbol(
            GlobalEnumerations.DataFormattingSettings setting)
        {
            switch (setting)
            {
                case GlobalEnumerations.DataFormattingSettings.None:
                    this.tbloptApendEnter.Visibility = System.Windows.Visibility.Collapsed;
                    this.tbloptApendTab.Visibility = System.Windows.Visibility.Collapsed;
                    this.tbloptAdvanced.Visibility = System.Windows.Visibility.Collapsed;
                    // For None the marker belongs to the Default option and is visible unless the
                    // scanner's default is itself None.
                    if (this.GlobalScanner.GetSimpleFormattingDefaultValue() ==
                        GlobalEnumerations.DataFormattingSettings.None)
                    {
                        this.tbloptDefault.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.tbloptDefault.Visibility = System.Windows.Visibility.Visible;
                    }

                    break;

                case GlobalEnumerations.DataFormattingSettings.ApendEnter:
                    if (this.GlobalScanner.GetSimpleFormattingDefaultValue() ==
                        GlobalEnumerations.DataFormattingSettings.ApendEnter)
                    {
                        this.tbloptApendEnter.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.tbloptApendEnter.Visibility = System.Windows.Visibility.Visible;
                    }

                    this.tbloptApendTab.Visibility = System.Windows.Visibility.Collapsed;
                    this.tbloptAdvanced.Visibility = System.Windows.Visibility.Collapsed;
                    this.tbloptDefault.Visibility = System.Windows.Visibility.Collapsed;

                    break;

                case GlobalEnumerations.DataFormattingSettings.ApendTab:
                    if (this.GlobalScanner.GetSimpleFormattingDefaultValue() ==
                        GlobalEnumerations.DataFormattingSettings.ApendTab)
                    {
                        this.tbloptApendTab.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        this.tbloptApendTab.Visibility = System.Windows.Visibility.Visible;
                    }

                    this.tbloptApendEnter.Visibility = System.Windows.Visibility.Collapsed;
                    this.tbloptAdvanced.Visibility = System.Windows.Visibility.Collapsed;
                    this.tbloptDefault.Visibility = System.Windows.Visibility.Collapsed;

                    break;

                case GlobalEnumerations.DataFormattingSettings.Regular:
                    this.tbloptAdvanced.Visibility = System.Windows.Visibility.Visible;
                    this.tbloptApendEnter.Visibility = System.Windows.Visibility.Collapsed;
                    this.tbloptApendTab.Visibility = System.Windows.Visibility.Collapsed;
                    this.tbloptDefault.Visibility = System.Windows.Visibility.Collapsed;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Fits the advanced sub-options to what the scanner supports, then moves the simple
        /// settings of ADF, DL and MDF to Regular so those categories count as advanced. The UDI
        /// category's setting is not changed here.
        /// </summary>
        private void optAdvanced_Checked(object sender, RoutedEventArgs e)
        {
            if (this.GlobalScanner is not null)
            {
                // Without prefix/suffix support, the basic sub-option and its grid are collapsed.
                // Otherwise the sub-option is chosen by whether a prefix/suffix rule exists: with
                // a rule rbBasic is checked, without one rbAdvanced.
                if (!GlobalScanner.IsSuffixPrefixSupported)
                {
                    this.rbBasic.Visibility = System.Windows.Visibility.Collapsed;
                    this.grdPrefSuffix.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    if (this.GlobalScanner.ADFParameterCat is not null &&
                       this.GlobalScanner.ADFParameterCat.PrefixSuffixSetting !=
                        GlobalEnumerations.PrefixSuffixSettings.Default)
                    {
                        this.rbBasic.IsChecked = true;
                    }
                    else
                    {
                        this.rbAdvanced.IsChecked = true;
                    }
                }

                if (!this.GlobalScanner.IsADFSupported)
                {
                    this.grdADF.Visibility = System.Windows.Visibility.Collapsed;
                }

                if (!this.GlobalScanner.IsDLSupported)
                {
                    this.grdDL.Visibility = Visibility.Collapsed;
                }

                // MDF and UDI share the scripting grid. The grid is collapsed only when neither is
                // supported; otherwise only the buttons of the unsupported side are collapsed.
                if (this.GlobalScanner.IsMDFSupported ||
                    this.GlobalScanner.IsUDISupported)
                {
                    if (!this.GlobalScanner.IsMDFSupported)
                    {
                        this.rdoMDF.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    if (!this.GlobalScanner.IsUDISupported)
                    {
                        this.rdoUDI.Visibility = System.Windows.Visibility.Collapsed;
                        this.rdoGS1.Visibility = System.Windows.Visibility.Collapsed;
                        this.rdoBBP.Visibility = System.Windows.Visibility.Collapsed;
                        this.rdoGs1DigiLink.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
                else
                {
                    this.grdScriptingCapabilities.Visibility =
                        System.Windows.Visibility.Collapsed;
                }

                // This test reads the grids' current Visibility, which this handler only ever
                // collapses and never sets back to Visible. Hidden counts the same as Collapsed,
                // so rbAdvanced is hidden when none of the three grids is Visible.
                if (this.grdADF.Visibility != System.Windows.Visibility.Visible &&
                    this.grdDL.Visibility != System.Windows.Visibility.Visible &&
                    this.grdScriptingCapabilities.Visibility !=
                    System.Windows.Visibility.Visible)
                {
                    this.rbAdvanced.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.rbAdvanced.Visibility = System.Windows.Visibility.Visible;
                }

                // Only None, ApendEnter and ApendTab are changed, so an existing advanced setting
                // such as Suffix is kept. Example: ADF at ApendTab becomes Regular.
                if (this.GlobalScanner.ADFParameterCat is not null)
                {
                    if (this.GlobalScanner.ADFParameterCat.ADFSetting ==
                        GlobalEnumerations.DataFormattingSettings.None ||
                        this.GlobalScanner.ADFParameterCat.ADFSetting ==
                        GlobalEnumerations.DataFormattingSettings.ApendEnter ||
                        this.GlobalScanner.ADFParameterCat.ADFSetting ==
                        GlobalEnumerations.DataFormattingSettings.ApendTab)
                    {
                        this.GlobalScanner.ADFParameterCat.ADFSetting =
                            GlobalEnumerations.DataFormattingSettings.Regular;
                    }
                }

                if (this.GlobalScanner.DLParsingParameterCat is not null)
                {
                    if (this.GlobalScanner.DLParsingParameterCat.DLSetting ==
                        GlobalEnumerations.DataFormattingSettings.None ||
                        this.GlobalScanner.DLParsingParameterCat.DLSetting ==
                        GlobalEnumerations.DataFormattingSettings.ApendEnter ||
                        this.GlobalScanner.DLParsingParameterCat.DLSetting ==
                        GlobalEnumerations.DataFormattingSettings.ApendTab)
                    {
                        this.GlobalScanner.DLParsingParameterCat.DLSetting =
                            GlobalEnumerations.DataFormattingSettings.Regular;
                    }
                }

                if (this.GlobalScanner.MDFParameterCat is not null)
                {
                    if (this.GlobalScanner.MDFParameterCat.MDFSetting ==
                        GlobalEnumerations.DataFormattingSettings.None ||
                        this.GlobalScanner.MDFParameterCat.MDFSetting ==
                        GlobalEnumerations.DataFormattingSettings.ApendEnter ||
                        this.GlobalScanner.MDFParameterCat.MDFSetting ==
                        GlobalEnumerations.DataFormattingSettings.ApendTab)
                    {
                        this.GlobalScanner.MDFParameterCat.MDFSetting =
                            GlobalEnumerations.DataFormattingSettings.Regular;
                    }
                }
            }

            // These two calls run even when GlobalScanner is null, since the Regular case of
            // SetCaterSymbol does not read the scanner.
            this.SetCaterSymbol(GlobalEnumerations.DataFormattingSettings.Regular);

            this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.
                ReloadSimpleAddEdit);
        }

        /// <summary>
        /// Applies Append Enter as the ADF setting. When there is no advanced data and it is not
        /// the first round, it proceeds with no dialog and no cleanup. During the first round it
        /// clears prefix/suffix, advanced formatting and, if supported, DL settings before
        /// applying. Only the ADF category's setting changes. The markers are then refreshed and
        /// AddBasicNone and ReloadSimpleAddEdit are raised, in that order.
        /// </summary>
        private void optApendEnter_Checked(object sender, RoutedEventArgs e)
        {
            // After the first round, existing rules trigger a confirmation. Any answer other than
            // Yes keeps the rules: Append Enter is unchecked and Advanced is checked, and
            // checking Advanced runs its handler.
            if (this.IsComplexDataAvailable() == true && this.isFirstRound == false)
            {
                MessageDialog dlgOverwriteRules = new MessageDialog();

                dlgOverwriteRules.SetMessageDialogType(GlobalEnumerations.
                    MessageDialogType.AskForClearingFormattingData, null);

                dlgOverwriteRules.Owner = ApplicationManager.GetManager().
                    MainWindowObject as Window;

                dlgOverwriteRules.ShowDialog();

                if (dlgOverwriteRules.ActionType != GlobalEnumerations.
                    MessageActionType.Yes)
                {
                    this.optApendEnter.IsChecked = false;

                    this.optAdvanced.IsChecked = true;

                    return;
                }
            }
            else if (this.isFirstRound == true)
            {
                // In the first round the cleanup runs without asking. Clearing the flag makes
                // later switches with advanced data go through the confirmation instead.
                this.CleanComplexSettings();

                this.isFirstRound = false;
            }

            if (this.GlobalScanner.ADFParameterCat is not null)
            {
                this.GlobalScanner.ADFParameterCat.ADFSetting =
                    GlobalEnumerations.DataFormattingSettings.ApendEnter;
            }

            this.SetCaterSymbol(GlobalEnumerations.DataFormattingSettings.
                ApendEnter);

            this.RaiseChangeItemEvent(GlobalEnumerations.
                ConfigurationGenericActions.AddBasicNone);

            this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.
                ReloadSimpleAddEdit);
        }

        /// <summary>
        /// Wraps a global action in NGGlobalActionsRoutedEventArgs, carried in ConfigMenuAction,
        /// and raises NGActionRoutedEvent on this control. Every call in this class passes
        /// ReloadSimpleAddEdit.
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        { 
            NGGlobalActionsRoutedEventArgs myEarg = 
                new NGGlobalActionsRoutedEventArgs();

            myEarg.ConfigMenuAction = GlobalAction;

            myEarg.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;

            this.RaiseEvent(myEarg);
        }

        /// <summary>
        /// Same flow as the Append Enter handler, but with ApendTab. After the first round,
        /// existing advanced data triggers a confirmation, and any answer but Yes unchecks this
        /// option and checks Advanced, which runs its handler. During the first round advanced
        /// settings are cleared silently. Only the ADF setting becomes ApendTab.
        /// </summary>
        private void optApendTab_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsComplexDataAvailable() == true && this.isFirstRound == false)
            {
                MessageDialog dlgOverwriteRules = new MessageDialog();

                dlgOverwriteRules.SetMessageDialogType(GlobalEnumerations.
                    MessageDialogType.AskForClearingFormattingData, null);

                dlgOverwriteRules.Owner = ApplicationManager.GetManager().
                    MainWindowObject as Window;

                dlgOverwriteRules.ShowDialog();

                if (dlgOverwriteRules.ActionType != GlobalEnumerations.
                    MessageActionType.Yes)
                {
                    this.optApendTab.IsChecked = false;

                    this.optAdvanced.IsChecked = true;

                    return;
                }
            }
            else if (this.isFirstRound == true)
            {
                this.CleanComplexSettings();

                this.isFirstRound = false;
            }

            if (this.GlobalScanner.ADFParameterCat is not null)
            {
                this.GlobalScanner.ADFParameterCat.ADFSetting =
                    GlobalEnumerations.DataFormattingSettings.ApendTab;
            }

            this.SetCaterSymbol(GlobalEnumerations.DataFormattingSettings.
                ApendTab);

            this.RaiseChangeItemEvent(GlobalEnumerations.
                ConfigurationGenericActions.AddBasicNone);

            this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.
                ReloadSimpleAddEdit);
        }

        /// <summary>
        /// Unlike the Append handlers, this asks whenever advanced data exists, even in the first
        /// round, and calls no cleanup routine. On Yes, or when no advanced data exists, it sets
        /// each present category's setting, across all four categories, to None.
        /// </summary>
        private void optNone_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsComplexDataAvailable() == true)
            {
                MessageDialog dlgClearPrefSuffData = new MessageDialog();

                dlgClearPrefSuffData.SetMessageDialogType(GlobalEnumerations.
                   MessageDialogType.AskForClearingFormattingData, null);

                dlgClearPrefSuffData.Owner = ApplicationManager.GetManager().
                    MainWindowObject as Window;

                dlgClearPrefSuffData.ShowDialog();

                if (dlgClearPrefSuffData.ActionType != GlobalEnumerations.
                    MessageActionType.Yes)
                {
                    // When optAdvanced was not already checked, checking it raises
                    // optAdvanced_Checked, which moves simple settings to Regular.
                    this.optNone.IsChecked = false;

                    this.optAdvanced.IsChecked = true;

                    return;
                }
            }

            if (this.GlobalScanner.ADFParameterCat is not null)
            {
                this.GlobalScanner.ADFParameterCat.ADFSetting =
                    GlobalEnumerations.DataFormattingSettings.None;
            }

            if (this.GlobalScanner.DLParsingParameterCat is not null)
            {
                this.GlobalScanner.DLParsingParameterCat.DLSetting =
                    GlobalEnumerations.DataFormattingSettings.None;
            }

            if (this.GlobalScanner.MDFParameterCat is not null)
            {
                this.GlobalScanner.MDFParameterCat.MDFSetting =
                    GlobalEnumerations.DataFormattingSettings.None;
            }

            if (this.GlobalScanner.UdiParameterCat is not null)
            {
                this.GlobalScanner.UdiParameterCat.UDISetting =
                    GlobalEnumerations.DataFormattingSettings.None;
            }

            this.SetCaterSymbol(GlobalEnumerations.DataFormattingSettings.None);

            this.RaiseChangeItemEvent(GlobalEnumerations.
                ConfigurationGenericActions.AddBasicNone);

            this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.
                ReloadSimpleAddEdit);
        }

        /// <summary>
        /// Reports whether any advanced data would be lost. It returns true as soon as one present
        /// category is non-default, or the ADF category's PrefixSuffixSetting is not Default, even
        /// if ADF itself is default. Null categories count as empty. GlobalScanner must be
        /// non-null.
        /// </summary>
        private bool IsComplexDataAvailable()
        {
            if (this.GlobalScanner.ADFParameterCat is not null)
            {
                if (!this.GlobalScanner.ADFParameterCat.IsDefault)
                {
                    return true;
                }
                else if (this.GlobalScanner.ADFParameterCat.PrefixSuffixSetting !=
                    GlobalEnumerations.PrefixSuffixSettings.Default)
                {
                    return true;
                }
            }

            if (this.GlobalScanner.DLParsingParameterCat is not null &&
                !this.GlobalScanner.DLParsingParameterCat.IsDefault)
            {
                return true;
            }

            if (this.GlobalScanner.MDFParameterCat is not null &&
                !this.GlobalScanner.MDFParameterCat.IsDefault)
            {
                return true;
            }

            if (this.GlobalScanner.UdiParameterCat is not null &&
                !this.GlobalScanner.UdiParameterCat.IsDefault)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears prefix/suffix and advanced formatting through the scanner, and resets the DL
        /// category to its defaults only when DL is supported. The MDF and UDI settings are not
        /// reset here.
        /// </summary>
        private void CleanComplexSettings()
        {
            this.GlobalScanner.ClearPrefixSuffixSettings();

            this.GlobalScanner.ClearAdvancedFormattingSettings();

            if (this.GlobalScanner.IsDLSupported)
            {
                ApplicationManager.GetManager().ResetToDefaults(
                    this.GlobalScanner.DLParsingParameterCat);
            }
        }

        /// <summary>
        /// Raises ConfigSummary.ChangeItemSelectedEvent on this control, with the requested area in
        /// ChangeItem and Source set explicitly to this control.
        /// </summary>
        private void RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions
            AreaChoice)
        {
            NGConfigChangeItemRoutedEventArgs change = new
                NGConfigChangeItemRoutedEventArgs();

            change.ChangeItem = AreaChoice;

            change.RoutedEvent = ConfigSummary.ChangeItemSelectedEvent;

            change.Source = this;

            this.RaiseEvent(change);
        }

        /// <summary>
        /// Selects the prefix/suffix editor by setting ADFSetting to Prefix and raising
        /// EditPrefSuffixData. It does nothing when there is no ADF category.
        /// </summary>
        private void btnEditLinkPrefSuffix_Click(object sender, RoutedEventArgs e)
        {
            if (this.GlobalScanner.ADFParameterCat is not null)
            {
                // The guard is four && chains joined by ||: each chain is a supported category
                // holding a non-default rule, and ADF and MDF must also be valid. Any such rule
                // triggers the overwrite question. Any answer other than Cancel ends the handler
                // without changes, while Cancel continues on to the editor.
                if (this.GlobalScanner.IsADFSupported &&
                    this.GlobalScanner.ADFParameterCat is not null &&
                    this.GlobalScanner.ADFParameterCat.IsValid &&
                    !this.GlobalScanner.ADFParameterCat.IsDefault ||
                    this.GlobalScanner.IsDLSupported &&
                    this.GlobalScanner.DLParsingParameterCat is not null &&
                    !this.GlobalScanner.DLParsingParameterCat.IsDefault ||
                    this.GlobalScanner.IsMDFSupported &&
                    this.GlobalScanner.MDFParameterCat is not null &&
                    this.GlobalScanner.MDFParameterCat.IsValid &&
                    !this.GlobalScanner.MDFParameterCat.IsDefault ||
                    this.GlobalScanner.IsUDISupported &&
                    this.GlobalScanner.UdiParameterCat is not null &&
                    !this.GlobalScanner.UdiParameterCat.IsDefault)
                {
                    if (this.ShowDialog(GlobalEnumerations.MessageDialogType.
                        AskForOverwritingRules))
                    {
                        return;
                    }
                }

                this.GlobalScanner.ADFParameterCat.ADFSetting =
                    GlobalEnumerations.DataFormattingSettings.Prefix;

                this.RaiseChangeItemEvent(GlobalEnumerations.
                    ConfigurationGenericActions.EditPrefSuffixData);
            }
        }

        /// <summary>
        /// Sets ADFSetting to Suffix and raises EditADFData. The switching question is asked only
        /// when a prefix/suffix rule exists.
        /// </summary>
        private void btnEditLinkADF_Click(object sender, RoutedEventArgs e)
        {
            if (this.GlobalScanner.ADFParameterCat is not null)
            {
                if (this.ShowSwitchingDialog())
                {
                    return;
                }

                this.GlobalScanner.ADFParameterCat.ADFSetting =
                    GlobalEnumerations.DataFormattingSettings.Suffix;

                this.RaiseChangeItemEvent(GlobalEnumerations.
                    ConfigurationGenericActions.EditADFData);
            }
        }

        /// <summary>
        /// The ADF null check protects ShowSwitchingDialog, which reads the ADF category without
        /// checking it. If not stopped, DLSetting becomes RegularBarcodeIsNotUri and
        /// EditDigitalLinkData is raised.
        /// </summary>
        private void btnEditLinkDL_Click(object sender, RoutedEventArgs e)
        {
            if (this.GlobalScanner.DLParsingParameterCat is not null)
            {
                if (this.GlobalScanner.ADFParameterCat is not null)
                {
                    if (this.ShowSwitchingDialog())
                    {
                        return;
                    }
                }

                this.GlobalScanner.DLParsingParameterCat.DLSetting =
                    GlobalEnumerations.DataFormattingSettings.RegularBarcodeIsNotUri;

                this.RaiseChangeItemEvent(GlobalEnumerations.
                    ConfigurationGenericActions.EditDigitalLinkData);
            }
        }

        /// <summary>
        /// Opens the multicode editor for whichever scripting radio is checked: MDF, or one of the
        /// four UDI-family standards. Conflicts with prefix/suffix, MDF and already configured UDI
        /// rules are resolved through dialogs first. The four UDI-family radio states are captured
        /// up front so they can be written back after dialogs and raised events.
        /// </summary>
        private void btnEditLinkMulticode_Click(object sender, RoutedEventArgs e)
        {
            bool udi = (bool) this.rdoUDI.IsChecked;

            bool gs1 = (bool)this.rdoGS1.IsChecked;

            bool bb = (bool)this.rdoBBP.IsChecked;

            bool dl = (bool)this.rdoGs1DigiLink.IsChecked;

            if ((bool)this.rdoMDF.IsChecked == true)
            {
                if (this.GlobalScanner.MDFParameterCat is not null)
                {
                    //switching from pre suf/multi
                    if (this.GlobalScanner.ADFParameterCat is not null)
                    {
                        if (this.ShowSwitchingDialog())
                        {
                            return;
                        }
                    }

                    //switching from other UDI/GS1 to MDF
                    if (this.GlobalScanner.UdiParameterCat is not null &&
                        !this.GlobalScanner.UdiParameterCat.IsDefault &&
                        this.ShowDialog(GlobalEnumerations.
                            MessageDialogType.AskIfToRemoveAndEnableRules))
                    {
                        // Any answer but Cancel keeps the existing UDI rules: the radio matching
                        // the selected standard is checked again and no MDF editor opens. Indices
                        // 0 to 2 map to UDI, 3 to GS1, 4 to blood bag and 5 to digital link; any
                        // other index checks nothing.
                        switch(this.GlobalScanner.UdiParameterCat.SelectedParsingStandard.Index)
                        {
                            case 0:
                            case 1:
                            case 2:
                                this.rdoUDI.IsChecked = true;
                                break;

                            case 3:
                                this.rdoGS1.IsChecked = true;
                                break;

                            case 4:
                                this.rdoBBP.IsChecked = true;
                                break;

                            case 5:
                                this.rdoGs1DigiLink.IsChecked = true;
                                break;

                            default:
                                break;
                        }

                        return;
                    }

                    // Reached when no conflict stopped the switch, including a Cancel answer to
                    // the UDI question.
                    this.GlobalScanner.MDFParameterCat.MDFSetting =
                        GlobalEnumerations.DataFormattingSettings.ScriptingCapsWithoutUDIRule;

                    this.RaiseChangeItemEvent(GlobalEnumerations.
                        ConfigurationGenericActions.EditScriptingCapabilities);
                }
            }
            else if ((bool)this.rdoUDI.IsChecked == true ||
                (bool)this.rdoGS1.IsChecked == true ||
                (bool)this.rdoBBP.IsChecked == true ||
                (bool)this.rdoGs1DigiLink.IsChecked == true)
            {
                if (this.GlobalScanner.UdiParameterCat is not null)
                {
                    //remove advanced rules if installed
                    if (this.GlobalScanner.ADFParameterCat is not null)
                    {
                        // If the switching question does not stop the handler, prefix/suffix
                        // settings are cleared even when no prefix/suffix rule existed, because
                        // ShowSwitchingDialog returns false without asking in that case.
                        // ResetAllRules is then raised and the captured radio states are written
                        // back.
                        if (this.ShowSwitchingDialog())
                        {
                            return;
                        }

                        this.GlobalScanner.ClearPrefixSuffixSettings();

                        this.RaiseChangeItemEvent(GlobalEnumerations.
                            ConfigurationGenericActions.ResetAllRules);

                        this.rdoUDI.IsChecked = udi;

                        this.rdoGS1.IsChecked = gs1;

                        this.rdoBBP.IsChecked = bb;

                        this.rdoGs1DigiLink.IsChecked = dl;
                    }

                    // An MDF conflict exists when MDF holds a non-default rule, or when MDF's
                    // prefix/suffix part is non-default while UDI is still default. Digital link
                    // gets its own question. Any answer but Cancel switches to rdoMDF and stops;
                    // Cancel restores the captured states and continues.
                    if ((this.GlobalScanner.MDFParameterCat is not null &&
                        !this.GlobalScanner.MDFParameterCat.IsDefault) ||
                        (this.GlobalScanner.MDFParameterCat is not null &&
                        !this.GlobalScanner.MDFParameterCat.IsPSDefault() &&
                        this.GlobalScanner.UdiParameterCat is not null &&
                        this.GlobalScanner.UdiParameterCat.IsDefault))
                    {
                        if (dl)
                        {
                            if (this.ShowDialog(GlobalEnumerations.
                                MessageDialogType.AskIfToRemoveScriptingCapsDLChosen))
                            {
                                this.rdoMDF.IsChecked = true;

                                return;
                            }
                            else
                            {
                                this.rdoUDI.IsChecked = udi;

                                this.rdoGS1.IsChecked = gs1;

                                this.rdoBBP.IsChecked = bb;

                                this.rdoGs1DigiLink.IsChecked = dl;
                            }
                        }
                        else
                        {
                            if (this.ShowDialog(GlobalEnumerations.
                                MessageDialogType.AskIfToRemoveScriptingCaps))
                            {
                                this.rdoMDF.IsChecked = true;

                                return;
                            }
                            else
                            {
                                this.rdoUDI.IsChecked = udi;

                                this.rdoGS1.IsChecked = gs1;

                                this.rdoBBP.IsChecked = bb;

                                this.rdoGs1DigiLink.IsChecked = dl;
                            }
                        }
                    }

                    //check if around some seleced custom rules remain
                    //if to change the UDI STD and not user
                    //change that user gets confused and notices that
                    //multicode rules are active
                    bool showChangeRulesDialog = false;

                    // Cleared first so that the flag ends true only when the UDI category is reset
                    // below.
                    this.GlobalScanner.UdiParameterCat.IsSwitchedBetweenUDIRules =
                        false;

                    bool resetNeeded = true;

                    bool mdfChangeRuleActive = false;

                    // mdfChangeRuleActive is true when MDF is supported with a default category,
                    // or when only UDI is supported. Only then are existing UDI rules compared
                    // against the chosen radio.
                    if (this.GlobalScanner.IsMDFSupported &&
                        this.GlobalScanner.MDFParameterCat is not null &&
                        this.GlobalScanner.MDFParameterCat.IsDefault)
                    {
                        mdfChangeRuleActive = true;
                    }

                    if (!this.GlobalScanner.IsMDFSupported &&
                        this.GlobalScanner.IsUDISupported)
                    {
                        mdfChangeRuleActive = true;
                    }

                    // The captured udi, gs1 and bb flags are reused as the target state. They are
                    // cleared, and the one matching the currently selected standard is set, so an
                    // answer other than Cancel returns the user to the standard that owns the
                    // rules. dl keeps its captured value unless the checks below change it.
                    // Example: selected index 3 with rdoUDI checked and no undecodable rules sets
                    // showChangeRulesDialog and gs1.
                    if (this.GlobalScanner.UdiParameterCat is not null &&
                        !this.GlobalScanner.UdiParameterCat.IsDefault &&
                        mdfChangeRuleActive)
                    {
                        //pre selected rules are active

                        udi = false;

                        gs1 = false;

                        bb = false;

                        // At index -1 the switch is skipped, so no target flag is set and only the
                        // undecodable-rule checks below can request the dialog.
                        if (this.GlobalScanner.UdiParameterCat.
                            SelectedParsingStandardIndex != -1)
                        {
                            switch (this.GlobalScanner.UdiParameterCat.
                                SelectedParsingStandard.Index)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    if ((bool)this.rdoUDI.IsChecked != true &&
                                        !this.GlobalScanner.UdiParameterCat.
                                        UndecodableRulesPresent)
                                    {
                                        showChangeRulesDialog = true;
                                    }
                                    udi = true;
                                    break;

                                case 3:

                                    if ((bool)this.rdoGS1.IsChecked != true &&
                                        !this.GlobalScanner.UdiParameterCat.
                                        UndecodableRulesPresent)
                                    {
                                        showChangeRulesDialog = true;
                                    }
                                    gs1 = true;
                                    break;

                                // For blood bag and digital link the target flag is set only
                                // together with the dialog request. For indices 0 to 3 the target
                                // flag is set in every case.
                                case 4:
                                    if ((bool)this.rdoBBP.IsChecked != true &&
                                        !this.GlobalScanner.UdiParameterCat.
                                        UndecodableRulesPresent)
                                    {
                                        showChangeRulesDialog = true;
                                        bb = true;
                                    }
                                    break;

                                case 5:
                                    if ((bool)this.rdoGs1DigiLink.IsChecked != true &&
                                        !this.GlobalScanner.UdiParameterCat.
                                        UndecodableDigitalLinkRulesPresent)
                                    {
                                        showChangeRulesDialog = true;
                                        dl = true;
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }

                        bool changeToOtherUdiSetFromDL = false;
                        bool changeToDLFromOtherSet = false;

                        // Two more triggers involve undecodable rules. Leaving digital link while
                        // undecodable digital link rules exist targets dl; entering digital link
                        // while other undecodable rules exist targets udi. The matching flag is
                        // cleared here, and the change flags record which one, so it can be set
                        // back if the user keeps the rules.
                        if ((bool)this.rdoGs1DigiLink.IsChecked != true &&
                            this.GlobalScanner.UdiParameterCat.
                            UndecodableDigitalLinkRulesPresent)
                        {
                            this.GlobalScanner.UdiParameterCat.
                                UndecodableDigitalLinkRulesPresent = false;
                            showChangeRulesDialog = true;
                            dl = true;
                            udi = false;
                            changeToOtherUdiSetFromDL = true;
                        }

                        if ((bool)this.rdoGs1DigiLink.IsChecked == true &&
                            this.GlobalScanner.UdiParameterCat.
                            UndecodableRulesPresent)
                        {
                            this.GlobalScanner.UdiParameterCat.
                                UndecodableRulesPresent = false;
                            showChangeRulesDialog = true;
                            udi = true;
                            dl = false;
                            changeToDLFromOtherSet = true;
                        }

                        // Any answer but Cancel writes the target states to the radios, restores
                        // the cleared undecodable flag and returns with no reset and no editor. On
                        // Cancel the cleared flag stays false and execution falls through to the
                        // reset. When there is no reason to ask, resetNeeded becomes false and the
                        // existing UDI rules are kept.
                        if (showChangeRulesDialog)
                        {
                            if (this.ShowDialog(GlobalEnumerations.
                                MessageDialogType.AskForChangeRulesFromUDIToUDI))
                            {
                                this.rdoUDI.IsChecked = udi;

                                this.rdoGS1.IsChecked = gs1;

                                this.rdoBBP.IsChecked = bb;

                                this.rdoGs1DigiLink.IsChecked = dl;

                                if (changeToOtherUdiSetFromDL)
                                {
                                    this.GlobalScanner.UdiParameterCat.
                                        UndecodableDigitalLinkRulesPresent = true;
                                }
                                if (changeToDLFromOtherSet)
                                {
                                    this.GlobalScanner.UdiParameterCat.
                                        UndecodableRulesPresent = true;
                                }

                                return;
                            }
                        }
                        else
                        {
                            resetNeeded = false;
                        }
                    }

                    // resetNeeded stays true when the UDI rules were default, when
                    // mdfChangeRuleActive was false, or after Cancel on the change question. In
                    // those cases the category is reset and marked as switched.
                    if (resetNeeded)
                    {
                        this.GlobalScanner.UdiParameterCat.IsSwitchedBetweenUDIRules =
                            true;

                        this.GlobalScanner.UdiParameterCat.ResetUdiParsingParaCat();
                    }

                    // Radios are tested in the order blood bag, GS1, digital link, then UDI as the
                    // fallback. Each writes the index used elsewhere in this class (4, 3, 5, 0)
                    // and the matching multicode setting, raises its edit event, then checks the
                    // radio again.
                    if ((bool)this.rdoBBP.IsChecked)
                    {
                        this.GlobalScanner.UdiParameterCat.SelectedParsingStandardIndex =
                            4;

                        this.GlobalScanner.UdiParameterCat.UDISetting =
                            GlobalEnumerations.DataFormattingSettings.Regular_BB_Multicode;

                        this.RaiseChangeItemEvent(GlobalEnumerations.
                            ConfigurationGenericActions.EditBloodBagMulticodeData);

                        this.rdoBBP.IsChecked = true;
                    }
                    else if ((bool)this.rdoGS1.IsChecked)
                    {
                        this.GlobalScanner.UdiParameterCat.SelectedParsingStandardIndex =
                            3;

                        this.GlobalScanner.UdiParameterCat.UDISetting =
                            GlobalEnumerations.DataFormattingSettings.Regular_GS1_Multicode;

                        this.RaiseChangeItemEvent(GlobalEnumerations.
                            ConfigurationGenericActions.EditGS1MulticodeData);

                        this.rdoGS1.IsChecked = true;
                    }
                    else if ((bool)this.rdoGs1DigiLink.IsChecked)
                    {
                        this.GlobalScanner.UdiParameterCat.SelectedParsingStandardIndex =
                            5;

                        this.GlobalScanner.UdiParameterCat.UDISetting =
                            GlobalEnumerations.DataFormattingSettings.
                            Regular_DigitalLink_Multicode;

                        this.RaiseChangeItemEvent(GlobalEnumerations.
                            ConfigurationGenericActions.EditDLMulticodeData);

                        this.rdoGs1DigiLink.IsChecked = true;
                    }
                    else
                    {
                        this.GlobalScanner.UdiParameterCat.SelectedParsingStandardIndex =
                            0;

                        this.GlobalScanner.UdiParameterCat.UDISetting =
                            GlobalEnumerations.DataFormattingSettings.Regular_UDI_Multicode;

                        this.RaiseChangeItemEvent(GlobalEnumerations.
                            ConfigurationGenericActions.EditUDIMulticodeData);

                        this.rdoUDI.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the bubbling Unchecked event handled so ancestor handlers do not react when the
        /// sub-option switches.
        /// </summary>
        private void rbBasic_Unchecked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Same as rbBasic_Unchecked: stops this sub-option's Unchecked event from reaching
        /// ancestor handlers.
        /// </summary>
        private void rbAdvanced_Unchecked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Returns true, telling the caller to stop, only when a prefix/suffix rule exists and the
        /// AskForOverwritingRulesPrefSuf question gets any answer but Cancel. With no such rule it
        /// returns false without asking. Requires a non-null ADF category.
        /// </summary>
        private bool ShowSwitchingDialog()
        {
            if (this.GlobalScanner.ADFParameterCat.PrefixSuffixSetting !=
                GlobalEnumerations.PrefixSuffixSettings.Default)
            {
                if (this.ShowDialog(GlobalEnumerations.MessageDialogType.
                    AskForOverwritingRulesPrefSuf))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Shows a modal MessageDialog of the given type, owned by the main window, and returns
        /// true for every ActionType except Cancel, so Yes and any other non-Cancel answer count
        /// alike. Callers treat true as the branch that stops or reverts the current change.
        /// </summary>
        private bool ShowDialog(GlobalEnumerations.MessageDialogType dialogType)
        {
            MessageDialog dlgOverwriteRules = new MessageDialog();

            dlgOverwriteRules.SetMessageDialogType(dialogType, null);

            dlgOverwriteRules.Owner = ApplicationManager.GetManager().
                MainWindowObject as Window;

            dlgOverwriteRules.ShowDialog();

            return dlgOverwriteRules.ActionType != GlobalEnumerations.
                MessageActionType.Cancel;
        }
    }
}
