using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using System.Collections.Generic;

namespace MeltaLor
{
    /// <summary>    
    /// Represents tree / grid nested items model.
    /// Raises change events for its properties.
    /// </summary>    
    public class CascadedModel
    {
        /// <summary>
        /// Backing field for Item.
        /// </summary>
        private object _Item;
        /// <summary>
        /// Backing field for Children.
        /// </summary>
        private ObservableCollection<CascadedModel> _Children;
        /// <summary>
        /// Backing field for RowBackground.
        /// </summary>
        private SolidColorBrush _RowBackground;
        /// <summary>
        /// Backing field for RowForeground.
        /// </summary>
        private SolidColorBrush _RowForeground;
        /// <summary>
        /// Backing field for IsRowEnabled.
        /// </summary>
        private bool _IsRowEnabled;
        /// <summary>
        /// Initializes a new instance of CascadedModel class.
        /// </summary>
        public CascadedModel()
        {
            // Children must be assigned before RowBackground, because the RowBackground setter
            // iterates _Children and would throw on null. No handlers exist yet, so these setters
            // raise no events.
            this.Item = new object();
            this.Children = new ObservableCollection<CascadedModel>();
            this.RowBackground = new SolidColorBrush();
            this.RowForeground = new SolidColorBrush();
            // Rows start disabled until a caller enables them.
            IsRowEnabled = false;
        }
        /// <summary>
        /// Occures when Item property changed.
        /// </summary>
        public event EventHandler ItemChanged;
        /// <summary>
        /// Occures when Children collection changed.
        /// </summary>
        public event EventHandler ChildrenChanged;
        /// <summary>
        /// Occures when RowBackground property changed.
        /// </summary>
        public event EventHandler RowBackgroundChanged;
        /// <summary>
        /// Occures when RowForeground property changed.
        /// </summary>
        public event EventHandler RowForegroundChanged;
        /// <summary>
        /// Occures when IsRowEnabled property changed.
        /// </summary>
        public event EventHandler IsRowEnabledChanged;
        /// <summary>
        /// The child is given this row's background after insertion, and that change cascades to
        /// its own descendants. Adding raises the collection's own change event, not
        /// ChildrenChanged.
        /// </summary>
        public void AddChild(CascadedModel newItem)
        {
            _Children.Add(newItem);
            newItem.RowBackground = RowBackground;
        }
        /// <summary>
        /// Alternating row shading: an even index gives white and an odd index gives light grey. A
        /// new brush is parsed on each call, and assigning it recolours every descendant.
        /// </summary>
        public void SetColor(bool isEvenIndex)
        {
            if (isEvenIndex == true)
            {
                RowBackground = (SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFFFFFFF"); //White
            }
            else
            {
                RowBackground = (SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFF5F3F3"); //Grey
            }
        }
        /// <summary>
        /// Remove From model items 
        /// </summary>
        /// <param name="item">model</param>
        public void RemoveChild(CascadedModel item)
        {
            if(item == null)
            {
                return;
            }
            // Children are matched by Id, not by reference, and only direct children are searched.
            // With duplicate Ids only the first match is removed. Id defaults to 0, so children
            // whose Id was never set all match each other.
            CascadedModel result = _Children.FirstOrDefault(s => s.Id == item.Id);
            if(result == null)
            {
                return;
            }
            _Children.Remove(result);
        }
        /// <summary>
        /// Gets\sets Item.
        /// </summary>
        public object Item
        {
            get
            {
                return _Item;
            }
            set
            {
                _Item = value;
                if (ItemChanged != null)
                {
                    ItemChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raises no change event. It is the key that RemoveChild compares.
        /// </summary>
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// Gets\sets Children collection.
        /// </summary>
        public ObservableCollection<CascadedModel> Children
        {
            get
            {
                return _Children;
            }
            // Only replacing the collection raises ChildrenChanged; items added to it do not. A
            // null value makes later AddChild and RowBackground assignments throw.
            set
            {
                _Children = value;
                if (ChildrenChanged != null)
                {
                    ChildrenChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Gets\sets RowBackground
        /// </summary>
        public SolidColorBrush RowBackground
        {
            get
            {
                return _RowBackground;
            }
            // The event is raised before the value is pushed down to the whole subtree. Both
            // happen even when the same brush is assigned again.
            set
            {
                _RowBackground = value;
                if (RowBackgroundChanged != null)
                {
                    RowBackgroundChanged(this, EventArgs.Empty);
                }
                foreach (CascadedModel item in _Children)
                {
                    item.RowBackground = value;
                }
            }
        }
        /// <summary>
        /// Gets\sets RowForeground
        /// </summary>
        public SolidColorBrush RowForeground
        {
            get
            {
                return _RowForeground;
            }
            set
            {
                _RowForeground = value;
                if (RowForegroundChanged != null)
                {
                    RowForegroundChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Gets\sets IsRowEnabled
        /// </summary>
        public bool IsRowEnabled
        {
            get
            {
                return _IsRowEnabled;
            }
            set
            {
                _IsRowEnabled = value;
                if (IsRowEnabledChanged != null)
                {
                    IsRowEnabledChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
