using System.Windows;

namespace MeltaLor
{
    /// <summary>
    /// Statistics group with its identity fixed at construction; the three Visibility fields start
    /// Collapsed until the UI sets them.
    /// </summary>
    public class StatGroup
    {
        string id;
        string name;
        string descriptions;
        Visibility isVisible = Visibility.Collapsed;
        Visibility isResettable = Visibility.Collapsed;
        Visibility showWarning = Visibility.Collapsed;

        public StatGroup(string ID, string Name, string Description)
        {
            id = ID;
            name = Name;
            descriptions = Description;
        }
        /// <summary>
        /// Returns ID of this GROUP
        /// </summary>
        public string ID
        {
            get { return id; }
        }
        /// <summary>
        /// Returns group Name of this GROUP
        /// </summary>
        public string Name
        {
            get { return name; }
        }
        /// <summary>
        /// Returns the category description of the group
        /// </summary>
        public string Description
        {
            get { return descriptions; }
        }
        /// <summary>
        /// Get or set the GROUP categories button visibility stateto use in UI binding
        /// </summary>
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }
        /// <summary>
        /// Get or set the GROUP statistics visibility state to use in UI binding
        /// </summary>
        public Visibility IsResettable
        {
            get { return isResettable; }
            set { isResettable = value; }
        }

        public Visibility ShowWarning
        {
            get { return showWarning; }
            set { showWarning = value; }
        }
    }
}
