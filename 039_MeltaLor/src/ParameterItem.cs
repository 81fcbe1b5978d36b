using System.Collections.Generic;

namespace MeltaLor
{
    /// <summary>
    /// Parameter groups make up parameter trees. This class defines interfaces for their members.
    /// </summary>
    public class ParameterItem
    {
        /// <summary>
        /// ItemType tells consumers which concrete class to cast Item to; the two must be set
        /// consistently because nothing here enforces it.
        /// </summary>
        private GlobalEnumerations.NGItemTypes _ItemType; // this element holds an instance of one of our classes denoted by _ItemType
        private object _Item;                             // We may have multiple element types
        /// <summary>
        /// Free-form string attributes attached to one tree member, separate from the wrapped
        /// object.
        /// </summary>
        private Dictionary<string, string> _ItemAttributes = new Dictionary<string, string>();

        /// <summary>
        /// Get or set the Item type
        /// type of element
        /// </summary>
        public GlobalEnumerations.NGItemTypes ItemType
        {
            get { return this._ItemType; }
            set { this._ItemType = value; }
        }
        /// <summary>
        /// Get or set the item
        /// </summary>
        public object Item
        {
            get { return this._Item; }
            set { this._Item = value; }
        }
        /// <summary>
        /// Get or set the item attributes
        /// </summary>
        public Dictionary<string, string> ItemAttributes
        {
            get { return this._ItemAttributes; }
            set { this._ItemAttributes = value; }
        }
    } // END: class Parameter Item
}
