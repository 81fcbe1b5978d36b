using System.Collections.Generic;
using MeltaLor;

namespace MeltaLor
{
    /// <summary>
    /// This class collects the global object hierarchy that should be displayed.
    /// </summary>
    public class ParameterGroup
    {
        /// <summary>
        /// Overrides default function to name this class
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Resolves the display text from the title and its text ID through LocaleDictionary.
            return LocaleDictionary.GetLocaleText(_Title, _TitleTextID);
        }

        private string _Path = "";
        /// <summary>
        /// Get or set the object's path
        /// </summary>
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }
        private string _Name = "";
        private string _Title = "";		// display title of this group
        private string _Description = "";	// Description for this group
        private string _UIType = "text";
        private bool _IsValid;
        private int _TitleTextID;		    // the displayed title can be muliple in different languages
        private bool _ShowTitle;
        private int _DescriptionTextID;	    // //the description can be multiple in different languges
        private bool _ShowDescription;
        private List<ParameterItem> _Elements = new List<ParameterItem>();
        private Dictionary<string, string> _StyleDict = new Dictionary<string, string>();
        private string _ID = "";
        private bool _Indent;
        /// <summary>
        /// validity flag
        /// </summary>
        public bool IsValid
        {
            get { return this._IsValid; }
        }
        /// <summary>
        /// Get or set the object's name.
        /// If the name has already been set the current value will not be erased by NULL.
        /// </summary>
        public string Name
        {
            get { return this._Name; }
            // Write-once: any value, including null, is accepted only while the name is still
            // empty. Once a non-empty name is set, later assignments are ignored; a null
            // assignment makes the next comparison with "" fail, so the field stays null.
            set { if (this._Name == "") _Name = value; }
        }
        /// <summary>
        /// Get or set the object's title
        /// If the title has already been set the current value will not be erased by NULL.
        /// </summary>
        public string Title
        {
            get { return LocaleDictionary.GetLocaleText(_Title, _TitleTextID); }
            // The title follows the same write-once rule as Name; TitleTextID can still be changed
            // freely afterwards.
            set { if (_Title == "") _Title = value; }
        }
        public int TitleTextID
        {
            get { return _TitleTextID; }
            set { _TitleTextID = value; }
        }
        public bool ShowTitle
        {
            get { return _ShowTitle; }
            set { _ShowTitle = value; }
        }

        /// <summary>
        /// Get or set the object's description
        /// If the description has already been set the current value will not be erased by NULL.
        /// </summary>
        public string Description
        {
            get { return LocaleDictionary.GetLocaleText(_Description, _DescriptionTextID); }
            // The description follows the same write-once rule.
            set { if (_Description == "") _Description = value; }
        }
        public int DescriptionTextID
        {
            get { return _DescriptionTextID; }
            set { _DescriptionTextID = value; }
        }
        public bool ShowDescription
        {
            get { return _ShowDescription; }
            set { _ShowDescription = value; }
        }

        public string UIType
        {
            get { return this._UIType; }
            set { this._UIType = value; }
        }

        /// <summary>
        /// Get or set the object's indent 
        /// </summary>
        public bool Indent
        {
            get { return this._Indent; }
            set { this._Indent = value; }
        }

        /// <summary>
        /// Get the item list.
        /// The item list contains all sub-groups and is ordered according to the order in the scanner plugin definition.
        /// </summary>
        public List<ParameterItem> Items
        {
            get { return this._Elements; }
            set { this._Elements = value; }
        }

        /// <summary>Get the attribute dictionary.</summary>
        public Dictionary<string, string> StyleDict
        {
            get { return this._StyleDict; }
            set { this._StyleDict = value; }
        }

        /// <summary>
        ///Get or set the object's unique ID 
        ///If the ID has already been set the current value will not be erased by NULL.
        /// </summary>
        public string ID
        {
            get { return this._ID; }
            // The ID follows the same write-once rule, so a group cannot be re-identified once it
            // has an ID.
            set { if (_ID == "") _ID = value; }
        }

        /// <summary>
        /// Get picture from application database or, if not available, display empty default graphic
        /// </summary>
        /// <remarks>
        /// This method returns an absolute file path that the resource will use.
        /// </remarks>
        public string Picture { get { return Images.GetImage(GlobalEnumerations.NGImageType.GROUP, _Name.ToUpper()); } }

        /// <summary>
        /// Return true of the parameter group has a corresponding image.
        /// </summary>
        public bool HasPicture { get { return Images.FindImage(GlobalEnumerations.NGImageType.GROUP, _Name.ToUpper()); } }
    } // END: class ParameterGroup
}
