using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using DorriLia;

namespace ZalvoFen
{
    public partial class StagingFlashDriveExpanded : UserControl
    {
        #region Private Members
        /// <summary>
        /// Scanner Object
        /// </summary>
        private Scanner _ScannerObject;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public StagingFlashDriveExpanded()
        {
            // Required to initialize variables
            InitializeComponent();
        }
        #endregion
       #region Properties
        /// <summary>
        /// Access to Scanner Object
        /// </summary>
        public Scanner ScannerObject
        {
            // Read-only with no setter; nothing in this class assigns the field, so it stays null
            // here.
            get
            {
                return _ScannerObject;
            }

        }
        #endregion
    }
}
