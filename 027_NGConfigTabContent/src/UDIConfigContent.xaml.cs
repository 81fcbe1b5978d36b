/*
 * Hosts the UDI parsing configuration page, made of a header, a rule organizer and a clone panel
 * that is shown instead of the editor when the scanner holds rules it cannot decode. A scanner
 * arrives through SetGlobalScanner or the GlobalScanner dependency property, and its change
 * callback rebuilds the header's parsing-standard list. Loaded initializes the organizer once and
 * subscribes to child events, and Unloaded removes those subscriptions. Menu bar routed events
 * open modal dialogs, and the other-settings dialog is wrapped in a backup and restore of the
 * scanner's values. Changes are announced to ancestors through ModifyDataRoutedEvent.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media.Animation;
using DorriLia;
using MeltaLor;
using NGCompositeControls;
using ZalvoFen;
using System.Collections.ObjectModel;
using System;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for UDIConfigContent.xaml
    /// </summary>    
    public partial class UDIConfigContent : UserControl
    {
        /// <summary>
        /// Shared by UDIConfigContent_Loaded and OnEnableUDIParsingEvent, whichever reaches
        /// Initialize first, so the organizer is not initialized twice.
        /// </summary>
        private bool isInitialized = false;

        public int CurrentIndex { get; set; }

        /// <summary>
        /// CLR wrapper over GlobalScannerProperty; any SetValue, including a binding, reaches
        /// GlobalScannerPropertyChanged.
        /// </summary>
        public Scanner GlobalScanner
        {
            get { return (Scanner)GetValue(GlobalScannerProperty); }
            set { SetValue(GlobalScannerProperty, value); }
        }

        // Using a DependencyProperty as the backing store for GlobalScanner.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty GlobalScannerProperty =
            DependencyProperty.Register("GlobalScanner", typeof(Scanner), typeof(UDIConfigContent),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(GlobalScannerPropertyChanged)));

        /// <summary>
        /// WPF calls this only when the effective value changes, so assigning the same scanner
        /// again does not rebuild the header. The refresh is skipped when the new scanner has no
        /// UdiParameterCat.
        /// </summary>
        private static void GlobalScannerPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            UDIConfigContent configContent = depObj as UDIConfigContent;
            if (configContent != null && configContent.GlobalScanner.UdiParameterCat != null)
            {
                configContent.UpdateParsingStanderds(configContent.GlobalScanner.UdiParameterCat.GlobalData.UDIStandards);
            }
        }

        /// <summary>
        /// Snapshot of the other-settings values, filled by BackUpOtherSettings just before the
        /// dialog opens and written back by ReStoreOtherSettings. The initial values here only
        /// matter if a restore ran before any backup.
        /// </summary>
        bool includeParanthesisInAI = false;
        bool includeNumberInAI = false;
        bool includeParanthesisInAIForGS1DL = true;
        bool includeNumberInAIForGS1DL = true;
        bool changeDateFieldDate = false;
        int replaceDecimalPointsValue = -1;
        int discardBarcodesNotMatchingWithUdiRuleValue = -1;
        int discardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue = -1;
        bool includeICCBBAIdentifier = false;
        bool includeBloodBagIdentifier = false;
        bool includeHIBCCIdentifier = false;
        bool changeDataTransmissionOption = false;
        bool changeDataTransmissionOptionGs1DigiLink = false;

        /// <summary>
        /// InitializeComponent must run first so the XAML children exist before
        /// GenerateEventHandlers attaches routed handlers to this control.
        /// </summary>
        public UDIConfigContent()
        {
            this.InitializeComponent();
            GenerateEventHandlers();
        }

        /// <summary>
        /// Any exception from raising the event is discarded, so a failing listener cannot abort
        /// the Loaded handler that calls this.
        /// </summary>
        private void NotifyChanges()
        {
            try
            {
                this.RaiseDynamicRoutedEvent();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Uses the event arguments' RoutedEvent rather than a field of this control, so any
        /// ancestor handling MasterDynamicEvents.ModifyDataRoutedEvent hears it.
        /// </summary>
        private void RaiseDynamicRoutedEvent()
        {
            NGDynamicRoutedEventArgs eventObj = new NGDynamicRoutedEventArgs();
            eventObj.RoutedEvent = MasterDynamicEvents.ModifyDataRoutedEvent;
            this.RaiseEvent(eventObj);
        }

        private void UDIConfigContent_Loaded(object sender, RoutedEventArgs e)
        {
            // Initialize runs at most once per control. If the settings are undecodable on a Load,
            // the flag stays clear so a later Load or enabling parsing can initialize the organizer.
            if (!isInitialized)
            {
                // Requires a scanner with UdiParameterCat to be supplied before the control loads,
                // since GlobalScanner is dereferenced without a check.
                if (GlobalScanner.UdiParameterCat.UDISetting != GlobalEnumerations.DataFormattingSettings.Undecodable)
                {
                    this.ucConfigRuleOrganizer.Initialize();
                    isInitialized = true;
                }
            }

            // These subscriptions are made on every Load and removed on every Unload, so a control
            // that is unloaded and loaded again holds one subscription, not several.
            this.ucConfigRuleOrganizer.RegisterForEvents();
            this.ucConfigHeaderContent.DigitalLinkModeChanged += new UDIConfigHeaderContent.DigitalLinkModeChangedDelegate(UcConfigHeaderContent_DigitalLinkModeChanged);

            // Raised on every Load, not just the first, so ancestors are told of possible data
            // changes each time the page appears.
            this.NotifyChanges();
        }

        private void UDIConfigContent_Unloaded(object sender, RoutedEventArgs e)
        {
            this.ucConfigRuleOrganizer.UnregisterForEvents();
            // Removing with a new delegate instance works because delegates compare equal when
            // they share the same target and method.
            this.ucConfigHeaderContent.DigitalLinkModeChanged -= new UDIConfigHeaderContent.DigitalLinkModeChangedDelegate(UcConfigHeaderContent_DigitalLinkModeChanged);
        }

        /// <summary>
        /// The mode value is not read. Default output fields are rebuilt only when the selected
        /// parsing standard index is 5, and mode changes under any other standard are ignored.
        /// </summary>
        void UcConfigHeaderContent_DigitalLinkModeChanged(int mode)
        {
            if (GlobalScanner != null)
            {
                if (GlobalScanner.UdiParameterCat.SelectedParsingStandardIndex == 5)
                {
                    this.ucConfigRuleOrganizer.UpdateDefaultOutputFields();
                }
            }
        }

        /// <summary>
        /// The parsing-standard collection passed in is not read here. The combo is emptied first
        /// so the header can refill it from the scanner. A local copy is needed because a property
        /// cannot be passed by ref, and any reassignment inside SetScanner changes only
        /// tempScanner.
        /// </summary>
        private void UpdateParsingStanderds(ObservableCollection<UDIStandard> ParsingStanderds)
        {
            this.ucConfigHeaderContent.cmbParsingStandard.Items.Clear();
            Scanner tempScanner = GlobalScanner;
            this.ucConfigHeaderContent.SetScanner(ref tempScanner);
        }

        /// <summary>
        /// The parameter shadows the property: this.GlobalScanner is the dependency property and
        /// the bare name is the argument. Nothing happens if UdiParameterCat is null. One of three
        /// layouts is chosen: undecodable rules show the clone panel with the UDI message.
        /// Undecodable digital-link rules with a non-empty data set show it with the GS1 Digital
        /// Link message. Otherwise the editor is shown. Undecodable digital-link rules with an
        /// empty data set leave visibility as it was.
        /// </summary>
        public void SetGlobalScanner(ref Scanner GlobalScanner)
        {
            if (GlobalScanner.UdiParameterCat != null)
            {
                // Assigned before DataContext and the organizer call, so the change callback has
                // already refilled the header when the rest of the setup runs.
                this.GlobalScanner = GlobalScanner;
                LayoutRoot.DataContext = GlobalScanner.UdiParameterCat;
                this.ucConfigRuleOrganizer.SetScanner(ref GlobalScanner);
                        
                if (this.GlobalScanner.UdiParameterCat.UndecodableRulesPresent)
                {
                    this.ucConfigHeaderContent.HideProgrammingUI();
                    this.ucConfigRuleOrganizer.Visibility = Visibility.Collapsed;
                    this.ucConfigClone.Visibility = Visibility.Visible;
                    this.ucConfigClone.spUDIMessage.Visibility = Visibility.Visible;
                    this.ucConfigClone.spGS1DigitalLinkMessage.Visibility = Visibility.Collapsed;
                }
                else if (GlobalScanner.UdiParameterCat.UndecodableDigitalLinkRulesPresent)
                {
                    if (GlobalScanner.UdiParameterCat.SelectedParsingStandard.DataSet.Count > 0)
                    {
                        this.ucConfigHeaderContent.HideProgrammingUI();
                        this.ucConfigRuleOrganizer.Visibility = Visibility.Collapsed;
                        this.ucConfigClone.Visibility = Visibility.Visible;
                        this.ucConfigClone.spGS1DigitalLinkMessage.Visibility = Visibility.Visible;
                        this.ucConfigClone.spUDIMessage.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    this.ucConfigHeaderContent.ShowProgrammingUI();
                    this.ucConfigRuleOrganizer.Visibility = Visibility.Visible;
                    this.ucConfigClone.Visibility = Visibility.Collapsed;
                }                
            }
        }

        /// <summary>
        /// Registered once in the constructor, unlike the Loaded subscriptions. These catch menu
        /// bar routed events as they travel through this control.
        /// </summary>
        private void GenerateEventHandlers()
        {
            this.AddHandler(UDIConfigMenuBar.BackEvent, new RoutedEventHandler(OnBackButtonEvent));
            this.AddHandler(UDIConfigMenuBar.MemViewEvent, new RoutedEventHandler(OnMemoryViewEvent));
            this.AddHandler(UDIConfigMenuBar.OtherSettingsEvent, new RoutedEventHandler(OnOtherSettingsEvent));
            this.AddHandler(UDIConfigMenuBar.EnableUDIParsingEvent, new RoutedEventHandler(OnEnableUDIParsingEvent));

        }

        /// <summary>
        /// Asks listeners of ConfigSummary.ChangeItemSelectedEvent to switch to the UDIConfig item.
        /// </summary>
        private void OnBackButtonEvent(object sender, RoutedEventArgs e)
        {
            this.RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.UDIConfig);
        }

        /// <summary>
        /// ShowDialog blocks until the user closes the dialog, which is owned by the main window so
        /// it stays on top of it.
        /// </summary>
        private void OnMemoryViewEvent(object sender, RoutedEventArgs e)
        {
            MessageDialog memviewDialog = new MessageDialog();
            memviewDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MemoryView, this.GlobalScanner.UdiParameterCat);
            memviewDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            memviewDialog.ShowDialog();
        }

        /// <summary>
        /// The backup is taken first so that values changed through the dialog can be put back.
        /// RefreshMemory runs whatever button was pressed, and its result is checked afterwards.
        /// For example, pressing OK while RefreshMemory returns a failure code still restores the
        /// backed-up values.
        /// </summary>
        private void OnOtherSettingsEvent(object sender, RoutedEventArgs e)
        {
            this.BackUpOtherSettings();
            MessageDialog messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.UDIOtherSettings, this.GlobalScanner);
            messageDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();

            GlobalEnumerations.UDIReturnCodes udirc = this.GlobalScanner.UdiParameterCat.RefreshMemory();
            if (messageDialog.ActionType != GlobalEnumerations.MessageActionType.OK || udirc != GlobalEnumerations.UDIReturnCodes.Success)
            {
                this.ReStoreOtherSettings();
            }
        }

        /// <summary>
        /// Only a Yes answer changes anything. It clears both undecodable flags, runs Initialize if
        /// the Load handler skipped it for undecodable settings, and switches to the editor layout.
        /// </summary>
        private void OnEnableUDIParsingEvent(object sender, RoutedEventArgs e)
        {
            MessageDialog messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.EnableUDIParsing, this.GlobalScanner);
            messageDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();

            if (messageDialog.ActionType == GlobalEnumerations.MessageActionType.Yes)
            {
                this.GlobalScanner.UdiParameterCat.UndecodableRulesPresent = false;
                this.GlobalScanner.UdiParameterCat.UndecodableDigitalLinkRulesPresent = false;
                if (!isInitialized)
                {
                    this.ucConfigRuleOrganizer.Initialize();
                    isInitialized = true;
                }
                this.ucConfigHeaderContent.ShowProgrammingUI();
                this.ucConfigRuleOrganizer.Visibility = Visibility.Visible;
                this.ucConfigClone.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Source is set to this control so handlers can tell which page raised the request.
        /// </summary>
        private void RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions areaChoice)
        {
            MeltaLor.NGConfigChangeItemRoutedEventArgs itemChangeEvent = new MeltaLor.NGConfigChangeItemRoutedEventArgs();
            itemChangeEvent.ChangeItem = areaChoice;
            itemChangeEvent.RoutedEvent = ConfigSummary.ChangeItemSelectedEvent;
            itemChangeEvent.Source = this;
            this.RaiseEvent(itemChangeEvent);
        }

        /// <summary>
        /// Copies 13 values, and ReStoreOtherSettings writes the same 13 back, so a setting added
        /// to one list needs adding to the other.
        /// </summary>
        private void BackUpOtherSettings()
        {
            this.includeParanthesisInAI = this.GlobalScanner.UdiParameterCat.IncludeParanthesisInAI;
            this.includeNumberInAI = this.GlobalScanner.UdiParameterCat.IncludeNumberInAI;
            this.includeParanthesisInAIForGS1DL = this.GlobalScanner.UdiParameterCat.IncludeParanthesisInAIForGS1DL;
            this.includeNumberInAIForGS1DL = this.GlobalScanner.UdiParameterCat.IncludeNumberInAIForGS1DL;
            this.changeDateFieldDate = this.GlobalScanner.UdiParameterCat.ChangeDateFieldDate;
            this.replaceDecimalPointsValue = this.GlobalScanner.UdiParameterCat.ReplaceDecimalPointsValue;
            this.discardBarcodesNotMatchingWithUdiRuleValue = this.GlobalScanner.UdiParameterCat.DiscardBarcodesNotMatchingWithUdiRuleValue;
            this.discardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue = this.GlobalScanner.UdiParameterCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue;
            this.includeICCBBAIdentifier = this.GlobalScanner.UdiParameterCat.ICCBBAIncludeIdentifier;
            this.includeBloodBagIdentifier = this.GlobalScanner.UdiParameterCat.BloodBagIncludeIdentifier;
            this.includeHIBCCIdentifier = this.GlobalScanner.UdiParameterCat.HIBCCIncludeIdentifier;
            this.changeDataTransmissionOption = this.GlobalScanner.UdiParameterCat.ChangeDataTransmissionOption;
            this.changeDataTransmissionOptionGs1DigiLink = this.GlobalScanner.UdiParameterCat.ChangeDataTransmissionOptionGs1DigitalLink;
        }

        private void ReStoreOtherSettings()
        {
            this.GlobalScanner.UdiParameterCat.IncludeParanthesisInAI = this.includeParanthesisInAI;
            this.GlobalScanner.UdiParameterCat.IncludeNumberInAI = this.includeNumberInAI;
            this.GlobalScanner.UdiParameterCat.IncludeParanthesisInAIForGS1DL = this.includeParanthesisInAIForGS1DL;
            this.GlobalScanner.UdiParameterCat.IncludeNumberInAIForGS1DL = this.includeNumberInAIForGS1DL;
            this.GlobalScanner.UdiParameterCat.ChangeDateFieldDate = this.changeDateFieldDate;
            this.GlobalScanner.UdiParameterCat.ReplaceDecimalPointsValue = this.replaceDecimalPointsValue;
            this.GlobalScanner.UdiParameterCat.DiscardBarcodesNotMatchingWithUdiRuleValue = this.discardBarcodesNotMatchingWithUdiRuleValue;
            this.GlobalScanner.UdiParameterCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue = this.discardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue;
            this.GlobalScanner.UdiParameterCat.ChangeDataTransmissionOptionGs1DigitalLink = this.changeDataTransmissionOptionGs1DigiLink;
            this.GlobalScanner.UdiParameterCat.ICCBBAIncludeIdentifier = this.includeICCBBAIdentifier;
            this.GlobalScanner.UdiParameterCat.BloodBagIncludeIdentifier = this.includeBloodBagIdentifier;
            this.GlobalScanner.UdiParameterCat.HIBCCIncludeIdentifier = this.includeHIBCCIdentifier;
            this.GlobalScanner.UdiParameterCat.ChangeDataTransmissionOption = this.changeDataTransmissionOption;

            // The option lists keep their own IsSelected flags, so they are re-synced to the
            // restored integers. Every option whose Value matches is selected, and all are cleared
            // if none match.
            foreach (UDIOtherSettingsOption option in this.GlobalScanner.UdiParameterCat.DecimalPointContentOptions)
            {
                option.IsSelected = (option.Value == this.replaceDecimalPointsValue);
            }
            foreach (UDIOtherSettingsOption option in this.GlobalScanner.UdiParameterCat.DiscardBarcodesOptions)
            {
                option.IsSelected = (option.Value == this.discardBarcodesNotMatchingWithUdiRuleValue);
            }
        }        

        /// <summary>
        /// Returns at once when undecodable rules are present, because the clone panel is shown in
        /// that case.
        /// </summary>
        internal void ShowHelpMessage()
        {
            if (GlobalScanner.UdiParameterCat.UndecodableRulesPresent)
            {
                return;
            }
            
            var helpMessageType = GlobalEnumerations.MessageDialogType.None;

            // An empty ParsingStandards counts as nothing enabled: Any returns false, so the
            // enable-parsing help is shown.
            if (GlobalScanner.UdiParameterCat.ParsingStandards.Values
                .Where(x => x.IsEnabled).Any() == false)
            {
                helpMessageType = GlobalEnumerations.MessageDialogType.GDHelpEnableParsing;
            }

            // None means no help is needed, so no dialog opens.
            if (helpMessageType != GlobalEnumerations.MessageDialogType.None)
            {
                MessageDialog messageDialog = new MessageDialog();
                messageDialog.SetMessageDialogType(helpMessageType, GlobalScanner.UdiParameterCat);
                messageDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                messageDialog.ShowDialog();
            }
        }
}
}
