/*
 * Edits a scanner's prefix/suffix arrangement and the key codes used as prefix, suffix 1 and
 * suffix 2. The host passes the scanner in through SetGlobalScanner. That call hides the suffix 2
 * controls when the scanner's parameter catalog does not support them, sets the navigation menu
 * mode, checks the option matching the stored setting and fills the three code boxes. After that,
 * option clicks write the chosen setting straight into the catalog. The three buttons open a modal
 * key code list, and the chosen code is written to the catalog and shown in its box. Changes raise
 * ModifyDataRoutedEvent so the host can react.
 */
#region Using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;
using ZalvoFen;
using NGCompositeControls;

#endregion Using

namespace NGConfigTabContent
{
    public partial class ConfigModifyDataPrefixSuffixContent : UserControl
    {
        /// <summary>
        /// Set by the first Loaded event so the title-width margin is applied only once; WPF can
        /// raise Loaded again each time the control is put back into a loaded tree.
        /// </summary>
        private bool _IsInitialized;

        #region Dependency Properties

        /// <summary>
        /// Scanner being edited. The handlers below read its ADFParameterCat, so SetGlobalScanner
        /// has to have run before the user can click anything on this page.
        /// </summary>
        public Scanner GlobalScanner
        {
            get { return (Scanner)GetValue(GlobalScannerProperty); }
            set { SetValue(GlobalScannerProperty, value); }
        }

        public static readonly DependencyProperty GlobalScannerProperty =
            DependencyProperty.Register("GlobalScanner", typeof(Scanner), typeof(ConfigModifyDataPrefixSuffixContent), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, GlobalScannerPropertyChanged));

        /// <summary>
        /// No action is taken when the property changes; the page's controls are refreshed only
        /// through SetGlobalScanner.
        /// </summary>
        private static void GlobalScannerPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e) { }
        #endregion Dependency Properties

        #region Constructor

        public ConfigModifyDataPrefixSuffixContent()
        {
            // InitializeComponent creates the named controls, so it has to come before
            // UpdateGroupName, which sets their group names.
            InitializeComponent();
            GenerateEventHandlers();            
            UpdateGroupName();
        }

        #endregion Constructor

        #region Methods

        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(ConfigModifyDataPrefixSuffixContent_Loaded);
        }

        /// <summary>
        /// ActualWidth is only known after layout, which is why the title width is read here and
        /// not in the constructor. The navigation menu's left margin is set to that width, e.g. a
        /// title 180 units wide gives Thickness(180, 0, 0, 0).
        /// </summary>
        private void ConfigModifyDataPrefixSuffixContent_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_IsInitialized)
            {
                _IsInitialized = true;
                double dblTotalWCntrTitle = 0;

                dblTotalWCntrTitle = tbkModifyDatatTitle.ActualWidth;

                ucNavigationMenu.Margin = new Thickness(dblTotalWCntrTitle, 0, 0, 0);
            }
        }

        /// <summary>
        /// WPF radio buttons that share a GroupName within one visual root uncheck each other.
        /// Appending this instance's hash code, say 4321, gives all eight options the name
        /// PREFIXSUFFIX4321. They then form one group, while another instance of this control
        /// normally gets a different name and keeps its own choice.
        /// </summary>
        private void UpdateGroupName()
        {
            string letter = this.GetHashCode().ToString();
            optNone.GroupName = "PREFIXSUFFIX" + letter;
            optPrefixOnly.GroupName = "PREFIXSUFFIX" + letter;
            optPrefixSuffix1.GroupName = "PREFIXSUFFIX" + letter;
            optPrefixSuffix1AndSuffix2.GroupName = "PREFIXSUFFIX" + letter;
            optPrefixSuffix2.GroupName = "PREFIXSUFFIX" + letter;
            optSuffix1.GroupName = "PREFIXSUFFIX" + letter;
            optSuffix1AndSuffix2.GroupName = "PREFIXSUFFIX" + letter;
            optSuffix2.GroupName = "PREFIXSUFFIX" + letter;
        }

        /// <summary>
        /// Order matters: unsupported suffix 2 options are collapsed first, then the menu mode is
        /// chosen, and only then is the stored setting shown. The ref parameter is only read; the
        /// caller's variable is not reassigned.
        /// </summary>
        public void SetGlobalScanner(ref Scanner GlobalScanner)
        {
            this.GlobalScanner = GlobalScanner;

            SetPrefixSuffixOptions();

            // The NGPrefixSuffix menu mode is set only when the scanner's raw parameter dictionary
            // has no entry under this key; otherwise the menu keeps the mode it already has.
            if (this.GlobalScanner != null && !this.GlobalScanner.RawParameterDictionary.ContainsKey("392"))
                ucNavigationMenu.Mode = GlobalEnumerations.ModifyDataMode.NGPrefixSuffix;
            ShowCurrentSelection();
        }

        private void SetPrefixSuffixOptions()
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                #region LABPSSP-7

                /* if the scanner does not support Suffix 2 setting
                 * hide the relevant options */

                if (!GlobalScanner.ADFParameterCat.SupportSuffix2)
                {
                    optPrefixSuffix2.Visibility = Visibility.Collapsed;
                    optPrefixSuffix1AndSuffix2.Visibility = Visibility.Collapsed;
                    optSuffix2.Visibility = Visibility.Collapsed;
                    optSuffix1AndSuffix2.Visibility = Visibility.Collapsed;
                    // With four options collapsed, the remaining None, Prefix Only, Prefix+Suffix
                    // 1 and Suffix 1 options are stacked vertically, and the right panel gets a
                    // 6-unit bottom margin.
                    spOptions.Orientation = Orientation.Vertical;
                    spRightPanel.Margin = new Thickness(0, 0, 0, 6);
                    tbkSuffix2.Visibility = Visibility.Collapsed;
                    txtSuffix2.Visibility = Visibility.Collapsed;
                    btnSuffix2.Visibility = Visibility.Collapsed;
                }

                #endregion
            }
        }

        /// <summary>
        /// Any setting not listed below, including one for "none", falls to the default branch.
        /// That branch checks Prefix Only and also writes Prefix Only back to the scanner: the page
        /// is opened when prefix/suffix is chosen, and None is no setting it stores (optNone has no
        /// handler), so Prefix Only is the arrangement a scanner gets on entering it.
        /// </summary>
        private void ShowCurrentSelection()
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                // Each stored setting checks exactly one radio button; since all options share one
                // group name, checking it unchecks whichever was checked before.
                switch (GlobalScanner.ADFParameterCat.PrefixSuffixSetting)
                {
                    case GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingPrefixOnly:
                        optPrefixOnly.IsChecked = true;
                        break;
                    case GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingPrefixSuffix1:
                        optPrefixSuffix1.IsChecked = true;
                        break;
                    case GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingPrefixSuffix1Suffix2:
                        optPrefixSuffix1AndSuffix2.IsChecked = true;
                        break;
                    case GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingPrefixSuffix2:
                        optPrefixSuffix2.IsChecked = true;
                        break;
                    case GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingSuffix1:
                        optSuffix1.IsChecked = true;
                        break;
                    case GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingSuffix1Suffix2:
                        optSuffix1AndSuffix2.IsChecked = true;
                        break;
                    case GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingSuffix2:
                        optSuffix2.IsChecked = true;
                        break;
                    default:
                        optPrefixOnly.IsChecked = true;
                        GlobalScanner.ADFParameterCat.PrefixSuffixSetting = GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingPrefixOnly;
                        break;
                }
                DisplyPrefixSuffixKeyCodes();
            }  
        }

        /// <summary>
        /// Each box shows the code as "Name &lt;KeyCodeASCII&gt;", e.g. a code named Tab with value
        /// 9 reads "Tab &lt;9&gt;", with the description as tooltip. A null code leaves its box and
        /// tooltip holding whatever they held before.
        /// </summary>
        private void DisplyPrefixSuffixKeyCodes()
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                if (GlobalScanner.ADFParameterCat.Prefix != null)
                {
                    txtPrefix.Text = GlobalScanner.ADFParameterCat.Prefix.Name + " <" + GlobalScanner.ADFParameterCat.Prefix.KeyCodeASCII + ">";
                    txtPrefix.ToolTip = GlobalScanner.ADFParameterCat.Prefix.Description;
                }
                if (GlobalScanner.ADFParameterCat.Suffix1 != null)
                {
                    txtSuffix1.Text = GlobalScanner.ADFParameterCat.Suffix1.Name + " <" + GlobalScanner.ADFParameterCat.Suffix1.KeyCodeASCII + ">";
                    txtSuffix1.ToolTip = GlobalScanner.ADFParameterCat.Suffix1.Description;
                }
                if (GlobalScanner.ADFParameterCat.Suffix2 != null)
                {
                    txtSuffix2.Text = GlobalScanner.ADFParameterCat.Suffix2.Name + " <" + GlobalScanner.ADFParameterCat.Suffix2.KeyCodeASCII + ">";
                    txtSuffix2.ToolTip = GlobalScanner.ADFParameterCat.Suffix2.Description;
                }
            }            
        }

        /// <summary>
        /// Only a chosen code changes anything: when the dialog returns no code, both the box and
        /// the catalog's Prefix stay unchanged. The box uses the same "Name &lt;KeyCodeASCII&gt;"
        /// form as DisplyPrefixSuffixKeyCodes.
        /// </summary>
        private void btnPrefix_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                ADFKeyCode result = GetPrefixSuffixCode(GlobalEnumerations.CodeListType.Prefix);

                if (result != null)
                {
                    txtPrefix.Text = result.Name + " <" + result.KeyCodeASCII + ">";
                    txtPrefix.ToolTip = result.Description;
                    GlobalScanner.ADFParameterCat.Prefix = result;
                }
            }
        }

        /// <summary>
        /// Same flow as btnPrefix_Click, but reads and writes Suffix1 and txtSuffix1.
        /// </summary>
        private void btnSuffix1_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                ADFKeyCode result = GetPrefixSuffixCode(GlobalEnumerations.CodeListType.Suffix1);

                if (result != null)
                {
                    txtSuffix1.Text = result.Name + " <" + result.KeyCodeASCII + ">";
                    txtSuffix1.ToolTip = result.Description;
                    GlobalScanner.ADFParameterCat.Suffix1 = result;
                }
            }
        }

        /// <summary>
        /// Same flow for Suffix2 and txtSuffix2; this button is collapsed when the scanner lacks
        /// suffix 2 support.
        /// </summary>
        private void btnSuffix2_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                ADFKeyCode result = GetPrefixSuffixCode(GlobalEnumerations.CodeListType.Suffix2);

                if (result != null)
                {
                    txtSuffix2.Text = result.Name + " <" + result.KeyCodeASCII + ">";
                    txtSuffix2.ToolTip = result.Description;
                    GlobalScanner.ADFParameterCat.Suffix2 = result;
                }
            }
        }

        /// <summary>
        /// Opens a modal list of key codes, preselected with the current code, and returns the
        /// chosen one or null. A null current Prefix, Suffix1 or Suffix2 gives an empty
        /// preselection.
        /// </summary>
        private ADFKeyCode GetPrefixSuffixCode(GlobalEnumerations.CodeListType ListType)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                ConfigPopupDialog dialog = new ConfigPopupDialog();
                string strPrefixSuffixKeyCode = string.Empty;
                // The modify event is raised before the dialog opens, so listeners are notified
                // even if no code is chosen afterwards.
                RaiseDynamicRoutedEvent();

                // The preselection is the current code's KeyCodeASCII as text; any list type other
                // than the three named falls back to the prefix's code.
                switch (ListType)
                {
                    case GlobalEnumerations.CodeListType.Prefix:
                        strPrefixSuffixKeyCode = GlobalScanner.ADFParameterCat.Prefix != null ? GlobalScanner.ADFParameterCat.Prefix.KeyCodeASCII.ToString() : string.Empty;
                        break;
                    case GlobalEnumerations.CodeListType.Suffix1:
                        strPrefixSuffixKeyCode = GlobalScanner.ADFParameterCat.Suffix1 != null ? GlobalScanner.ADFParameterCat.Suffix1.KeyCodeASCII.ToString() : string.Empty;
                        break;
                    case GlobalEnumerations.CodeListType.Suffix2:
                        strPrefixSuffixKeyCode = GlobalScanner.ADFParameterCat.Suffix2 != null ? GlobalScanner.ADFParameterCat.Suffix2.KeyCodeASCII.ToString() : string.Empty;
                        break;
                    default:
                        strPrefixSuffixKeyCode = GlobalScanner.ADFParameterCat.Prefix != null ? GlobalScanner.ADFParameterCat.Prefix.KeyCodeASCII.ToString() : string.Empty;
                        break;
                }
                
                dialog.LoadPrefixSuffixDialog(GlobalEnumerations.LoadDialogType.ADFPrefixSuffixKeyCode, GlobalScanner.ADFParameterCat.GlobalData, ListType, strPrefixSuffixKeyCode);
                
                ((Window)dialog).Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                ((Window)dialog).ShowDialog();

                // ShowDialog blocks until the dialog closes, so ReturnDataObject is read once the
                // user has finished; an object that is not an ADFKeyCode also yields null through
                // the as cast.
                if (dialog.ReturnDataObject != null)
                {
                    return dialog.ReturnDataObject as ADFKeyCode;
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Each option handler stores its setting in the catalog at once and then raises the modify
        /// event.
        /// </summary>
        private void optPrefixOnly_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                GlobalScanner.ADFParameterCat.PrefixSuffixSetting = GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingPrefixOnly;
                RaiseDynamicRoutedEvent();
            }
        }

        private void optPrefixSuffix1_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                GlobalScanner.ADFParameterCat.PrefixSuffixSetting = GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingPrefixSuffix1;
                RaiseDynamicRoutedEvent();
            }
        }

        private void optPrefixSuffix2_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                GlobalScanner.ADFParameterCat.PrefixSuffixSetting = GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingPrefixSuffix2;
                RaiseDynamicRoutedEvent();
            }
        }

        /// <summary>
        /// Like the handlers above, this one and the three after it check ADFParameterCat
        /// for null before writing to it.
        /// </summary>
        private void optPrefixSuffix1AndSuffix2_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                GlobalScanner.ADFParameterCat.PrefixSuffixSetting = GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingPrefixSuffix1Suffix2;
                RaiseDynamicRoutedEvent();
            }
        }

        private void optSuffix1_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                GlobalScanner.ADFParameterCat.PrefixSuffixSetting = GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingSuffix1;
                RaiseDynamicRoutedEvent();
            }
        }

        private void optSuffix2_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                GlobalScanner.ADFParameterCat.PrefixSuffixSetting = GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingSuffix2;
                RaiseDynamicRoutedEvent();
            }
        }

        private void optSuffix1AndSuffix2_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                GlobalScanner.ADFParameterCat.PrefixSuffixSetting = GlobalEnumerations.PrefixSuffixSettings.PrefixSuffixSettingSuffix1Suffix2;
                RaiseDynamicRoutedEvent();
            }
        }

        /// <summary>
        /// Only RoutedEvent is set on the arguments, so listeners have to read the scanner's
        /// catalog to learn the new values.
        /// </summary>
        private void RaiseDynamicRoutedEvent()
        {
            NGDynamicRoutedEventArgs args = new NGDynamicRoutedEventArgs();
            args.RoutedEvent = MasterDynamicEvents.ModifyDataRoutedEvent;

            this.RaiseEvent(args);
        }

        #endregion Methods
    }
}
