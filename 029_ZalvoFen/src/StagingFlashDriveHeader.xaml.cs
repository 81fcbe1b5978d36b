using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;

namespace ZalvoFen
{
    public partial class StagingFlashDriveHeader : UserControl
    {
        #region Private Members

        /// <summary>
        /// Scanner Object
        /// </summary>
        private Scanner _ScannerObject;
        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public StagingFlashDriveHeader()
        {
            // Required to initialize variables
            InitializeComponent();
           
        }

        #endregion Constructor

        #region Properties



        /// <summary>
        /// Public Access to Scanner Object
        /// </summary>
        public Scanner ScannerObject
        {
            // No setter and no assignment in this class, so this returns null unless the field is
            // set elsewhere.
            get
            {
                return _ScannerObject;
            }

        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// To show Model List Dialog Box
        /// </summary>
        private void ShowModelList()
        {
            // Modal dialog owned by the main window so it stays above it and blocks it until
            // closed.
            MessageDialog modeldialog = new MessageDialog();
            // Dereferences _ScannerObject, so clicking Models with no scanner set throws
            // NullReferenceException.
            modeldialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ModelList, _ScannerObject.Plugin);
            modeldialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window; 
            modeldialog.ShowDialog();
        }

        #endregion Methods

        #region Events


        /// <summary>
        /// Model List Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnModelList_Click(object sender, RoutedEventArgs e)
        {
            ShowModelList();
        }


        /// <summary>
        /// Header click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHeader_Click(object sender, RoutedEventArgs e)
        {
            // Forces the toggle back to checked so clicking a selected header never unselects it.
            btnHeader.IsChecked = true;
        }

        #endregion Events
    }
}
