using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NGCompositeControls;
using ZalvoFen;
using NGHelp;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;

namespace NGConfigTabContent
{
    /// <summary>
    /// Imeplements the Configuration Tab's Wizard and Non-Wizard Bottom Buttons
    /// </summary>
    public partial class ConfigButtons : UserControl
    {
        #region D E L E G A T E

        /// <summary>
        /// Passes the visual under the mouse to listeners; it is null when the original source is
        /// not a Visual.
        /// </summary>
        public delegate void ControlMouseDownDelegate(Visual vis);
        public event ControlMouseDownDelegate ControlMouseDown;

        #endregion

        #region R O U T E D   E V E N T S

        /// <summary>
        /// Registers a routed event to raise when one of the
        /// bottom level submenu buttons gets pressed
        /// </summary>
        public static readonly RoutedEvent ConfigBottomMenuRoutedEvent =
            EventManager.RegisterRoutedEvent("ConfigBottomMenu", RoutingStrategy.Bubble,typeof(RoutedEventHandler), typeof(ConfigButtons));

        /// <summary>
        /// Dynamically sets the routed event
        /// </summary>
        public event RoutedEventHandler ConfigBottomMenuRouted
        {
            // The event is routed and bubbles, so any ancestor element can listen for bottom
            // button presses without a direct reference to this control.
            add { AddHandler(ConfigBottomMenuRoutedEvent, value); }
            remove { RemoveHandler(ConfigBottomMenuRoutedEvent, value); }
        }

        #endregion

        #region D E P E N D E N C Y   P R O P E R T I E S

        /// <summary>
        /// Controls the type of bottom menu which appears
        /// </summary>
        public static readonly DependencyProperty CurrentWizardModeProperty =
            DependencyProperty.Register("CurrentWizardMode", typeof(ConfigWizardMode),
            typeof(ConfigButtons), new FrameworkPropertyMetadata(ConfigWizardMode.NOT_IN_WIZARD_MODE,FrameworkPropertyMetadataOptions.None,
            CurrentWizardModePropertyChanged));

        #endregion

        #region V A R I A B L E S

        /// <summary>
        /// Stores the state of the start
        /// </summary>
        private bool _IsWizardStart;

        /// <summary>
        /// Stores the state of the end of wizard
        /// </summary>
        private bool _IsWizardEnd;

        #endregion

        #region P R O P E R T I E S

        /// <summary>
        /// Stores the state of the Wizard Start
        /// </summary>
        public bool IsWizardStart
        {
            // Changing this flag immediately refreshes the Back button, so the setter must not be
            // bypassed by writing the field directly.
            get { return _IsWizardStart; }
            set
            {
                _IsWizardStart = value;
                ToggleButtons();
            }
        }

        /// <summary>
        /// Stores the End of Wizard State
        /// </summary>
        public bool IsWizardEnd
        {
            // Changing this flag immediately refreshes the Next button, so the setter must not be
            // bypassed by writing the field directly.
            get { return _IsWizardEnd; }
            set
            {
                _IsWizardEnd = value;
                ToggleButtons();
            }
        }

        /// <summary>
        /// Controls the type of bottom menu which appears
        /// </summary>
        public ConfigWizardMode CurrentWizardMode
        {
            get { return (ConfigWizardMode)GetValue(CurrentWizardModeProperty); }
            set { SetValue(CurrentWizardModeProperty, value); }
        }

        #endregion

        #region C T O R

        /// <summary>
        /// Installs the components
        /// </summary>
        public ConfigButtons()
        {
            InitializeComponent();
        }

        #endregion

        #region P R O C E D U R E S

        /// <summary>
        /// Any mode other than NOT_IN_WIZARD_MODE shows the wizard bar, so the two bars are never
        /// visible together. Because this only runs on a change, a control left at the default mode
        /// keeps the XAML visibility, which already matches it.
        /// </summary>
        private static void CurrentWizardModePropertyChanged (DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            ConfigButtons uc = depObj as ConfigButtons;

            if (uc!=null)
            {
                if (uc.CurrentWizardMode == ConfigWizardMode.NOT_IN_WIZARD_MODE)
                {
                    uc.spButtonBarConfigNonWizard.Visibility = Visibility.Visible;
                    uc.spButtonBarConfigWizard.Visibility = Visibility.Collapsed;
                }
                else
                {
                    uc.spButtonBarConfigNonWizard.Visibility = Visibility.Collapsed;
                    uc.spButtonBarConfigWizard.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Toggles the various wizard buttons
        /// </summary>
        private void ToggleButtons()
        {
            // Set to opposite of item value
            btnBackWizard.IsEnabled = !_IsWizardStart;
            // Back is disabled on the first page and Next on the last. When both flags are true,
            // only Done and Cancel remain usable.
            btnNextWizard.IsEnabled = !_IsWizardEnd;
        }

        #endregion

        #region E V E N T   H A N D L E R S

        /// <summary>
        /// Raises an event stating taht the cancel button was pressed in wizard mode
        /// </summary>
        private void btnCancelWizard_Click(object sender, RoutedEventArgs e)
        {
            // The help screen is closed before the event is raised, so handlers that leave the tab
            // find help already closed. Back and Next do not close it because the wizard stays
            // open.
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.SCREEN_CLOSE);
            RaiseNGActionRoutedEvent (ConfigurationBottomMenu.CANCEL_BUTTON);
        }

        /// <summary>
        /// Raises an event stating taht the back button was pressed
        /// </summary>
        private void btnBackWizard_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(ConfigurationBottomMenu.BACK_BUTTON);
        }

        /// <summary>
        /// Raises an event stating that the next button was pressed
        /// </summary>
        private void btnNextWizard_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(ConfigurationBottomMenu.NEXT_BUTTON);
        }

        /// <summary>
        /// Raises an event that the done button was pressed
        /// </summary>
        private void btnDoneWizard_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.SCREEN_CLOSE);
            RaiseNGActionRoutedEvent(ConfigurationBottomMenu.DONE_BUTTON);
        }

        /// <summary>
        /// Raises an event that the cancel button was pressed
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.SCREEN_CLOSE);
            RaiseNGActionRoutedEvent(ConfigurationBottomMenu.NONWIZCANCEL_BUTTON);
        }

        /// <summary>
        /// Raises an event that the update button was pressed
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.SCREEN_CLOSE);
            RaiseNGActionRoutedEvent(ConfigurationBottomMenu.UPDATE_BUTTON);
        }

        #endregion

        #region M E T H O D S

        /// <summary>
        /// Raises a routed event to mark that one of the
        /// bottom level buttons has been pressed
        /// </summary>
        /// <param name="ButtonAction">The button that was pressed</param>
        private void RaiseNGActionRoutedEvent(ConfigurationBottomMenu ButtonAction)
        {
            // The routed event is set explicitly because these args are created without one, and
            // RaiseEvent needs it to route.
            NGConfigBottomMenuRoutedEventArgs args = new NGConfigBottomMenuRoutedEventArgs();
            args.ConfigButtonAction = ButtonAction;
            args.RoutedEvent = ConfigBottomMenuRoutedEvent;
            this.RaiseEvent(args);
        }

        #endregion

        /// <summary>
        /// Raises an event that the configuration tab has been clicked
        /// on (this is requried for the Help system to analyze a control)
        /// </summary>
        private void ucConfigButtons_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // This runs in the preview (tunnelling) phase, so the help system sees the click even
            // when a button marks the event as handled.
            Visual vis = e.OriginalSource as Visual;
            if (ControlMouseDown!=null)
            {
                ControlMouseDown(vis);
            }
        }
    }
}
