using System;
using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    public partial class UDIPauseFormat : UserControl
    {
        #region Constructor
        /// <summary>
        /// Default Constructor for the dilog
        /// </summary>
        public UDIPauseFormat()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Contructor for the Dialog,Initialise the Class's Properties
        /// </summary>
        /// <param name="selectedField"></param>
        /// <param name="scannerObject"></param>
        public UDIPauseFormat(UDIParsingField selectedField, Scanner scannerObject)
        {
            InitializeComponent();
            this.ScannerInstance = scannerObject;
            SelectedField = selectedField;
            // The spinner binds to the separator itself, so edits change the field's value live,
            // before Save is pressed.
            this.DataContext = this.SelectedField.PauseSeperator;

            // The original value is taken before any edit, so both Cancel and Unload can restore
            // it.
            pauseIntervalBeforeModification = this.SelectedField.PauseSeperator.CurrentValue;

            // Unloaded catches a dialog closed without either button, so an unsaved edit is still
            // rolled back.
            this.Unloaded += new RoutedEventHandler(UDIPauseFormat_Unloaded);
        }
        #endregion
        #region Properties
        /// <summary>
        /// To Display name of the dialog
        /// </summary>
        public string DialogName
        {
            get
            {
                return Properties.ZalvoFenRes.UDI_ChangePauseIntervalDialogTitle;
            }
        }

        private bool isSaved = false;
        private int pauseIntervalBeforeModification;

        /// <summary>
        /// Scanner Instance from main
        /// </summary>
        public Scanner ScannerInstance { get; set; }

        /// <summary>
        /// Field which perform change interval operation
        /// </summary>
        public UDIParsingField SelectedField { get; set; }
        #endregion

        private void UDIPauseFormat_Unloaded(object sender, RoutedEventArgs e)
        {
            // After Save the edited value must stay; without this check, closing would undo the
            // save.
            if (isSaved) return;

            // This restores the field when the dialog leaves the tree without Save, whether
            // through Cancel or any other close.
            SelectedField.PauseSeperator.CurrentValue = pauseIntervalBeforeModification;
        }

        #region Events

        /// <summary>
        /// Event Handler for Save button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSaveButtonClicked(object sender, RoutedEventArgs e)
        {
            // The flag is set before the event is raised, so it is already true if the host
            // unloads the dialog inside the handler.
            this.isSaved = true;
            RaiseNGMessageDialogRoutedEvent(MessageActionType.UDIChangePauseIntervalSave);
        }
        /// <summary>
        /// Event Handler for Cancel Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            // The restore happens before the event, so the host already sees the old value when it
            // handles the close.
            SelectedField.PauseSeperator.CurrentValue = pauseIntervalBeforeModification;

            // Cancel reports Ok rather than a cancel action, so the host treats it as a plain
            // close with nothing to save.
            RaiseNGMessageDialogRoutedEvent(MessageActionType.Ok);
        }
        #endregion

        #region Private Methods
        private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
        {
            NGMessageRoutedEventArgs ee = new NGMessageRoutedEventArgs();
            ee.Action = action;
            ee.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(ee);
        }
        #endregion Private Methods
    }
}
