/*
 * Holds one barcode setting: a group name, a code name and a selected flag. All three are set by
 * the constructor and can be changed later through read/write properties that have no checks.
 */
namespace ZalvoFen
{
    public class BarcodeType
    {
        # region Private Declaration
        private string _GroupName;
        private string _CodeName;
        /// <summary>
        /// This field is public, and the IsSelected property reads and writes this same field, so a
        /// change made through either one shows up in the other.
        /// </summary>
        public bool _IsSelected;
        # endregion Private Declaration

        # region Constructor
        public BarcodeType(string groupName, string codeName, bool selected)
        {
            _GroupName = groupName;
            _CodeName = codeName;
            _IsSelected = selected;
        }
        # endregion Constructor

        #region Public Methods
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        public string CodeName
        {
            get { return _CodeName; }
            set { _CodeName = value; }
        }
        
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; }
        }
        # endregion Public Methods
    }
}
