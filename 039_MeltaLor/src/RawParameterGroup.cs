/*
 * Groups parameters under a category name and title, with flags and a count recording how the
 * group differs from defaults. Two groups count as equal when their category names match, and the
 * hash uses the same name, so groups can be keyed or de-duplicated by category in hashed
 * collections.
 */
using System.Collections.Generic;
namespace MeltaLor
{

    public class RawParameterGroup
    {
        private string _Title = "";
        private string _SubTitle = "";
        private string _CategoryName = "";
        private List<Parameter> _Parameters = new List<Parameter>();
        private bool _ChangedByPS = false;
        private bool _ChangedByPLI = false;
        private int _VariationFromDefault = 0;

        public RawParameterGroup(string Category, string Title)
        {
            _CategoryName = Category;
            _Title = Title;
        }

        public RawParameterGroup()
        {
        }

        public override int GetHashCode()
        {
            // A null category hashes the same as "", while Equals treats null and "" as different
            // names.
            return (_CategoryName ?? "").GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Exact type check, so an instance of a derived type never equals a base
            // RawParameterGroup.
            if (this.GetType() != obj.GetType())
                return false;
            RawParameterGroup rpg = (RawParameterGroup)obj;
            // Equality compares only CategoryName, and the hash uses only CategoryName as well.
            return rpg.CategoryName == this.CategoryName;
        }

        public bool ChangedByPS
        {
            set
            {
                _ChangedByPS = value;
            }

            get
            {
                return _ChangedByPS;
            }
        }

        public bool ChangedByPLI
        {
            set
            {
                _ChangedByPLI = value;
            }

            get
            {
                return _ChangedByPLI;
            }
        }

        public string Title
        {
            set { _Title = value; }
            get { return _Title; }
        }

        public string SubTitle
        {
            set { _SubTitle = value; }
            get { return _SubTitle; }
        }

        public string CategoryName
        {
            get { return _CategoryName; }
            // Write-once: a new value is taken only while the name is still "", so a later
            // assignment is silently ignored.
            set { _CategoryName = (_CategoryName == "") ? value : _CategoryName;}
        }

        public List<Parameter> Parameters
        {
            get { return _Parameters; }
            // Replaces the list only while the current one is empty; once it holds parameters,
            // assignments are ignored.
            set { _Parameters = (_Parameters.Count == 0) ? value : _Parameters; }
        }

        public int VariationFromDefault
        {
            set { _VariationFromDefault = value; }
            get { return _VariationFromDefault; }
        }
    }
}
