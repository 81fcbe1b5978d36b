/*
 * ParamInfo holds the display and value data for one configurable parameter: id, name, description
 * text, string value, optional byte value, data type, group and category placement, encoding,
 * image and a changed flag. Its constructors fill it either from loose values or from a
 * MeltaLor.Parameter. Every constructor except the parameterless one wraps its work in a try block
 * and logs any exception through ReporterUtil, so a failure leaves the object only partly filled
 * instead of throwing. When no description is given, the value string is used as the description.
 * cmdEventArgs carries a single string through an event.
 */
using System;
using System.Windows.Media.Imaging ;
using MeltaLor;
using GlobalVariables = MeltaLor;
using static MeltaLor.GlobalEnumerations;
using EvraLin;
using System.Text.RegularExpressions;
using System.Linq;

namespace EvraLin
{
   public class ParamInfo
   {
       #region BARCODE PARAMETER CATEGORIES

       private const string PARAM_ENABLE_DESC = "Enable";

       private const string PARAM_DISABLE_DESC = "Disable";

       private const string ITEM_VAL_TRUE = "TRUE";

       private const string ITEM_VAL_FALSE = "FALSE";

       private const string PARAM_TYPE_BOOL = "FLAG";

       /// <summary>
       /// Starts as an empty string rather than null; nothing in this class assigns it afterwards.
       /// </summary>
       public string ParamStartBarcodePrefixForAdfLength { get; set; } = string.Empty;
 

        #endregion

        #region PROPERTIES

        private int itemID;

       /// <summary>
       /// Numeric identifier; the Parameter-based constructor parses it from the string ID, which
       /// it also keeps as the item code.
       /// </summary>
       public int ItemID
       {
           get { return itemID; }
           set { itemID = value; }
       }


       /// <summary>
       /// Backs both ItemCode and paramCode, so setting either property changes the value the other
       /// returns.
       /// </summary>
       private string itemCode;

       private int itemIndex;
       private string itemName;
       
       public string ItemName
       {
           get { return itemName; }
           set { itemName = value; }
       }

       private string description;
       private string itemValStr;
       /// <summary>
       /// Backs paramHexValue; no constructor assigns it, so it stays null until a caller sets it.
       /// </summary>
       private byte[] itemHexVal;
       private GlobalEnumerations.NGParaDataType dataType;
       public GlobalEnumerations.NGParaDataType ItemDataType
       {
           get { return dataType; }
           set { dataType = value; }
       }

       #region Permission

       private string itemPermission;

       public string ItemPermission
       {
           get { return itemPermission; }
           set { itemPermission = value; }
       }
       #endregion

       public string Description
       {
           get { return description; }
           set { description = value; }
       }
       

       /// <summary>
       /// Backs ItemImage and is replaced by setImage when an image loads.
       /// </summary>
       BitmapImage iImage;
       ParamGroup paramGroup;

       /// <summary>
       /// Read-only, so the group can only be set through a constructor; the parameterless and
       /// failed constructors leave it at its default.
       /// </summary>
       public ParamGroup ParameterGroup
       {
           get { return paramGroup; }
       }

       /// <summary>
       /// Starts at NONE, because no constructor sets a subcategory.
       /// </summary>
       ParamSubCategory paramSubCat = ParamSubCategory.NONE;
       public ParamSubCategory ParameterSubCategory
       {
           get { return paramSubCat; }
           set { paramSubCat = value; }
       }

       private string paramCategory;

       public string ParamCategory
       {
           get { return paramCategory; }
           set { paramCategory = value; }
       }


       /// <summary>
       /// Defaults to 40 until DisplayHeight is set.
       /// </summary>
       private int displayHeight = 40;

       /// <summary>
       /// True if the Param Section needs to be shown
       /// </summary>
       private bool showParamGroup = true;
       private bool showParamSubGroup = true;

       public bool ShowParamSubGroup
       {
           get { return showParamSubGroup; }
           set { showParamSubGroup = value; }
       }

       public bool ShowParamGroup
       {
           get { return showParamGroup; }
           set { showParamGroup = value; }
       }

       private string paramSubGroup;

       public string ParamSubGroup
       {
           get { return paramSubGroup; }
           set { paramSubGroup = value; }
       }

       private string paramCategoryCode;

       public string ParamCategoryCode
       {
           get { return paramCategoryCode; }
           set { paramCategoryCode = value; }
       }

       public string ItemCode
       {
           get { return itemCode; }
           set { itemCode = value; }
       }

       public int ItemIndex
       {
           get { return itemIndex; }
           set { itemIndex = value; }
       }

       /// <summary>
       /// Second name for ItemCode; both read and write the same field.
       /// </summary>
       public string paramCode
       {
           get {return itemCode; }
           set { itemCode = value; }
       }

       private bool showChangedSymbol = true;
       public bool ShowChangedSymbol
       {
           get
           { return showChangedSymbol; }
           set
           {  showChangedSymbol = value; }
       }


       /// <summary>
       /// Reads and writes the same string that the constructors take as itemValue.
       /// </summary>
       public string paramValue
       {
           get { return itemValStr; }
           set { itemValStr = value; }
       }

       /// <summary>
       /// Used while sending parameter in ADF-DL and ADF-ULi
       /// </summary>
       public byte[] paramHexValue
       {
           get { return itemHexVal; }
           set { itemHexVal = value; }
       }

       private bool changed;
       public bool Changed
       {
           get { return changed; }
           set { changed = value; }
       }

       /// <summary>
       /// Symbology/interface image
       /// </summary>
       public BitmapImage ItemImage
       {
           get { return iImage; }
           set { iImage = value; }
       }

       private string paramEncoding;

       /// <summary>
       /// The character encoding for the param is stored here
       /// Ex. UTF8 for a number of parameters
       /// </summary>
       public string ParamEncoding
       {
           get { return paramEncoding; }
           set { paramEncoding = value; }
       }


       private BitmapSource paramEncodingImage;

       /// <summary>
       /// The value of the param encoding type 
       /// Ex. For UTF8 an icon is stored here
       /// </summary>
       public BitmapSource ParamEncodingImage
       {
           get { return paramEncodingImage; }
           set { paramEncodingImage = value; }
       }

       public int DisplayHeight
       {
           get { return displayHeight; }
           set { displayHeight = value; }
       }

       GlobalEnumerations.DLFieldTypes dlParamFieldType;

       public GlobalEnumerations.DLFieldTypes DlParamFieldType
       {
           get { return dlParamFieldType; }
           set { dlParamFieldType = value; }
       }

       GlobalEnumerations.UDIFieldCategories udiFieldCategory;

       public GlobalEnumerations.UDIFieldCategories UDIParamFieldCategory
       {
           get { return udiFieldCategory; }
           set { udiFieldCategory = value; }
       }

        #endregion

        #region CONSTRUCTORS

        public ParamInfo()
        {
        }
       /// <summary>
       /// If itemValue is null, ToString throws, the exception is logged, and only id, name and
       /// description are set. Example: desc "" and itemValue "5" give description "5".
       /// </summary>
       public ParamInfo(int itemId, string name, string desc, string itemValue,string ItemCode, GlobalEnumerations.NGParaDataType itemDataType,ParamGroup pGroup, string Paramcat, bool ParamChanged, string encoding)
        {
            try{
                  itemID = itemId;
                  itemName = name;
                  description= desc;
                  itemValStr = itemValue.ToString();
                  if (desc == "" || desc == null)
                  {
                      description = itemValStr;
                  }
                changed = ParamChanged;
                itemCode = ItemCode;
                paramGroup = pGroup;
                paramCategory =  Paramcat;
                paramEncoding = encoding;
                dataType = itemDataType;
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Same as the previous overload, but it also sets the subgroup through the ParamSubGroup
        /// property as the last step.
        /// </summary>
        public ParamInfo(int itemId, string name, string desc, string itemValue, string ItemCode, GlobalEnumerations.NGParaDataType itemDataType, ParamGroup pGroup, string Paramcat, bool ParamChanged, string encoding, string subGroup)
        {
            try
            {
                itemID = itemId;
                itemName = name;
                description = desc;
                itemValStr = itemValue.ToString();
                if (desc == "" || desc == null)
                {
                    description = itemValStr;
                }
                changed = ParamChanged;
                itemCode = ItemCode;
                paramGroup = pGroup;
                paramCategory = Paramcat;
                paramEncoding = encoding;
                dataType = itemDataType;
                ParamSubGroup = subGroup;
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Cstr used for SWIFT Legacy
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="name"></param>
        /// <param name="desc"></param>
        /// <param name="itemValue"></param>
        /// <param name="ItemCode"></param>
        /// <param name="itemDataType"></param>
        /// <param name="pGroup"></param>
        /// <param name="pSubGroup"></param>
        /// <param name="Paramcat"></param>
        /// <param name="ParamChanged"></param>
        /// <param name="encoding"></param>
        public ParamInfo(int itemId, string name, string desc, string itemValue, string ItemCode, GlobalEnumerations.NGParaDataType itemDataType, ParamGroup pGroup, string pSubGroup, string Paramcat, bool ParamChanged, string encoding)
        {
            try
            {
                // Differs from the overload with subGroup only in argument order: here the
                // subgroup comes before Paramcat. Both are strings, so swapping them compiles but
                // puts the values in the wrong fields.
                itemID = itemId;
                itemName = name;
                description = desc;
                itemValStr = itemValue.ToString();
                if (desc == "" || desc == null)
                {
                    description = itemValStr;
                }
                changed = ParamChanged;
                itemCode = ItemCode;
                paramGroup = pGroup;
                paramSubGroup = pSubGroup;
                paramCategory = Paramcat;
                paramEncoding = encoding;
                dataType = itemDataType;
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Cstr For SWIFT
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="pGroup"></param>
        /// <param name="Paramcat"></param>
        /// <param name="ParamChanged"></param>
        /// <param name="encoding"></param>
        public ParamInfo(MeltaLor.Parameter sp, ParamGroup pGroup, string Paramcat, bool ParamChanged, string encoding)
        {
            try
            {

                int index = 3; // Parameter Index Data values 3 it means General is 3th Child
                // int.Parse throws on a non-numeric ID; the catch logs it and every field after
                // this line stays unset.
                itemID = int.Parse(sp.ID);
                itemName = sp.Title;
                description = sp.CurrentValue.Caption;
                itemValStr = sp.CurrentValue.Value;
                // Only for the parameter whose ID is "1755", the caption is rebuilt from the
                // current value before it becomes the description.
                if (sp.ID == "1755")
                {
                    string strValue = "";
                    // Only non-empty values that contain a space are examined; any other value
                    // falls through to the fallback caption.
                    if (!string.IsNullOrEmpty(sp.CurrentValue.Value) && sp.CurrentValue.Value.Contains(" "))
                    {
                        // Matches a pair of tokens separated by one space, each being "0x" and two
                        // characters from lowercase letters, digits or a comma. Matches do not
                        // overlap, so "0x01 0x02 0x03 0x04" gives the two matches "0x01 0x02" and
                        // "0x03 0x04".
                        string regex = @"(0x[a-z,0-9][a-z,0-9][ ]0x[a-z,0-9][a-z,0-9])";
                        Regex re = new Regex(regex);
                        MatchCollection matches = re.Matches(sp.CurrentValue.Value);
                        if (matches.Count > 0)
                        {
                            int iCounter = 1;
                            foreach (var item in matches)
                            {
                                // A match with no entry in ParaValues is skipped, but iCounter
                                // still counts it, so its position still decides which match is
                                // treated as last.
                                if (sp.ParaValues.Keys.Contains(item.ToString().Trim()))
                                {
                                    string strArbText = sp.ParaValues[item.ToString().Trim()].Caption;
                                    // The last match is appended with no separator and every
                                    // earlier one gets ", ". Example: captions "A" and "B" give
                                    // "A, B"; if the second key is missing, the result is "A, ",
                                    // which is trimmed below.
                                    if (object.Equals(iCounter, matches.Count))
                                    {
                                        // The null check applies only to the last match; a null
                                        // caption on an earlier match adds just the separator.
                                        if (strArbText != null)
                                        {
                                            strValue = strValue + strArbText;
                                        }
                                    }
                                    else
                                    {
                                        strValue = strValue + strArbText + ", ";
                                    }
                                }
                                iCounter++;
                            }
                        }
                    }
                    // No caption collected, so a constant caption is used instead of an empty
                    // string.
                    if (strValue.Equals(""))
                    {
                        strValue = GlobalConstants.SLOWEST_IMAGE_NO_SYMBOLOGY_SELECTED;
                    }
                    else if (strValue.EndsWith(", "))
                    {
                        // Drops the trailing ", " that is left when the last match was not found
                        // in ParaValues.
                        strValue = strValue.Substring(0, strValue.Length - 2);
                    }
                    // Writes back into the passed Parameter's current value, so the caller's
                    // object is changed as well; the next line reads that caption for the
                    // description.
                    sp.CurrentValue.Caption = strValue;
                }
                // An empty or null caption falls back to the value string, as in the other
                // constructors.
                description = string.IsNullOrEmpty(sp.CurrentValue.Caption) ? itemValStr : sp.CurrentValue.Caption;
                changed = ParamChanged;
                itemCode = sp.ID;
                paramGroup = pGroup;
                paramCategory = Paramcat;
                paramEncoding = encoding;
                paramSubGroup = sp.GetParentGroupName(index);  

                // Parses the value type by name, ignoring case; an unknown name throws, which is
                // caught and logged, so the permission below is then left unset.
                dataType = (GlobalEnumerations.NGParaDataType)Enum.Parse(typeof(GlobalEnumerations.NGParaDataType), sp.ValueType, true);

                #region Permission
                itemPermission = sp.Permission.ToString();
                #endregion

            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }
        /// <summary>
        /// Sets only the changed flag, group, category and subgroup; id, name, value, code and data
        /// type keep their defaults.
        /// </summary>
        public ParamInfo(MeltaLor.Parameter sp, ParamGroup pGroup, string Paramcat, bool ParamChanged)
        {
            try
            {

                int index = 3; // Parameter Index Data values 3 it means General is 3th Child

              
                changed = ParamChanged;
                paramGroup = pGroup;
                paramCategory = Paramcat;
                paramSubGroup = sp.GetParentGroupName(index);  
               
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }
        #endregion
        #region METHODS

        /// <summary>
        /// Builds the image between BeginInit and EndInit with a relative or absolute URI; if
        /// creating the Uri or the image throws, the error is logged and the previous image is
        /// kept.
        /// </summary>
        public void setImage(string imageSrc)
        {
           try{
                 BitmapImage _imgFileSrc = new BitmapImage();
                 _imgFileSrc.BeginInit();
                 _imgFileSrc.UriSource = new Uri(imageSrc, UriKind.RelativeOrAbsolute);
                 _imgFileSrc.EndInit();
                 iImage = _imgFileSrc;
           }
           catch (Exception ex)
           {
               ReporterUtil.LogError("ScanInfo XML Image load error : ", ex);
           }
        }


        
        #endregion
       
        public override string ToString()
        {
            // Never returns null, even for an object built with the parameterless constructor.
            return itemName ?? string.Empty;
        }
    }

    /// <summary>
    /// Event argument holding one string; the constructor sets it and the param property can read
    /// or replace it later.
    /// </summary>
    public class cmdEventArgs : EventArgs
    {

            string paramText;
            
            public cmdEventArgs(string param)
            {
                paramText = param;
            }

            public string param
            {
                get { return paramText; }
                set { paramText = value; }
            }
        
    }
}
