using System;
using System.Collections.Generic;
using System.Linq;

namespace MeltaLor
{
    /// <summary>
    /// A file containing methods for dealing with rules
    /// </summary>
    public abstract class AdfRuleBase : IComparable
    {
        //a string containing the criteria that is encompassed by this rule.
        private Dictionary<int, String> adfCriteriaText = new Dictionary<int, string>();

        //the criteria collection of this rule, one entry per criteria section
        private Dictionary<int, List<object>> adfCriteriaCollection = new Dictionary<int, List<object>>();

        //the version of this parent rule, when the child is attached to the parent in order to build the complete rule
        private String version = "";

        //the name returned when this rule is displayed as text
        private String name = "Undefined";

        //criteria items that are part of a newly added set but have not yet been committed to the collection.
        private List<AdfCriteriaItem> SelectedCriteriaItems = new List<AdfCriteriaItem>();

        //the global adf data used by this rule
        public abstract IAdfGlobalData GlobalData { get; set; }

        //the size of the rule length stores in the first block fo this rule
        public virtual double ruleLengthMemory { get; } = 1;

        //name given to the adf rule, for look up purposes in the library when transferring to and from the device
        public String Name { get; set; } = String.Empty;

        //the default adf library report name for this rule
        public String DefaultAdfLibraryReportName { get; set; } = String.Empty;

        //a field for adding notes to a rule, used more as reference than an executable component of this rule
        public String Notes { get; set; } = String.Empty;

        public event EventHandler ActionMemoryUtilizedChanged;
        public event EventHandler ActionMemoryUtilizedPercentageChanged;
        public event EventHandler RuleMemoryUtilizedChanged;
        public event EventHandler CriteriaMemoryUtilizedPercentageChanged;
        public event EventHandler AdfCriteriaListChanged;
        public event EventHandler AdfCriteriaSectionsMemoryUtilizedChanged;

        /// <summary>
        /// Rules sort by Name with the ordinal rules of String.CompareTo. Any object that is not an
        /// IAdfRule throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is IAdfRule)
                return Name.CompareTo(((IAdfRule)obj).Name);
            throw new ArgumentException("object is not a Temperature");
        }

        public bool IsDefaultLibraryRule { get; set; }

        //determines if an adf rule has already been saved to the adf library
        public bool IsSavedToLibrary { get; set; }

        //determines whether this adf rule requires compilation in order to be downloaded to the device
        public bool AdfBufferInvalid { get; set; }

        //determines whether this adf rule has been viewed in the library
        public bool IsRuleViewedInLib { get; set; }

        //Version of the ADF rule as reported from the device.
        public string Version
        {
            get { return version; }
            set
            {
                // A null version is stored as an empty string, so readers never see null.
                version = value == null ? "" : value;
            }
        }

        public string VersionPrefix
        {
            get
            {
                // Needs a non-empty Version. With the default empty string, Substring(0, 1) throws
                // ArgumentOutOfRangeException.
                return this.Version.Substring(0, 1);
            }
        }

        //determines whether this the ruleset for this adf has already been set
        public bool IsRuleSetProgrammed { get; set; }

        //a Dictionary integer Key and a List bool contianing the criteria items represented as indexes.
        //each dictionary entry represents a different criteria section
        public Dictionary<int, String> AdfCriteriaInText
        {
            // Each read rebuilds the text from AdfCriteriaCollection. A dictionary assigned
            // through the setter is not what the getter returns.
            get { return GetCriteriaText(); }
            set { adfCriteriaText = value; }
        }

        //a Dictionary integer Key and a List contianing the criteria items.
        //each dictionary entry represents a different criteria section
        public Dictionary<int, List<object>> AdfCriteriaCollection
        {
            get { return adfCriteriaCollection; }
            set
            {
                // The event fires only when the whole dictionary is replaced. Adding or removing
                // sections in place does not raise it.
                adfCriteriaCollection = value;
                if (AdfCriteriaListChanged != null)
                {
                    AdfCriteriaListChanged(this, EventArgs.Empty);
                }
            }
        }

        //a Dictionary integer Key and a double contianing the criteria items represented as indexes.
        //each dictionary entry represents a different criteria section
        private Dictionary<int, Double> adfCriteriaSectionsMemoryUtilized = new Dictionary<int, double>();

        public Dictionary<int, Double> AdfCriteriaSectionsMemoryUtilized
        {
            get { return adfCriteriaSectionsMemoryUtilized; }
            set
            {
                // As with the criteria collection, in-place changes to this dictionary raise no
                // event.
                adfCriteriaSectionsMemoryUtilized = value;
                if (AdfCriteriaSectionsMemoryUtilizedChanged != null)
                {
                    AdfCriteriaSectionsMemoryUtilizedChanged(this, EventArgs.Empty);
                }
            }
        }

        //contians the barcodes selected when constructing this rule
        private List<ADFBarcode> selectedBarcodes = new List<ADFBarcode>();

        public List<ADFBarcode> SelectedBarcodes
        {
            get { return selectedBarcodes; }
            set
            {
                double memoryDifference = (value.Count * 1.5) - (selectedBarcodes.Count * 1.5);
                selectedBarcodes = value;
            }
        }

        //memory used for criteria item barcodes
        public double SelectedBarcodesMemoryUsed { get; set; }

        //memory allocated for Adf actions
        public virtual double ActionMemory
        {
            // GlobalData must be set before this is read, or a NullReferenceException follows.
            get { return GlobalData.ActionMemoryPerRuleMax; }
        }

        //number of used bytes
        private Double actionMemoryUtilized = 0;

        public Double ActionMemoryUtilized
        {
            get { return actionMemoryUtilized; }
            set
            {
                // The field is stored before the percentage is worked out, because the percentage
                // reads ActionMemoryUtilized back.
                actionMemoryUtilized = value;
                // For example, 30 used of 120 gives 25. A zero ActionMemory gives Infinity or NaN
                // rather than an exception.
                this.ActionMemoryUtilizedPercentage = (this.ActionMemoryUtilized / this.ActionMemory) * 100.0;
                if (ActionMemoryUtilizedChanged != null)
                {
                    ActionMemoryUtilizedChanged(this, EventArgs.Empty);
                }
            }
        }

        private double ruleMemoryUtilized = 0;

        public Double RuleMemoryUtilized
        {
            get { return ruleMemoryUtilized; }
            set
            {
                ruleMemoryUtilized = value;
                if (RuleMemoryUtilizedChanged != null)
                {
                    RuleMemoryUtilizedChanged(this, EventArgs.Empty);
                }
            }
        }

        private Double actionMemoryUtilizedPercentage = 0.0;

        public Double ActionMemoryUtilizedPercentage
        {
            get { return actionMemoryUtilizedPercentage; }
            set
            {
                actionMemoryUtilizedPercentage = value;
                if (ActionMemoryUtilizedPercentageChanged != null)
                {
                    ActionMemoryUtilizedPercentageChanged(this, EventArgs.Empty);
                }
            }
        }

        //memory allocated for Adf Criteria
        public virtual double CriteriaMemory
        {
            get { return GlobalData.CriteriaMemoryPerRuleMax; }
        }

        //number of used bytes
        private Double criteriaMemoryUtilized = 0;

        public Double CriteriaMemoryUtilized
        {
            get { return criteriaMemoryUtilized; }
            set
            {
                // Unlike the action setter, this raises no event of its own. Listeners see only
                // CriteriaMemoryUtilizedPercentageChanged.
                criteriaMemoryUtilized = value;
                // Only the exact string "2.0" takes this branch. For example, 60 used of 120 gives
                // 50, then 12.5 after dividing by 4.
                if (GlobalData.Version == "2.0")
                {
                    //NOTE: this is 100 (ruleMemory) / 25 (ruleMemory per block size)    
                    this.CriteriaMemoryUtilizedPercentage = ((this.CriteriaMemoryUtilized / this.CriteriaMemory) * 100.0) / 4.0;
                }
                else
                {
                    this.CriteriaMemoryUtilizedPercentage = (this.CriteriaMemoryUtilized / this.CriteriaMemory) * 100.0;
                }
            }
        }

        //some local container to hold a reference to a newly added adfacion to the rule - used to identif the memory utiilized by this action
        private ADFAction actionAddedLast = null;

        public ADFAction ActionAddedLast
        {
            get { return actionAddedLast; }
            set { actionAddedLast = value; }
        }

        public int LastAddedActionIndex { get; set; } = -1;

        //index for tracking the last modified action within the rule
        private int lastModifiedActionIndex = -1;

        public int LastModifiedActionIndex
        {
            get { return lastModifiedActionIndex; }
            set { lastModifiedActionIndex = value; }
        }

        public GlobalEnumerations.LastRuleOperationType LastRuleOperation { get; set; }

        //Criteria List for tracking the last modified criteria within the rule
        private List<object> lastAddedCriteriaItemList = null;

        public List<Object> LastAddedCriteriaItemList
        {
            get { return lastAddedCriteriaItemList; }
            set { lastAddedCriteriaItemList = value; }
        }

        public bool IsValid
        {
            get
            {
                // A rule counts as valid as soon as it holds one action, whatever its criteria.
                return (this.ADFActions.Count > 0);
            }
        }

        private Double criteriaMemoryUtilizedPercentage = 0.0;

        public Double CriteriaMemoryUtilizedPercentage
        {
            get { return criteriaMemoryUtilizedPercentage; }
            set
            {
                criteriaMemoryUtilizedPercentage = value;
                if (CriteriaMemoryUtilizedPercentageChanged != null)
                {
                    CriteriaMemoryUtilizedPercentageChanged(this, EventArgs.Empty);
                }
            }
        }

        public override string ToString()
        {
            return name;
        }

        //a container for the barcode hashcode associated with this rule
        public int HashCode { get; set; } = -1;

        //a container for the CurrentCriteriaCollectionIndex associated with this rule
        public int CurrentCriteriaCollectionIndex { get; set; } = -1;

        //a method for building the criteria in text format
        private Dictionary<int, String> GetCriteriaText()
        {
            // Each criteria section becomes one string, keyed the same as in
            // AdfCriteriaCollection. Within a section, each inner list is an "or" group in
            // parentheses, and groups are joined by " (and) ".
            Dictionary<int, String> retStr = new Dictionary<int, string>();
            //for each criteria group
            foreach (KeyValuePair<int, List<object>> keyValue in this.AdfCriteriaCollection)
            {
                List<object> groupList = keyValue.Value;
                String criteriaString = string.Empty;
                // This is reset for every inner list, so only a group 800 item in the current list
                // suppresses the "and" joiner after it.
                bool isAllBarcode = false;
                //for each group of linked criteria (within a criteria group)
                foreach (List<object> itemList in groupList)
                {
                    isAllBarcode = false;
                    // i counts only rendered items. The first one carries the code type or group
                    // name, and later ones are prefixed with the "or" text.
                    int i = 0;
                    //for each item within that group of links
                    foreach (Object item in itemList)
                    {
                        if (item is ADFBarcode) //barcode
                        {
                            if (itemList.First() == item) //if this is the first item in the list
                            {
                                criteriaString += "("; //precede with "(" indicating an "or" group
                            }
                            if (i == 0)
                            {
                                //output the code type followed by the barcode name.
                                criteriaString += MeltaLor.Properties.MeltaLorRes.CodeTypeEquals + ((ADFBarcode)item).Name;
                            }
                            else
                            {
                                //Make sure we output "or".
                                criteriaString += " " + MeltaLor.Properties.MeltaLorRes.OrText + " ";
                                criteriaString += ((ADFBarcode)item).Name;
                            }
                        }
                        else //criteria
                        {
                            //Only record the item if criteria was selected.
                            if (item is AdfCriteriaItem && ((AdfCriteriaItem)item).GroupId != string.Empty)
                            {
                                if (itemList.First() == item) //if this is the first item in the list
                                {
                                    criteriaString += "("; //precede with "(" indicating an "or" group
                                }

                                // GroupId must exist in the criteria library. Otherwise
                                // FirstOrDefault yields a default pair with a null Value, and
                                // .Name throws.
                                string groupName = GlobalData.CriteriaLibrary.CriteriaGroupList.Where(x => x.Value.GroupId.Equals(((AdfCriteriaItem)item).GroupId)).FirstOrDefault().Value.Name;

                                // GroupId must be a numeric string, or Convert.ToInt32 throws
                                // FormatException.
                                switch (Convert.ToInt32(((AdfCriteriaItem)item).GroupId))
                                {
                                    case 200:
                                        AdfCriteriaItem adfCriteriaItem = (AdfCriteriaItem)item;                                        
                                        string multiDigitValue = string.Empty; //for multi digit values
                                        // With several values, the "and" text goes only before the
                                        // last one. For example, values 4 and 6 render as "4 and
                                        // 6".
                                        if (adfCriteriaItem.CurrentValueList.Count > 0)
                                        {
                                            int multiDigitCounter = 0;
                                            foreach (int value in adfCriteriaItem.CurrentValueList)
                                            {
                                                if (multiDigitCounter > 0)
                                                {
                                                    multiDigitValue += multiDigitCounter == adfCriteriaItem.CurrentValueList.Count - 1 ? " " + MeltaLor.Properties.MeltaLorRes.AndText + " " : ", ";
                                                }
                                                multiDigitValue += value.ToString();
                                                multiDigitCounter++;
                                            }
                                        }
                                        else//one digit
                                        {
                                            multiDigitValue += adfCriteriaItem.CurrentValue.ToString();
                                        }

                                        if (i == 0)
                                        {
                                            //output the group name followed by the criteria title and value.
                                            criteriaString += groupName + " " + adfCriteriaItem.Title + " " + multiDigitValue;
                                        }
                                        else
                                        {
                                            //Make sure we output "or" (not whatver we used to use to delimit options before (";"))
                                            criteriaString += " " + MeltaLor.Properties.MeltaLorRes.OrText + " " + adfCriteriaItem.Title + " " + multiDigitValue;
                                        }
                                        break;
                                    case 300:
                                    case 500:
                                    case 600:
                                    case 700:
                                        if (i == 0)
                                        {
                                            //Make sure we output "=" followed by whatever criteria value was committed to library. (i.e., Check Digit Scheme = Check Digit Scheme, G.Series)
                                            criteriaString += groupName + MeltaLor.Properties.MeltaLorRes.EqualSign + ((AdfCriteriaItem)item).Title;
                                        }
                                        else
                                        {
                                            //Make sure we output "or" (not whatver we used to use to delimit options before (";"))
                                            criteriaString += " " + MeltaLor.Properties.MeltaLorRes.OrText + " " + ((AdfCriteriaItem)item).Title;
                                        }
                                        break;
                                    case 400:
                                        AdfCriteriaItem adfCriteriaItemString = (AdfCriteriaItem)item;

                                        // A CurrentValue of -1 means no digit was set, so nothing
                                        // is printed after the title.
                                        string digitValue = adfCriteriaItemString.CurrentValue != -1 ? adfCriteriaItemString.CurrentValue.ToString() : string.Empty;

                                        if (i == 0)
                                        {
                                            //Make sure we output "=" followed by whatever criteria value was committed to library.
                                            criteriaString += groupName + MeltaLor.Properties.MeltaLorRes.EqualSign + adfCriteriaItemString.StringToMatchDisplayValue + ", " + adfCriteriaItemString.Title + " " + digitValue;
                                        }
                                        else
                                        {
                                            //Make sure we output "or" (not whatver we used to use to delimit options before (";"))
                                            criteriaString += " " + MeltaLor.Properties.MeltaLorRes.OrText + " " + adfCriteriaItemString.StringToMatchDisplayValue + ", " + adfCriteriaItemString.Title + " " + digitValue;
                                        }
                                        break;
                                    case 800:
                                        AdfCriteriaItem adfCriteriaItem800 = (AdfCriteriaItem)item;

                                        //this is set on command load for correct output to screen whenever the ADF Length is modified
                                        isAllBarcode = true;

                                        // If the text so far ends with this and-joiner fragment,
                                        // it is trimmed so the length title follows directly.
                                        string lengthOrDigitRangeString = MeltaLor.Properties.MeltaLorRes.AndText + ") (";
                                        if(criteriaString.EndsWith(lengthOrDigitRangeString))
                                            criteriaString = criteriaString.Substring(0, criteriaString.Length - lengthOrDigitRangeString.Length);
                                        
                                        criteriaString += ((AdfCriteriaItem)item).Title;
                                        
                                        break;
                                    default:
                                        break;
                                }

                            }
                            else
                            {
                                // Criteria items with an empty GroupId are skipped entirely. They
                                // add no parenthesis and do not advance i.
                                continue;
                            }
                        }
                        if (itemList.Last() == item) //if this is the last item in the list.                        
                        {
                            // This parenthesis closes only when the last element of the list is
                            // rendered. A skipped last item leaves the group open.
                            criteriaString += ") "; //close the "perens" on this "or" group.
                        }
                        i++;
                    }
                    // The joiner goes between inner lists, never after the last one.
                    if (groupList.Last() != itemList && isAllBarcode == false)
                    {
                        //Make sure we output "and".
                        criteriaString += " (" + MeltaLor.Properties.MeltaLorRes.AndText + ") ";
                    }
                }
                retStr.Add(keyValue.Key, criteriaString);
            }
            return retStr;
        }

        //************
        //Criteria manipulcation
        //************
        public void AddCriteriaItem(AdfCriteriaItem itemToAdd)
        {
            if (itemToAdd != null)
            {
                this.SelectedCriteriaItems.Add(itemToAdd);
            }
        }

        public void RemoveCriteriaItem(AdfCriteriaItem itemToRemove)
        {
            if (itemToRemove != null)
            {
                this.SelectedCriteriaItems.Remove(itemToRemove);
            }
        }

        public void ClearCriteriaItems()
        {
            this.SelectedCriteriaItems.Clear();
        }

        public void ClearCriteriaList()
        {
            this.CriteriaList.Clear();
        }

        public GlobalEnumerations.ADFReturnCodes AddToCriteriaList(List<Object> criteriaItems)
        {            
            // Null or empty lists are still appended. Only the recorded last operation differs.
            this.CriteriaList.Add(criteriaItems);
            if (criteriaItems != null && criteriaItems.Count > 0)
            {
                this.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.CriteriaAdded;
            }
            else
            {
                this.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.None;
            }
            return GlobalEnumerations.ADFReturnCodes.SUCCESS;
        }

        public void SetDefaultCriteria()
        {
            // The default is added only when the rule has no criteria sections at all.
            if (AdfCriteriaCollection.Count == 0)
            {
                //Set the default criteria for the ul in order to force this default criteria to the device.
                List<object> criteriaList = new List<object>();
                // The new item keeps its default GroupId. A blank GroupId is skipped when the
                // criteria text is built.
                AdfCriteriaItem criteriaItem = new AdfCriteriaItem();
                criteriaList.Add(criteriaItem);
                CriteriaList.Add(criteriaList);
                // Sections are keyed from 1, and RemoveCriteriaFromCriteriaCollection relies on
                // keys 1..N being contiguous.
                CurrentCriteriaCollectionIndex = 1;
                SaveCriteriaToCriteriaCollection(false);
            }
        }

        public GlobalEnumerations.ADFReturnCodes RemoveFromCriteriaList(int index)
        {
            GlobalEnumerations.ADFReturnCodes returnCode = GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
            // An empty list or an out-of-range index returns UNKNOWN_ERROR and changes nothing.
            if (this.CriteriaList.Count > 0)
            {
                if (index >= 0 && index < this.CriteriaList.Count)
                {
                    this.CriteriaList.RemoveAt(index);
                    returnCode = GlobalEnumerations.ADFReturnCodes.SUCCESS;
                }
            }
            return returnCode;
        }

        public GlobalEnumerations.ADFReturnCodes ReorderCriteriaList(int newIndex, List<object> itemToReorder)
        {
            GlobalEnumerations.ADFReturnCodes returnCode = GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
            if (this.CriteriaList.Count > 0)
            {
                if (newIndex >= 0 && newIndex < this.CriteriaList.Count)
                {
                    this.CriteriaList.Insert(newIndex, itemToReorder);
                }
                returnCode = GlobalEnumerations.ADFReturnCodes.SUCCESS;
            }
            return returnCode;
        }

        /// <summary>
        /// Converts CriteriaList into one entry of AdfCriteriaCollection at
        /// CurrentCriteriaCollectionIndex. Items are cloned, so later edits to CriteriaList do not
        /// reach the saved section.
        /// </summary>
        public void SaveCriteriaToCriteriaCollection(bool isReadBufferFlow) //false
        {
            try
            {
                List<object> criteriaGroupsList = new List<object>();
                List<object> tmpCriteriaGroup = new List<object>();
                List<object> oredCriteriaGroup = new List<object>();

                int lastAdfCriteriaGroupId = -1;
                // Barcodes count as group 0. When a list mixes items, the last item with a GroupId
                // decides the list's group.
                int currentAdfCriteriaGroupId = -1;

                foreach (object item in CriteriaList)
                {
                    List<object> currentOredCriteriaGroup = item as List<object>;
                    tmpCriteriaGroup = new List<object>();
                    oredCriteriaGroup = new List<object>();

                    //create a list containing cloned objects rather than a list with
                    foreach (object criterion in currentOredCriteriaGroup)
                    {
                        if (criterion is ADFBarcode)
                        {
                            ADFBarcode newBarcodeItem = ((ADFBarcode)criterion).Clone();
                            oredCriteriaGroup.Add(newBarcodeItem);
                            currentAdfCriteriaGroupId = 0;
                        }
                        else
                        {
                            AdfCriteriaItem newCriteriaItem = ((AdfCriteriaItem)criterion).Clone();
                            oredCriteriaGroup.Add(newCriteriaItem);
                            if (!string.IsNullOrEmpty(newCriteriaItem.GroupId))
                                currentAdfCriteriaGroupId = Convert.ToInt32(newCriteriaItem.GroupId);
                        }
                    }

                    //if this criteria isn't coming from the read buffer flow AND the ADF rule is a 2.0 rule but there is no 2D item, then create a new criteria for it
                    if (isReadBufferFlow == false && 
                        lastAdfCriteriaGroupId != -1 && 
                        lastAdfCriteriaGroupId == currentAdfCriteriaGroupId)
                    {
                        List<AdfCriteriaItem> adfCriteriaItems = new List<AdfCriteriaItem>();
                        if (Version == "2.0")
                        {

                            adfCriteriaItems = GlobalData.CriteriaLibrary.CriteriaGroupList[800].AdfCriteriaItems;
                            // Group 800 must contain an item whose Value is "2D". Otherwise Clone
                            // is called on null and the exception reaches the caller.
                            AdfCriteriaItem aci = adfCriteriaItems.Where(x => x.Value == "2D").FirstOrDefault().Clone();
                            tmpCriteriaGroup.Add(aci);
                            criteriaGroupsList.Add(tmpCriteriaGroup);
                        }
                    }

                    criteriaGroupsList.Add(oredCriteriaGroup);
                    lastAdfCriteriaGroupId = currentAdfCriteriaGroupId;
                }

                // An empty CriteriaList deletes the current section instead of storing an empty
                // one.
                if (criteriaGroupsList.Count == 0 && AdfCriteriaCollection.ContainsKey(CurrentCriteriaCollectionIndex))
                {
                    AdfCriteriaCollection.Remove(CurrentCriteriaCollectionIndex);
                }

                if (criteriaGroupsList.Count > 0)
                {
                    if (AdfCriteriaCollection.ContainsKey(this.CurrentCriteriaCollectionIndex))
                    {
                        this.AdfCriteriaCollection[this.CurrentCriteriaCollectionIndex] = criteriaGroupsList;
                    }
                    else
                    {
                        this.AdfCriteriaCollection.Add(this.CurrentCriteriaCollectionIndex, criteriaGroupsList);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void CancelCriteriaUpdates()
        {
            // A copy of the backup is assigned, so the backup stays intact for later use.
            CriteriaList = new List<Object>(CriteriaListBackUp);
        }

        public void BackUpCriteriaList()
        {
            // This is a copy of the list, so in-place edits to CriteriaList do not change the
            // backup.
            CriteriaListBackUp = new List<Object>(CriteriaList);
        }

        /// <summary>
        /// A copy of a criteria list for a cloned rule, with each inner list copied too.
        /// </summary>
        protected static List<object> CopyCriteriaList(List<object> criteria)
        {
            return criteria.Select(o => o is List<object> inner ? (object)new List<object>(inner) : o).ToList();
        }

        /// <summary>
        /// The per-rule limit is checked first, then the device-wide remainder. For example, 100
        /// used plus 20 of a 120 limit fails, because the test is strictly less than.
        /// </summary>
        public GlobalEnumerations.ADFReturnCodes ExceedCriteriaMemory(double CriteriaMemoryUsed)
        {
            GlobalEnumerations.ADFReturnCodes returnCode = GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
            if (this.CriteriaMemoryUtilized + CriteriaMemoryUsed < this.CriteriaMemory)
            {
                if (GlobalData.TotalAdfMemoryLeft < CriteriaMemoryUsed)
                {
                    returnCode = GlobalEnumerations.ADFReturnCodes.TOTAL_MEMORY_EXCEED;
                }
                else
                {
                    returnCode = GlobalEnumerations.ADFReturnCodes.SUCCESS;
                }
            }
            else
            {
                returnCode = GlobalEnumerations.ADFReturnCodes.CRITERIA_MEMORY_EXCEED;
            }
            return returnCode;
        }

        //**********************
        //Barcode Selection Functions
        //**********************
        public GlobalEnumerations.ADFReturnCodes AddSelectedBarcodes(List<ADFBarcode> barcodes)
        {
            GlobalEnumerations.ADFReturnCodes returnCode = GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;

            if (barcodes != null)
            {
                foreach (ADFBarcode barcode in barcodes)
                {                    
                    // The shared instance from BarcodeTypes is added, not the passed object.
                    // Unknown ADFValues are ignored, and duplicates are allowed.
                    if (GlobalData.BarcodeTypes.ContainsKey(barcode.ADFValue))
                    {
                        this.SelectedBarcodes.Add(GlobalData.BarcodeTypes[barcode.ADFValue]);
                    }
                }
                // SUCCESS is returned for any non-null list, even if nothing was added.
                // BarcodeTypes must be set first.
                returnCode = GlobalEnumerations.ADFReturnCodes.SUCCESS;
            }
            return returnCode;
        }

        public void RemoveBarcodes(List<ADFBarcode> barcodes)
        {
            if (barcodes != null)
            {
                foreach (ADFBarcode barcode in barcodes)
                {
                    // Matching uses List Equals semantics. Only the first occurrence of each
                    // barcode is removed.
                    if (this.SelectedBarcodes.Contains(barcode))
                    {
                        this.SelectedBarcodes.Remove(barcode);
                    }
                }
            }
        }

        public void RemoveAllBarcodes()
        {
            this.SelectedBarcodes.Clear();
        }

        //*******************************
        //Action Selection functions
        //*******************************

        //functions used for constructinge the rule byte arrays
        public GlobalEnumerations.ADFReturnCodes AddAction(ADFAction Action)
        {
            // Only actions found in the action library are accepted. Anything else returns
            // UNKNOWN_ERROR without changing the rule.
            if (this.GlobalData.ActionLibrary.GetIndexOf(Action, 0) >= 0)
            {
                // A clone is stored, and ActionAddedLast refers to that clone.
                ADFAction actionAdded = Action.Clone();
                this.ActionAddedLast = actionAdded;
                ADFActions.Add(actionAdded);
                // This records the action's own Index, not its position in ADFActions.
                LastAddedActionIndex = Action.Index;
                LastRuleOperation = GlobalEnumerations.LastRuleOperationType.ActionAdded;
                return GlobalEnumerations.ADFReturnCodes.SUCCESS;
            }
            else
            {
                return GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
            }
        }


        public GlobalEnumerations.ADFReturnCodes EditAction(int Index, ADFAction UpdatedRule)
        {
            if (Index >= 0 && ADFActions.Count > Index)
            {
                if (this.GlobalData.ActionLibrary.GetIndexOf(UpdatedRule, 0) >= 0)
                {
                    ADFAction actionEdited = ADFActions[Index];
                    // The passed object itself is stored, not a clone. The operation is recorded
                    // as ActionAdded.
                    ADFActions[Index] = UpdatedRule;
                    actionEdited = null;
                    this.ActionAddedLast = UpdatedRule;
                    this.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.ActionAdded;
                    this.LastAddedActionIndex = UpdatedRule.Index;
                    return GlobalEnumerations.ADFReturnCodes.SUCCESS;
                }
                else
                {
                    return GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
                }
            }
            else
            {
                return GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
            }

        }

        public GlobalEnumerations.ADFReturnCodes RemoveAction(int Index)
        {
            // The outer range check already implies a non-empty list, so the inner branch is
            // always taken.
            if (Index >= 0 && Index < ADFActions.Count)
            {
                if (ADFActions.Count > 0)
                {
                    ADFActions.RemoveAt(Index);
                    return GlobalEnumerations.ADFReturnCodes.SUCCESS;
                }
                else
                {
                    return GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
                }
            }
            return GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
        }

        public GlobalEnumerations.ADFReturnCodes InsertAction(int Index, ADFAction actionToInsert)
        {
            // At most 255 actions per rule. An insert beyond that reports ACTION_MEMORY_EXCEED.
            if (ADFActions.Count + 1 > 255)
            {
                return GlobalEnumerations.ADFReturnCodes.ACTION_MEMORY_EXCEED;
            }
            else
            {
                // An Index equal to Count appends at the end.
                if (Index >= 0 && Index <= ADFActions.Count)
                {
                    if (this.GlobalData.ActionLibrary.GetIndexOf(actionToInsert, 0) >= 0)
                    {

                        ADFActions.Insert(Index, actionToInsert.Clone());
                        // The list holds a clone, but ActionAddedLast holds the passed instance.
                        this.ActionAddedLast = actionToInsert;
                        this.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.ActionAdded;
                        this.LastAddedActionIndex = actionToInsert.Index;
                        return GlobalEnumerations.ADFReturnCodes.SUCCESS;
                    }
                    else
                    {
                        return GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
                    }
                }
            }

            return GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
        }

        /// <summary>
        /// Removes the current section and assumes keys 1..N with no gaps. For example, with keys
        /// 1, 2 and 3, removing 2 moves 3 into 2 and drops key 3.
        /// </summary>
        public void RemoveCriteriaFromCriteriaCollection()
        {
            try
            {
                int index = CurrentCriteriaCollectionIndex;
                if (AdfCriteriaCollection.ContainsKey(index) && AdfCriteriaCollection.Count == 1)
                {
                    AdfCriteriaCollection.Remove(index);
                    CurrentCriteriaCollectionIndex = index;
                }
                else if (AdfCriteriaCollection.ContainsKey(index) && index == AdfCriteriaCollection.Count)
                {
                    AdfCriteriaCollection.Remove(index);
                    CurrentCriteriaCollectionIndex = index - 1;
                }
                else if (AdfCriteriaCollection.ContainsKey(index) && AdfCriteriaCollection.ContainsKey(index + 1))
                {
                    CurrentCriteriaCollectionIndex = index;
                    // Each key from the current index onward takes the next key's section, and
                    // then the highest key is removed.
                    while (adfCriteriaCollection.Count() > index)
                    {
                        AdfCriteriaCollection[index] = adfCriteriaCollection[index + 1];
                        index++;

                    }
                    AdfCriteriaCollection.Remove(adfCriteriaCollection.Count());
                }
            }
            catch (Exception)
            {

            }
        }

        //A flag identifying whether this rule shows up in the Current rule dropdown on the controller
        public bool IsRuleAddedToBuffer { get; set; } = true;

        //Contains construction criteria for the Criteria group on the criteria page
        //		For example: If Code Type = UPCE or UPCA AND those code types have add-on's.
        public List<Object> CriteriaList { get; set; } = new List<Object>();

        //Contains a copy of construction criteria for the Criteria group on the criteria page, used to roll back a cancelled edit
        //		For example: If Code Type = UPCE or UPCA AND those code types have add-on's.
        public List<Object> CriteriaListBackUp { get; set; } = new List<Object>();

        //Stores a criteria selection type used to display current criteria selection type
        public string PreambleCriteriaBlockValue { get; set; } = string.Empty;

        //the actions of this rule
        public List<ADFAction> ADFActions { get; set; } = new List<ADFAction>();

    } // end AdfRuleBase
}
