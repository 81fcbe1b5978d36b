/*
 * Asks the user whether staging statistics files come from a flash drive or from local storage.
 * Clicking an option sets FlashDriveSelected and enables Next while it stays checked; Next reports
 * the matching StagingStorageType through SelectedDrive and then raises CloseDialog, and a
 * double-click on an option does the same at once. Cancel raises only CloseDialog, and the dialog
 * title is pushed to the host when the control loads.
 */
namespace ZalvoFen
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using MeltaLor;
    using NGCompositeControls;
    using NGScannerCommunication;
    using DorriLia;
    using ZalvoFen.Properties;




    /// <summary>
    /// Class for the Statistics Open File Dialog.
    /// It implements the dialog that prompts the user to select the file 
    /// to be opened 
    /// </summary>
    public partial class StatisticsOpenFile : UserControl
    {
        private string DialogTitle = ZalvoFenRes.ImportStagingStatisticsFiles;


        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);


        public event SelectedDriveDelegate SelectedDrive;
        public delegate void SelectedDriveDelegate(GlobalEnumerations.StagingStorageType DriveType); 

        public event CloseDialogDelegate CloseDialog;
        public delegate void CloseDialogDelegate();

        /// <summary>
        /// Set by the last option clicked; Next uses it to choose between Flash and Local.
        /// </summary>
        private Boolean FlashDriveSelected = false;



        /// <summary>
        /// constructor
        /// </summary>
        public StatisticsOpenFile()
        {

            InitializeComponent();
            GenerateEventHandlers();
            // A no-op handler lets the Loaded handler invoke LoadDialogTitleValue even when the
            // host has not subscribed.
            this.LoadDialogTitleValue += new LoadDialogTitleValueDelegate((string TitleValue) => { return; });
        }


        #region event handlers

        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(FindScannerSelectConnection_Loaded);            
        }
        #endregion
        #region event methods

        void FindScannerSelectConnection_Loaded(object sender, RoutedEventArgs e)
        {            
            this.LoadDialogTitleValue(this.DialogTitle);            
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.CloseDialog();            
        }
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Uses the last clicked option rather than the current check state, since LostFocus
            // can clear the checks.
            if (FlashDriveSelected == true)
            {
                
                SelectedDrive(GlobalEnumerations.StagingStorageType.Flash);
            }
            else
            {
                SelectedDrive(GlobalEnumerations.StagingStorageType.Local);
            }
            this.CloseDialog();
            
        }


        /// <summary>
        /// Raises a message routed event indicating the option selected by the user
        /// </summary>
        /// <param name="action"></param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {

            // Wraps the action in routed event args and raises NGMessageRoutedEvent from this
            // control for handlers of that event.
            NGMessageRoutedEventArgs NGMessageEvent = new NGMessageRoutedEventArgs();
            NGMessageEvent.Action = action;
            NGMessageEvent.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(NGMessageEvent);
        }
        #endregion
        #region themable

        private void brHeader1_Click(object sender, RoutedEventArgs e)
        {
            this.FlashDriveSelected = true;
            btnNext.IsEnabled = true;
            // A second click can uncheck the option; Next is then disabled while
            // FlashDriveSelected stays true.
            if (brHeader1.IsChecked == false)
            {
                btnNext.IsEnabled = false;
            }
            

        }

        private void brHeader2_Click(object sender, RoutedEventArgs e)
        {
            this.FlashDriveSelected = false;
            btnNext.IsEnabled = true;
            if (brHeader2.IsChecked == false)
            {
                btnNext.IsEnabled = false;
            }
            
        }

        private void brHeader1_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving an option clears its check but leaves Next and FlashDriveSelected as they
            // were.
            brHeader1.IsChecked = false;
        }

        private void brHeader2_LostFocus(object sender, RoutedEventArgs e)
        {
            brHeader2.IsChecked = false;
        }

        /// <summary>
        /// Double-click reports Local and closes at once, without going through Next.
        /// </summary>
        private void brHeader2_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectedDrive(GlobalEnumerations.StagingStorageType.Local);
            CloseDialog();
        }

        private void brHeader1_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectedDrive(GlobalEnumerations.StagingStorageType.Flash);
            CloseDialog();
        }

        #endregion





    }
}
