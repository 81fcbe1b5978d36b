/*
 * Shows one scanner family as a clickable tile. Assigning CurrentObject copies the family's name
 * and picture into the inner content control, and clicking the tile raises ScannerFamilySelected
 * with that family. For a family whose name contains one model string, the click first asks the
 * user to pick one of two configurations. It then replaces the family's plug-in list with the list
 * from the chosen group, and raises the event only if one of the two choices was made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;
using ZalvoFen;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for SMSSelectFamilyItem.xaml
    /// </summary>
    public partial class SMSSelectFamilyItem : UserControl
    {
        public delegate void ScannerFamilySelectedDelegate(MeltaLor.ScannerFamily SelectedItem);
        public event ScannerFamilySelectedDelegate ScannerFamilySelected;

        #region Variable
        /// <summary>
        /// Stays null until a family is assigned through CurrentObject, which has to happen before
        /// the tile is clicked, because the click reads its Name.
        /// </summary>
        private ScannerFamily _CurrentObject = null;
        #endregion

        #region Constructor
        public SMSSelectFamilyItem()
        {
            InitializeComponent();

            // A no-op subscriber keeps the event non-null, so the click handler can raise it
            // without a check.
            ScannerFamilySelected += delegate(ScannerFamily SelectedItem)
            {
            };
        }

        #endregion

        #region Current Object
        /// <summary>
        /// Scanner Famiy Object
        /// </summary>
        public ScannerFamily CurrentObject
        {
            get { return _CurrentObject; }
            set 
                {
                    // Stored before SetDisplayItems runs because that method reads the family back
                    // through the getter.
                    _CurrentObject = value;
                    SetDisplayItems();
                }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Set Control items by current object
        /// </summary>
        private void SetDisplayItems()
        { 
            
            // Name and Picture are read at once, so assigning null to CurrentObject throws here.
            this.ucSelectFamilyItemContent.FamilyName = this.CurrentObject.Name;
            this.ucSelectFamilyItemContent.FamilyImage = this.CurrentObject.Picture;
            // Clears the keyboard focus rectangle on the inner content.
            this.ucSelectFamilyItemContent.FocusVisualStyle = null;
        }
        #endregion

        private void btnSelectFamilyItem_Click(object sender, RoutedEventArgs e)
        {
            // 9/9/2024 - 6.4.70.0 - [DE23397]     This only applies to LS2208
            //Give Warning if Current ScannerFamily is LS2208

            if (this.CurrentObject.Name.Contains("LS2208"))
            {
                // The manager supplies the grouped family lookup used after the dialog closes.
                ApplicationManager appMgr =
                        ApplicationManager.GetManager();
                //User Warning to choose LS2208 with default cost containment or color selectable
                MessageDialog dlg = new MessageDialog();
                dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.LS2208_ColorSelectionWarningMessage, null);
                dlg.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                // ShowDialog blocks until the user answers; the answer is read afterwards from
                // dlg.ActionType.
                dlg.ShowDialog();

                // 9/9/2024 - 6.4.70.0 - [DE23405]  Need to save and restore the CurrentObject.ScannerPlugInList
                System.Collections.Generic.Dictionary<GlobalEnumerations.LS2208ScannerTypes, MeltaLor.ScannerFamily> ls2KScannerSupportedOption = appMgr.GetLS2208ScannerByGroup();

                // Choice1 takes the CSProgramming group and Choice2 the Default group; any other
                // answer returns without raising the event and leaves the family unchanged.
                if (dlg.ActionType == GlobalEnumerations.MessageActionType.Choice1)
                {
                    // When the grouped lookup returns null, the family's plug-in list is left as
                    // it was and the event is still raised.
                    if (ls2KScannerSupportedOption != null)
                    {
                        // The indexer throws KeyNotFoundException if the group is missing. A
                        // non-empty group list is assigned to the family; a null or empty one is
                        // replaced by a new empty list, so this branch never leaves
                        // ScannerPlugInList null.
                        if (ls2KScannerSupportedOption[MeltaLor.GlobalEnumerations.LS2208ScannerTypes.CSProgramming].ScannerPlugInList != null && 
                            ls2KScannerSupportedOption[MeltaLor.GlobalEnumerations.LS2208ScannerTypes.CSProgramming].ScannerPlugInList.Count > 0)
                            // 9/9/2024 - 6.4.70.0 - [DE23405]        Need to assign CurrentObject.ScannerPlugInList to avoid null scanner plugin list
                            CurrentObject.ScannerPlugInList = ls2KScannerSupportedOption[MeltaLor.GlobalEnumerations.LS2208ScannerTypes.CSProgramming].ScannerPlugInList;
                        else
                        {
                            
                            List<MeltaLor.ScannerPlugIn> plugIn = new List<MeltaLor.ScannerPlugIn>();
                            CurrentObject.ScannerPlugInList = plugIn;
                        }
                    }
                    dlg = null;
                }
                else if (dlg.ActionType == GlobalEnumerations.MessageActionType.Choice2)
                {
                    if (ls2KScannerSupportedOption != null)
                    {
                        // Same rule as the Choice1 branch, applied to the Default group.
                        if (ls2KScannerSupportedOption[MeltaLor.GlobalEnumerations.LS2208ScannerTypes.Default].ScannerPlugInList != null && 
                            ls2KScannerSupportedOption[MeltaLor.GlobalEnumerations.LS2208ScannerTypes.Default].ScannerPlugInList.Count > 0)
                            // 9/9/2024 - 6.4.70.0 - [DE23405]        Need to assign CurrentObject.ScannerPlugInList to avoid null scanner plugin list
                            CurrentObject.ScannerPlugInList = ls2KScannerSupportedOption[MeltaLor.GlobalEnumerations.LS2208ScannerTypes.Default].ScannerPlugInList;
                        else
                        {
                            List<MeltaLor.ScannerPlugIn> plugIn = new List<MeltaLor.ScannerPlugIn>();
                            CurrentObject.ScannerPlugInList = plugIn;
                        }
                    }
                    dlg = null;
                }
                else
                {
                    dlg = null;
                    // Leaving here means subscribers never hear of this click.
                    return;
                }
            }
            // Reached directly for every other family, and for the checked model only after
            // Choice1 or Choice2; subscribers then get the family with its plug-in list already
            // replaced.
            this.ScannerFamilySelected(CurrentObject);
        }
    }
}
