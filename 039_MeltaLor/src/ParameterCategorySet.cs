/*
 * Groups a list of RawParameterGroup entries under a title. The list is exposed as subCategorySet,
 * starts empty and non-null, and can be replaced, even with null, through its setter.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    #region Using Directives
    using System.Xml.Schema;
    #endregion

    public class ParameterCategorySet
    {
        public ParameterCategorySet() { }

        private string _Title;
        public string Title
        {
            get { return this._Title; }
            set { this._Title = value; }
        }

        private List<RawParameterGroup> _RawParameterGroup = new List<RawParameterGroup>();
        public List<RawParameterGroup> subCategorySet
        {
            get { return this._RawParameterGroup; }
            set { this._RawParameterGroup = value; }
        }
    }
}
