using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using DorriLia;
using ZalvoFen;
using NGConfigTabContent.Properties;



namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for MigrateSelectFamilyItem.xaml
    /// </summary>
    public partial class MigrateSelectFamilyItem : UserControl
    {
        #region member variables
        //Control Objects
        private ScannerFamily _CurrentObject;
        #endregion

        #region contructor
        public MigrateSelectFamilyItem()
        {
            this.InitializeComponent();

            this.ScannerFamilySelected += new ScannerFamilySelectedDelegate(delegate { });

        }

        #endregion

        #region private methods

        /// <summary>
        /// Gives each tile automation names built from the family name, for example "LS-22 x"
        /// becomes "scnfmCtrl_LS_22_X".
        /// </summary>
        private void SetDisplayItems()
        {
            try 
            {
                //Set name for automation targetting
                this.ucSelectFamilyItemContent.Name = "scnfmCtrl_" + this.CurrentObject.Name.Replace("-", "_").Replace(" ", "_").ToUpper();
                // A WPF Name must be a valid identifier, so names with other characters throw and
                // fall to the random "EX" suffix below.
                this.ucSelectFamilyItemContent.btnFamily.Name = "btnfmCtrl_" + this.CurrentObject.Name.Replace("-", "_").Replace(" ", "_").ToUpper();
            }
            catch 
            {
                //Set name for automation targetting
                this.ucSelectFamilyItemContent.Name = "scnfmCtrl_EX" + new Random().Next(1000, 9999).ToString();
                // The two random suffixes are drawn separately, so the pair does not share a
                // number and the names can change from run to run.
                this.ucSelectFamilyItemContent.btnFamily.Name = "btnfmCtrl_EX" + new Random().Next(1000, 9999).ToString();
            }

            this.ucSelectFamilyItemContent.FamilyName = this.CurrentObject.Name;
            this.ucSelectFamilyItemContent.FamilyImage = this.CurrentObject.Picture;
            this.ucSelectFamilyItemContent.FocusVisualStyle = null;

        }
        #endregion

        #region custom events

        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);
        public event ScannerFamilySelectedDelegate ScannerFamilySelected;

        #endregion

        #region public properties
        /// <summary>
        /// Get or set the scanner family object to load
        /// </summary>
        public ScannerFamily CurrentObject
        {
            get
            {
                return this._CurrentObject;
            }
            set
            {
                this._CurrentObject = value;
                // Setting CurrentObject refreshes the display at once, so it must be a family with
                // a Name.
                this.SetDisplayItems();
            }
        }
        #endregion

        #region event handlers
        private void btnSelectFamilyItem_Click(object sender, RoutedEventArgs e)
        {
            
            #region check manipulation for LS device for reset migration

             // Families whose name holds the LS2208 resource text ask the user to pick standard or
             // multi-cable before anything is raised.
             if(this.CurrentObject.Name.Contains(NGConfigTabContentRes.Ls2208))
            {
                 //1.Invoke LS2208 standard or multicable scanner
                 ApplicationManager _AppManager = ApplicationManager.GetManager();

                 //Show dialog to user to select LS2208 Standard or Multicable if the device is one of these device family types.

                 MessageDialog _FamilyDeviceDialog = new MessageDialog();
                 _FamilyDeviceDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.LS2208SelectFamilyOption);
                 _FamilyDeviceDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                 // The dialog is modal, so ActionType holds the user's choice once ShowDialog
                 // returns.
                 _FamilyDeviceDialog.ShowDialog();

                 //Get dictionary of LS2208 standard and Multicable devices based on user selection
                 Dictionary<GlobalEnumerations.LS2208ScannerTypes, ScannerFamily> _LS2208FamilyDevices = _AppManager.GetLS2208ScannerByGroup();

                 //Taking the family model number selected by user
                 if (_FamilyDeviceDialog.ActionType == GlobalEnumerations.MessageActionType.LS2208StandardModelType)
                 {
                      //Checking if the selected device from Standard group has any available plugin.
                      if (_LS2208FamilyDevices != null)
                      {
                           // The indexer throws if the dictionary lacks the chosen group; a null
                           // dictionary leaves the plugin list as it was.
                           if (_LS2208FamilyDevices[GlobalEnumerations.LS2208ScannerTypes.Standard].ScannerPlugInList != null &&
                               _LS2208FamilyDevices[GlobalEnumerations.LS2208ScannerTypes.Standard].ScannerPlugInList.Count > 0)
                           {
                               // If available then assign to the CurrentObject
                                this.CurrentObject.ScannerPlugInList = _LS2208FamilyDevices[GlobalEnumerations.LS2208ScannerTypes.Standard].ScannerPlugInList;
                           }
                           else
                           {
                                // Pass empty list for if the selected device is not available
                               List<ScannerPlugIn> _EmptyPluginList = new List<ScannerPlugIn>();
                               // An empty list, not null, marks a group with no plugins, so later
                               // code can iterate it.
                               this.CurrentObject.ScannerPlugInList = _EmptyPluginList;
                           }
                      }
                 }
                //Taking the family model number selected by user
                 else if (_FamilyDeviceDialog.ActionType == GlobalEnumerations.MessageActionType.LS2208MultiCableModelType)
                 {
                     if (_LS2208FamilyDevices != null)
                     {
                         if (_LS2208FamilyDevices[GlobalEnumerations.LS2208ScannerTypes.Multicable].ScannerPlugInList != null &&
                             _LS2208FamilyDevices[GlobalEnumerations.LS2208ScannerTypes.Multicable].ScannerPlugInList.Count > 0)
                         {
                             this.CurrentObject.ScannerPlugInList = _LS2208FamilyDevices[GlobalEnumerations.LS2208ScannerTypes.Multicable].ScannerPlugInList;
                         }
                         else
                         {
                             List<ScannerPlugIn> _EmptyPluginList = new List<ScannerPlugIn>();
                             this.CurrentObject.ScannerPlugInList = _EmptyPluginList;
                         }
                     }
                 }
                 else
                    return;
             }
             #endregion
             //Trigger parent delegate
             this.ScannerFamilySelected(this.CurrentObject);
        }
        #endregion


       
    }
}
