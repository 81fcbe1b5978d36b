/*
 * Defines a tree node that holds one item, an integer Id and an observable collection of child
 * nodes, with events when the item or the whole child collection is replaced. CreateCascadedModel
 * wraps a collection of ScannerEx into a flat list of these nodes, one per scanner in input order,
 * each with Id 0 and no children.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MeltaLor
{
    public class OfflineCascadedModel
    {
        #region Class Level Variables
        private object _Item;
        private ObservableCollection<OfflineCascadedModel> _Children;
        #endregion

        #region Constructors
        /// <summary>
        /// Starts with a non-null, empty Children collection, so callers can add nodes without a
        /// null check.
        /// </summary>
        public OfflineCascadedModel()
        {
            this.Id = 0;
            this._Item = null;
            this._Children = new ObservableCollection<OfflineCascadedModel>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// ItemChanged fires on every assignment, including a repeat of the same object.
        /// </summary>
        public object Item
        {
            get { return this._Item; }
            set
            {
                this._Item = value;
                if (this.ItemChanged != null)
                {
                    this.ItemChanged(this, EventArgs.Empty);
                }
            }
        }
        public int Id { get; set; }
        /// <summary>
        /// ChildrenChanged fires only when the collection object itself is replaced. Adding or
        /// removing children is reported by the ObservableCollection's own CollectionChanged.
        /// </summary>
        public ObservableCollection<OfflineCascadedModel> Children
        {
            get { return this._Children; }
            set
            {
                this._Children = value;
                if (this.ChildrenChanged != null)
                {
                    this.ChildrenChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Events
        public event EventHandler ItemChanged;
        public event EventHandler ChildrenChanged;
        #endregion

        #region Methods
        /// <summary>
        /// An empty collection yields an empty list, and a null one throws at List.Count.
        /// </summary>
        public static List<OfflineCascadedModel> CreateCascadedModel(ObservableCollection<ScannerEx> List)
        {
            List<OfflineCascadedModel> parentList = new List<OfflineCascadedModel>();
            List<OfflineCascadedModel> masterList = new List<OfflineCascadedModel>();

            for (int i = 0; i < List.Count; i++)
            {
                OfflineCascadedModel parentModel = new OfflineCascadedModel() { Item = List[i] };
                parentList.Add(parentModel);  
                masterList.Add(parentModel);  
            }

            return parentList;
        }
        #endregion
    }
}
