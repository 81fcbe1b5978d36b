/*
 * Holds an index and a name for one pattern match condition; the constructor sets both and the
 * properties change them freely.
 */
using System;

namespace MeltaLor
{
    /// <summary>
    /// It represents pattern match condition.
    /// </summary>
    public class MDFPatternMatchConditions
    {
        private int _index;
        private string _name;

        /// <summary>
        /// No checks are made, so a null name is stored as is.
        /// </summary>
        public MDFPatternMatchConditions(int index, string name)
        {
            _index = index;
            _name = name;
        }

        #region --> Get or Set methods

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion
    }
}
