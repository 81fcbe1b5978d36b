/*
 * Edits application preferences in place and lets the user save, undo or reset them.
 * LoadPreferencesContent fills ucNGMasterDetail from the first preferences entry. Edits from those
 * controls come back as PrimaryRoutedEvent and are written straight into the shared
 * PreferencesDictionary. The first event seen for each parameter is kept so its PreviousValue can
 * be restored. The Apply button's enabled state is the only dirty flag. SaveChanges clears it, and
 * Cancel, Reset and IsModified all read or set it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using DorriLia;
using NGCompositeControls;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for Preferences.xaml
    /// </summary>
    public partial class Preferences : UserControl
    {
        #region Class Level Attributes

        #region Private

        /// <summary>
        /// Assigned only in LoadPreferencesContent, so that method must run before the Reset button
        /// is used.
        /// </summary>
        private NGDOMParser _PreferencesDOM;
        /// <summary>
        /// Keyed by ParamID and holding only the first event per parameter since the last save, so
        /// each entry's PreviousValue is the value before this round of edits.
        /// </summary>
        Dictionary<string, NGDynamicRoutedEventArgs> _PreferencesBackup = new Dictionary<string, NGDynamicRoutedEventArgs>();
        
		#endregion

		#region Protected
		#endregion

		#region Public
		#endregion

		#endregion

        #region Delegates

        public delegate void LoadDialogTitleValueDelegate(string TitleValue);

        #endregion

        #region Events

        /// <summary>
        /// Invoked on Loaded without a null check, which the no-op handler added in the constructor
        /// allows.
        /// </summary>
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        #endregion

        public Preferences()
        {
            InitializeComponent();
            // A no-op subscriber, so the event always has a subscriber when Preferences_Loaded
            // invokes it.
            LoadDialogTitleValue += new LoadDialogTitleValueDelegate(delegate(string TitleValue) { return; });
            this.GenerateEventHandlers();
        }

        #region Event Generator

        private void GenerateEventHandlers()
        {
            // Catches PrimaryRoutedEvent bubbling up from the controls that the parser places
            // inside this UserControl.
            this.AddHandler(NGCompositeControls.MasterDynamicEvents.PrimaryRoutedEvent, new RoutedEventHandler(MasterDynamicEventsPrimaryRoutedEvent));
            this.Loaded += new RoutedEventHandler(Preferences_Loaded);
        }

        #endregion

        #region UI Event Handlers

        void Preferences_Loaded(object sender, RoutedEventArgs e)
        {
            LoadDialogTitleValue(this.tbkMessageTitle.Text);
        }

        void MasterDynamicEventsPrimaryRoutedEvent(object sender, RoutedEventArgs args)
        {
            ApplicationManager mgr = ApplicationManager.GetManager();
            // Events whose args are not NGDynamicRoutedEventArgs are ignored and leave the dirty
            // state unchanged.
            NGDynamicRoutedEventArgs DynamicArgs = args as NGDynamicRoutedEventArgs;
            if (DynamicArgs != null)
            {

                // Later edits never replace the stored entry. If X goes from 5 to 7 and then to 9,
                // the 5→7 event is kept, so undo restores 5.
                if (!_PreferencesBackup.ContainsKey(DynamicArgs.ParamID)){
                    _PreferencesBackup.Add(DynamicArgs.ParamID, args as NGDynamicRoutedEventArgs);
                }
                // Parameters missing from the dictionary are still backed up and still mark the
                // screen dirty, but no value is applied.
                if (mgr.Resources.PreferencesDictionary.ContainsKey(DynamicArgs.ParamID))
                {
                    mgr.Resources.PreferencesDictionary[DynamicArgs.ParamID].SetCurrentValue(DynamicArgs.NewValue);
                }

                // Marks pending changes; IsModified and the Cancel prompt both read this flag.
                btnApply.IsEnabled = true;
            }          

        }

        #endregion

        #region Methods

        public bool SaveChanges()
        {
            ApplicationManager mgr = ApplicationManager.GetManager();
            mgr.Resources.PreferencesSave();
            // Cleared after saving so a later undo cannot roll back past the saved values.
            _PreferencesBackup.Clear();
            btnApply.IsEnabled = false;
            // Always true, so the Yes branch of Cancel always closes after saving.
            return true;
        }

        public void UndoChanges()
        {
            ApplicationManager mgr = ApplicationManager.GetManager();

            // Restores each backed-up parameter to its pre-edit value. The backup and the Apply
            // state are left as they are.
            foreach (NGDynamicRoutedEventArgs args in _PreferencesBackup.Values)
            {
                if (mgr.Resources.PreferencesDictionary.ContainsKey(args.ParamID))
                {
                    mgr.Resources.PreferencesDictionary[args.ParamID].SetCurrentValue(args.PreviousValue);
                }
            }
        }

        /// <summary>
        /// Set the priority of the MasterDetail control properties so the control wont be resized.
        /// </summary>
        private void PositionMasterDetailControl()
        {
            // Fixed layout values applied after the content is built.
            ucNGMasterDetail.SetTopLeftMargin(10, 10);
            ucNGMasterDetail.SetLeftColumnWidth(180);
            ucNGMasterDetail.SetBottomPageFillerHeight(300);
            ucNGMasterDetail.SetVerticalLineVisibility(Visibility.Hidden);
        }

        public void LoadPreferencesContent()
        {
            _PreferencesDOM = new NGDOMParser();
            // Only the first Preferences entry is used, and only when its Item is a
            // ParameterGroup. Otherwise the parser is left empty but the layout is still applied.
            if (ApplicationManager.GetManager().Resources.Preferences != null
                && ApplicationManager.GetManager().Resources.Preferences.Count > 0)
            {
                ParameterGroup group = ApplicationManager.GetManager().Resources.Preferences[0].Item as ParameterGroup;
                if (group != null)
                {
                    // Builds the editing controls for the group's items into ucNGMasterDetail.
                    _PreferencesDOM.DOMParser(group.Items, ref ucNGMasterDetail);
                }
            }

            PositionMasterDetailControl();
        }

        public string GetDialogTitle()
        {
            return tbkMessageTitle.Text;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes immediately when nothing is pending. Otherwise Yes saves and closes, No rolls
            // back and closes, and any other answer leaves the screen open with changes intact.
            if (btnApply.IsEnabled)
            {
                MessageDialog msgBox = new MessageDialog();
                msgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ExtraContentUnsaved, null);
                msgBox.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                msgBox.ShowDialog();

                if (msgBox.ActionType == GlobalEnumerations.MessageActionType.Yes)
                {
                    // The dialog closes only when SaveChanges reports success.
                    if (SaveChanges())
                        RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.Preferences, GlobalEnumerations.ConfigDialogAction.Close, null));
                }
                else if (msgBox.ActionType == GlobalEnumerations.MessageActionType.No)
                {
                    UndoChanges();
                    RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.Preferences, GlobalEnumerations.ConfigDialogAction.Close, null));
                }
            }

            else
            {
                RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.Preferences, GlobalEnumerations.ConfigDialogAction.Close, null));
            }
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog msgBox = new MessageDialog();
            msgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.PreferencesReset, null);
            msgBox.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msgBox.ShowDialog();

            if (msgBox.ActionType == GlobalEnumerations.MessageActionType.Ok)
            {
                // Defaults are treated as unsaved changes, so the user must still Apply or answer
                // the Cancel prompt.
                _PreferencesDOM.ResetToDefaults();
                btnApply.IsEnabled = true;
            }
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            SaveChanges();
        }

        #region Raise Events

        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            // Wraps the source in the application's routed event and raises it from this control
            // so that a host up the tree can act on the Close request.
            ZalvoFenRoutedEventArgs ZalvoFenRoutedEvent = new ZalvoFenRoutedEventArgs();
            ZalvoFenRoutedEvent.NGDialogReturnObject = EventSource;
            ZalvoFenRoutedEvent.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;
            this.RaiseEvent(ZalvoFenRoutedEvent);
        }

        #endregion


        #endregion



        /// <summary>
        /// True while Apply is enabled, that is, after any edit or reset and before the next save.
        /// </summary>
        public bool IsModified
        {
            get { return btnApply.IsEnabled; }
        }
    }
}
