using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MeltaLor;
using System.IO;
using DorriLia;

namespace ZalvoFen
{
    /// <summary>
    /// One node of the parent/child package tree shown for staged scanners.
    /// </summary>
    public class StagingFlashDriveCascadedModel
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public StagingFlashDriveCascadedModel()
        {
            // Both are created here and have private setters, so they are never null and callers
            // add children instead of replacing the list.
            Children = new List<StagingFlashDriveCascadedModel>();
            SFDExpandedItem = new StagingFlashDriveExpanded();
        }

        #endregion Constructor
        #region Properties

        /// <summary>
        /// List of Child Packages
        /// </summary>
        public List<StagingFlashDriveCascadedModel> Children
        {
            get;
            private set;
        }

        /// <summary>
        /// Staging Flash Drive Expanded Item Object
        /// </summary>
        public StagingFlashDriveExpanded SFDExpandedItem
        {
            get;
            private set;
        }


        #endregion Properties

        #region Method

        /// <summary>
        /// Method to Create Cascaded Model
        /// </summary>
        /// <param name="List">Staging Flash Drive RSM List</param>
        /// <returns>Cascaded Staging Flash Drive List</returns>
        public static List<StagingFlashDriveCascadedModel> CreateCascadedModel(List<RSMScanner> List)
        {
            // model holds only roots; ListofExpandedItems holds every node placed so far, roots
            // and children, so a child can attach to any depth.
            List<StagingFlashDriveCascadedModel> model = new List<StagingFlashDriveCascadedModel>();
            List<StagingFlashDriveCascadedModel> ListofExpandedItems = new List<StagingFlashDriveCascadedModel>();

            // Single pass in list order: a child is attached only if its parent came earlier in
            // the list. A child whose parent comes later, or is missing, is silently dropped.
            for (int i = 0; i < List.Count; i++)
            {
                // if Parent Scanner Id is 0 , then its a Parent Package
                if (List[i].ParentScannerID <= 0)
                {
                    StagingFlashDriveCascadedModel SFDCascadedModel = new StagingFlashDriveCascadedModel();
                    SFDCascadedModel.SFDExpandedItem.DataContext = List[i];                    
                    // Only the file name part of Activity is shown, e.g. a path ending in pkg.cfg
                    // shows "pkg.cfg".
                    SFDCascadedModel.SFDExpandedItem.tbkFilenameHeaderLabel.Text = System.IO.Path.GetFileName(List[i].Activity);                    
                    model.Add(SFDCascadedModel);
                    ListofExpandedItems.Add(SFDCascadedModel);
                }
                else
                {
                    // Need to search through the Parent and Sub List 
                    for (int j = 0; j < ListofExpandedItems.Count; j++)
                    {
                        // The cast assumes every DataContext set above is an RSMScanner, which
                        // holds because only list items are assigned.
                        RSMScanner sfdExapndedItem = (RSMScanner)ListofExpandedItems[j].SFDExpandedItem.DataContext;
                        // First match wins; with duplicate Ids only the earliest placed node gets
                        // the child.
                        if (sfdExapndedItem.Id == List[i].ParentScannerID)
                        {
                            StagingFlashDriveCascadedModel SFDCascadedModel = ListofExpandedItems[j];   // To add the child Scanner to its parent Scanner
                            StagingFlashDriveCascadedModel childCascadedModel = new StagingFlashDriveCascadedModel();
                            childCascadedModel.SFDExpandedItem.DataContext = List[i];                            
                            childCascadedModel.SFDExpandedItem.tbkFilenameHeaderLabel.Text = System.IO.Path.GetFileName(List[i].Activity);
                            SFDCascadedModel.Children.Add(childCascadedModel); ;    // Add the object into Child List
                            // Registering the child lets later items name it as their parent,
                            // giving grandchildren.
                            ListofExpandedItems.Add(childCascadedModel);     // Add the object for Sub List
                            break;
                        }
                    }
                }
            }
            // Empty input gives an empty list; a null list throws on Count.
            return model;
        }

        #endregion Methods
    }
}
