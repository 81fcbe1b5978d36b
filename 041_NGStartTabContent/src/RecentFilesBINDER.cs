using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Collections.Generic;
using DorriLia;
using MeltaLor;

namespace NGStartTabContent
{
    /// <summary>
    /// 
    /// Collection, which is derived from the ObservableCollection of the specified type
    /// which is an UI-type of collection.
    /// Contrary to the normal ObservableCollection, it will inform listening controls
    /// which are bound to it of changes to the collection, which will then be displayed indeed.
    /// 
    /// The Recent Files List.
    /// 
    /// </summary>

    public class RecentFilesBINDER : ObservableCollection<MeltaLor.FileItem>
    {
        /// <summary>
        /// Leaves the list completely empty, without the padding rows the other constructors add.
        /// </summary>
        public RecentFilesBINDER(bool empty) { }

        /// <summary>
        /// A constructor for the RecentFilesBINDER class which loads the recent
        /// files list to the data collection.
        /// </summary>
        public RecentFilesBINDER()
        {
            LoadRecentFileList();
        }

        public RecentFilesBINDER(ObservableCollection<FileItem> SortedCollection)
        {
            LoadSortedRecentFilesList(SortedCollection);
        }

        /// <summary>
        /// Replaces the contents with the given items in their order, then pads to ten rows. With 3
        /// items, 7 blank rows are added; with 10 or more, none.
        /// </summary>
        public void LoadSortedRecentFilesList(ObservableCollection<FileItem> Collection)
        {
            try
            {
                // Clearing first keeps repeated calls from stacking old rows and old padding.
                this.Clear();
                foreach (FileItem ri in Collection)
                {
                    base.Add(ri);
                }

                //	Always fill up the list with empty rows to the max size
                if (Collection.Count < 10)
                {
                    int paddingRowCount = 10 - Collection.Count;
                    for (int i = 0; i < paddingRowCount; i++)
                    {
                        // A padding row is an UnSaved item with empty strings and
                        // DateTime.MinValue, so the list always shows at least ten rows.
                        FileItem paddingRow = new FileItem(GlobalEnumerations.FileTypes.UnSaved, "", "", "", "", DateTime.MinValue);
                        base.Add(paddingRow);
                    }
                }

            }
            catch
            {
                // Any failure leaves the list partly filled and is only written to the console.
                Console.WriteLine("Failed to sort Recent files and add empty rows");
            }
        }

        /// <summary>
        /// Load Recent Files
        /// </summary>
        private void LoadRecentFileList()
        {
            try
            {
                ApplicationManager appManager = ApplicationManager.GetManager();

                /// Load data from the Recent Files list.

                foreach (FileItem ri in appManager.GetRecentFileList().Values)
                {
                    // Files with a .STGCFG extension, in any letter case, are left out of the
                    // recent list.
                    if (System.IO.Path.GetExtension(ri.Filename).ToUpper() != ".STGCFG")
                    {
                        base.Add(ri);
                    }
                }
                // Padding counts only the files that passed the filter, so the list still reaches
                // ten rows.
                if (this.Count < 10)
                {
                    int paddingRowCount = 10 - this.Count;
                    for (int i = 0; i < paddingRowCount; i++)
                    {
                        FileItem paddingRow = new FileItem(GlobalEnumerations.FileTypes.UnSaved, "", "", "", "", DateTime.MinValue);
                        base.Add(paddingRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops loading and keeps whatever rows were already added, possibly
                // without padding.
                Console.WriteLine(ex.ToString());
            }
        }
    }

}
