/*
 * Shows one scanner family as a tile and reports it upward when clicked. Setting CurrentObject
 * fills the inner SelectFamilyItemContent with the family's name and picture and gives it element
 * names derived from the family name. For a family whose name contains the Ls2208 resource text, a
 * click first asks the user in a modal dialog which group applies and replaces the family's
 * plug-in list with that group's list before the event is raised; any other dialog result raises
 * nothing.
 */
using System.Windows.Controls;
using MeltaLor;
using DorriLia;
using System;
using System.Security.Cryptography;
using ZalvoFen;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using NGConfigTabContent.Properties;
using NGHelp;

namespace NGConfigTabContent
{
    public partial class SelectFamilyItem : UserControl
    {

        public SelectFamilyItem()
        {
            InitializeComponent();
            ScannerFamilySelected += new ScannerFamilySelectedDelegate((ScannerFamily a) => { }); ;
        }

        #region Template Events

        public event ScannerFamilySelectedDelegate ScannerFamilySelected;
        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);

        #endregion

        #region Properties

        private ScannerFamily _CurrentObject;

        public ScannerFamily CurrentObject
        {
            get { return _CurrentObject; }
            set
            {
                // Every assignment refreshes the display, including reassigning the same object.
                _CurrentObject = value;
                SetDisplayItems();
            }
        }

        private void SetDisplayItems()
        {
            try
            {
                // Hyphens and spaces become underscores and letters are upper-cased, so "Ab-cd ef"
                // yields "scnfmCtrl_AB_CD_EF". A null name, or a result WPF rejects as an element
                // name, throws and lands in the catch.
                ucSelectFamilyItemContent.Name = "scnfmCtrl_" + CurrentObject.Name.Replace("-", "_").Replace(" ", "_").ToUpper();
                ucSelectFamilyItemContent.btnFamily.Name = "btnfmCtrl_" + CurrentObject.Name.Replace("-", "_").Replace(" ", "_").ToUpper();
            }
            catch
            {
                // Fallback names get a random suffix from 1000 to 9998, so they are not stable
                // between runs.
                ucSelectFamilyItemContent.Name = "scnfmCtrl_EX" + new Random().Next(1000, 9999);
                ucSelectFamilyItemContent.btnFamily.Name = "btnfmCtrl_EX" + new Random().Next(1000, 9999);
            }
            ucSelectFamilyItemContent.FamilyName = CurrentObject.Name;
            ucSelectFamilyItemContent.FamilyImage = CurrentObject.Picture;
            ucSelectFamilyItemContent.FocusVisualStyle = null;

        }

        #endregion

        #region Events

        private void btnSelectFamilyItem_Click(object sender, RoutedEventArgs e)
        {
            //check scanner type before choosing this scanner
            if (CurrentObject.Name.Contains(NGConfigTabContentRes.Ls2208))
            {
                ApplicationManager _AppManager = ApplicationManager.GetManager();
                MessageDialog _MessageDialog = new MessageDialog();
                _MessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ScannerTypeSelector);
                _MessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                _MessageDialog.ShowDialog();

                // The group lookup runs after the dialog closes; Confirm takes the TYPE0 entry and
                // Deny the TYPE1 entry.
                Dictionary<GlobalEnumerations.LS2208ScannerTypes, ScannerFamily> _LS2208Scanners = _AppManager.GetLS2208ScannerByGroup();
                if (_MessageDialog.ActionType == GlobalEnumerations.MessageActionType.Confirm)
                {
                    if (_LS2208Scanners != null)
                    {
                        // A null or empty group list is replaced by a fresh empty list, so after
                        // Confirm or Deny the family's ScannerPlugInList is non-null unless the
                        // lookup returned null, in which case it is left unchanged. The list is
                        // assigned by reference, so the family and the group then share one list
                        // object.
                        if (_LS2208Scanners[GlobalEnumerations.LS2208ScannerTypes.Zebra_Scanner_LS2208_TYPE0].ScannerPlugInList != null &&
                            _LS2208Scanners[GlobalEnumerations.LS2208ScannerTypes.Zebra_Scanner_LS2208_TYPE0].ScannerPlugInList.Count > 0
                            )
                            CurrentObject.ScannerPlugInList = _LS2208Scanners[GlobalEnumerations.LS2208ScannerTypes.Zebra_Scanner_LS2208_TYPE0].ScannerPlugInList;
                        else
                        {
                            List<ScannerPlugIn> _ScannerPlugInList = new List<ScannerPlugIn>();
                            CurrentObject.ScannerPlugInList = _ScannerPlugInList;
                        }
                    }

                }
                else if (_MessageDialog.ActionType == GlobalEnumerations.MessageActionType.Deny)
                {
                    if (_LS2208Scanners != null)
                    {
                        if (_LS2208Scanners[GlobalEnumerations.LS2208ScannerTypes.Zebra_Scanner_LS2208_TYPE1].ScannerPlugInList != null &&
                            _LS2208Scanners[GlobalEnumerations.LS2208ScannerTypes.Zebra_Scanner_LS2208_TYPE1].ScannerPlugInList.Count > 0
                            )
                            CurrentObject.ScannerPlugInList = _LS2208Scanners[GlobalEnumerations.LS2208ScannerTypes.Zebra_Scanner_LS2208_TYPE1].ScannerPlugInList;
                        else
                        {
                            List<ScannerPlugIn> _ScannerPlugInList = new List<ScannerPlugIn>();
                            CurrentObject.ScannerPlugInList = _ScannerPlugInList;
                        }
                    }
                }
                else
                {
                    // Any other dialog result ends the click without raising
                    // ScannerFamilySelected.
                    return;
                }
            }
            // Families whose name lacks the Ls2208 text reach this point directly.
            ScannerFamilySelectedDelegate delegateHandler = ScannerFamilySelected;
            if (delegateHandler != null)
                delegateHandler(CurrentObject);
        }

        #endregion
    }
}
