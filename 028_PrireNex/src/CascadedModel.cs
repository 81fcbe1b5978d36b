/*
 * Builds the tree of nodes behind a cascaded scanner view from a flat list of scanners.
 * CreateCascadedModel walks the list once, in order. Scanners with no parent become top-level
 * nodes, each with its scale, if any, as a child. Cascaded scanners are attached under the first
 * earlier scanner node whose Id matches their parent id. Every node owns its own DataViewScanner
 * control, and the header images, tooltip and DataContext of that control are set here so the node
 * can be displayed directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using MeltaLor;
using PrireNex.Properties;

namespace PrireNex
{
    /// <summary>
    /// One node of the tree: a display name, a serial number, the control that renders it and its
    /// child nodes. The setters are private, so only CreateCascadedModel fills them in.
    /// </summary>
    public class CascadedModel
    {
        //
        // Properties
        //
        public List<CascadedModel> Children
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        public DataViewScanner DataViewScannerItem
        {
            get;
            private set;
        }

        public string ScannerSerialNumber
        {
            get;
            private set;
        }

        //
        // Constructors
        //
        public CascadedModel()
        {
            // Each new node gets empty strings rather than null, plus its own list and control, so
            // every property of a fresh node can be read without null checks.
            ScannerSerialNumber = "";
            Name = "";
            Children = new List<CascadedModel>();
            DataViewScannerItem = new DataViewScanner();
        }

        //
        // Methods
        //
        public static List<CascadedModel> CreateCascadedModel(ObservableCollection<ScannerEx> List, ObservableCollection<RSMScale> ScaleList)
        {
            // topLevelNodes is what the caller binds. scannerNodes holds every scanner node, so a
            // cascaded scanner can find a parent that is itself cascaded.
            List<CascadedModel> topLevelNodes = new List<CascadedModel>();
            List<CascadedModel> scannerNodes = new List<CascadedModel>();
            new ObservableCollection<RSMScale>();
            // The foreach inside throws on a null ScaleList, so a null argument fails here before
            // any node is built.
            CreateLocalScaleList(ScaleList);
            for (int i = 0; i < List.Count; i++)
            {
                // A ParentScannerID of zero or less marks a top-level scanner. Any other value is
                // matched against the Id of a scanner already in scannerNodes.
                if (List[i].Scanner.ParentScannerID <= 0)
                {
                    CascadedModel CM = new CascadedModel();
                    CM.Name = List[i].Model;
                    CM.ScannerSerialNumber = List[i].SerialNumber;
                    // Scanner nodes show the scanner family image and hide the scale image, while
                    // the scale nodes below do the reverse.
                    CM.DataViewScannerItem.ucDataViewScannerHeader.imgScannerFamilyImageBorder.Visibility = Visibility.Visible;
                    CM.DataViewScannerItem.ucDataViewScannerHeader.imgScaleImageBorder.Visibility = Visibility.Collapsed;
                    CM.DataViewScannerItem.DataContext = List[i];
                    CM.DataViewScannerItem.ucDataViewScannerHeader.ToolTip = PrireNexRes.DoubleClickToSelectT_Message;
                    try
                    {
                        // The control name is the prefix plus the serial in upper case, with
                        // dashes and spaces turned to underscores; for example "ab-12 c" becomes
                        // "csmdlCtrl_AB_12_C". A null serial, or a name the control rejects,
                        // throws, and the catch then leaves the default Name in place.
                        CM.DataViewScannerItem.Name = "csmdlCtrl_" + List[i].SerialNumber.Replace("-", "_").Replace(" ", "_").ToUpper();
                    }
                    catch (Exception)
                    { }
                    topLevelNodes.Add(CM);
                    scannerNodes.Add(CM);

                    // Scale nodes go only under the node but never into scannerNodes, so no scanner can
                    // be nested under a scale.
                    if (List[i].Scanner.Scale != null)
                    {
                        CascadedModel ScaleCM = new CascadedModel();
                        ScaleCM.Name = List[i].Scanner.Scale.Model;
                        ScaleCM.ScannerSerialNumber = List[i].Scanner.Scale.SerialNumber;
                        ScaleCM.DataViewScannerItem.DataContext = List[i].Scanner.Scale;
                        try
                        {
                            ScaleCM.DataViewScannerItem.Name = "csmdlCtrl_" + List[i].SerialNumber.Replace("-", "_").Replace(" ", "_").ToUpper();
                        }
                        catch (Exception)
                        { }
                        CM.Children.Add(ScaleCM);
                        //Visual details for datacluster scale headers
                        ScaleCM.DataViewScannerItem.ucDataViewScannerHeader.imgScannerFamilyImageBorder.Visibility = Visibility.Collapsed;
                        ScaleCM.DataViewScannerItem.ucDataViewScannerHeader.imgScaleImageBorder.Visibility = Visibility.Visible;
                        // Scale headers also hide the config panel and the firmware fields, and
                        // drop the double-click tooltip that scanner headers carry.
                        ScaleCM.DataViewScannerItem.ucDataViewScannerHeader.ConfigWrapPanel.Visibility = Visibility.Collapsed;
                        ScaleCM.DataViewScannerItem.ucDataViewScannerHeader.tblFW.Visibility = Visibility.Collapsed;
                        ScaleCM.DataViewScannerItem.ucDataViewScannerHeader.tblFWContent.Visibility = Visibility.Collapsed;
                        ScaleCM.DataViewScannerItem.ucDataViewScannerHeader.tblSpace.Visibility = Visibility.Collapsed;
                        ScaleCM.DataViewScannerItem.ucDataViewScannerHeader.ToolTip = null;
                    }
                }
                else
                {
                    // Only scanners earlier in List can be matched, so a cascaded scanner that is
                    // listed before its parent, or whose parent is absent, gets no node at all.
                    // The break makes the first match win when Ids repeat.
                    for (int j = 0; j < scannerNodes.Count; j++)
                    {
                        // The cast holds because only scanner nodes, whose DataContext is a
                        // ScannerEx, are ever added to scannerNodes.
                        if (((ScannerEx)scannerNodes[j].DataViewScannerItem.DataContext).Scanner.Id == List[i].ParentScannerID)
                        {

                            CascadedModel s = scannerNodes[j];
                            // Unlike top-level nodes, cascaded nodes get no control Name and no
                            // scale child.
                            CascadedModel CM = new CascadedModel();
                            CM.Name = List[i].Model;
                            CM.ScannerSerialNumber = List[i].SerialNumber;
                            CM.DataViewScannerItem.ucDataViewScannerHeader.imgScannerFamilyImageBorder.Visibility = Visibility.Visible;
                            CM.DataViewScannerItem.ucDataViewScannerHeader.imgScaleImageBorder.Visibility = Visibility.Collapsed;
                            CM.DataViewScannerItem.DataContext = List[i];
                            CM.DataViewScannerItem.ucDataViewScannerHeader.ToolTip = PrireNexRes.DoubleClickToSelectT_Message;
                            s.Children.Add(CM);
                            // Adding the new node lets later scanners cascade from it, which gives
                            // trees deeper than two levels.
                            scannerNodes.Add(CM);
                            break;
                        }
                    }
                }
            }
            // Only the roots are returned; every other node is reached through Children.
            return topLevelNodes;
        }

        /// <summary>
        /// Copies the references from ScaleList into a new collection, so adding to or removing
        /// from the copy leaves the caller's collection unchanged.
        /// </summary>
        private static ObservableCollection<RSMScale> CreateLocalScaleList(ObservableCollection<RSMScale> ScaleList)
        {
            ObservableCollection<RSMScale> list = new ObservableCollection<RSMScale>();
            foreach (RSMScale scale in ScaleList)
            {
                list.Add(scale);
            }
            return list;
        }
    }
}
