/*
 * Manages one parsing category: an enable parameter, a list of rules and a fixed memory budget.
 * Once constructed with both a parameter and global data, it subscribes to the global memory
 * event. It then sums the bytes used by every rule's output fields and feeds the total into
 * MemoryUtilized, whose setter derives the available memory and percentage and raises change
 * events. IsDefault compares the current state with each rule's default outputs and with the first
 * entries of the global catalogs. Dispose removes the subscription.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace MeltaLor
{
    public class DLParsingParaCat : IDisposable
    {
        private string defaultBuffer;
        private Parameter enableDisablePara;
        private bool isEnabled;
        private bool isSupported;
        /// <summary>
        /// The budget is set once in the constructor and stays 0 when the category is unsupported.
        /// </summary>
        private double memory;
        private double memoryUtilized;

        private double memoryAvailable;
        private double _MemoryUtilizedPercentage;
        private ObservableCollection<DLParsingRule> rules = new ObservableCollection<DLParsingRule>();
        private DLParsingGlobalData globalData;
        /// <summary>
        /// This starts true and is cleared only in the constructor when the global data has simple
        /// date formats.
        /// </summary>
        private bool isCustomDateFormat = true;
        private GlobalEnumerations.DataFormattingSettings _DLSetting;

        public event EventHandler IsDefaultChanged;
        public event EventHandler MemoryAvailableChanged;
        public event EventHandler MemoryUtilizedChanged;
        public event EventHandler DLSettingChanged;
        public event EventHandler MemoryUtilizedPercentageChanged;

        public string DefaultBuffer
        {
            get { return defaultBuffer; }
            set { defaultBuffer = value; }
        }


        /// <summary>
        /// Constructor for DLParsing Catagory
        /// </summary>
        /// <param name="EnableDisable">Enable Disable Parameter object</param>
        /// <param name="GlobalData">Global Data Object</param>
        /// <param name="BufferSize">The buffer size</param>
        public DLParsingParaCat(Parameter EnableDisable, DLParsingGlobalData GlobalData, double BufferSize)
        {
            // Both arguments are required. Otherwise the category is marked unsupported, never
            // subscribes, and keeps a null global data and a zero budget.
            if (EnableDisable != null && GlobalData != null)
            {
                enableDisablePara = EnableDisable;
                globalData = GlobalData;
                isSupported = true;
                memory = BufferSize;
                // Any value other than "0", including an empty string, counts as enabled.
                isEnabled = EnableDisable.CurrentValue.Value != "0" ? true : false;
                if (globalData.SimpleDateFormats.Count > 0) isCustomDateFormat = false;
                globalData.MemoryChangedEvent += new EventHandler(globalData_MemoryChangedEvent);
                // Rules is still empty here, so the initial pass yields 0 bytes used. With a
                // positive budget, MemoryAvailable equals BufferSize and the percentage is 0.
                globalData_MemoryChangedEvent(this, new EventArgs());
            }
            else
            {
                isSupported = false;
                isEnabled = false;
            }
        }

        /// <summary>
        /// This is public and is also called directly by setters of this class, not only by the
        /// event.
        /// </summary>
        public void globalData_MemoryChangedEvent(object sender, EventArgs e)
        {
            int tmpMemUtilized = 0;

            foreach (DLParsingRule rule in rules)
            {
                foreach (DLParsingField output in rule.OutputFields)
                {
                    // A field counts one byte per two characters, with integer division. For
                    // example, a type "1" field whose value has 4 characters, with a 2-character
                    // modifier and a 2-character separator, adds 2+1+1 = 4. A 5-character value
                    // alone adds 2. A type "1" field that lacks either link falls to the last
                    // branch and counts only its own value.
                    if (output.ModifierType.Trim().ToString().Equals("1") && output.Modifier != null && output.Seperator != null) // date fields
                    {
                        tmpMemUtilized += (output.Value.Length / 2 + output.Modifier.Value.Length / 2 + output.Seperator.Value.Length / 2);
                    }
                    else if (output.ModifierType.Trim().ToString().Equals("2") && output.Modifier != null) // gender fields
                    {
                        tmpMemUtilized += (output.Value.Length / 2 + output.Modifier.Value.Length / 2);
                    }
                    else
                    {
                        tmpMemUtilized += output.Value.Length / 2;
                    }
                }
            }
            // Once the state stops being default, a first rule named "Factory Defaults" is
            // renamed. For versions 1.3, 1.8 and 1.9 this keeps IsDefault false afterwards,
            // because that check requires the name.
            if (Rules.Count > 0 && Rules[0].RuleName == "Factory Defaults" && !IsDefault)
                Rules[0].RuleName = "Untitled";
            // IsDefaultChanged fires on every recalculation, whether or not the default state
            // actually changed.
            if (IsDefaultChanged != null) IsDefaultChanged(this, EventArgs.Empty);
            // Assigned last, so the total is complete before the memory events fire.
            MemoryUtilized = tmpMemUtilized;
        }

        /// <summary>
        /// Parameter Object for enabling disabling of DL
        /// </summary>
        public Parameter EnableDisableParameter
        {
            get { return enableDisablePara; }
        }


        /// <summary>
        /// DL Data Formatting Settings
        /// </summary>
        public GlobalEnumerations.DataFormattingSettings DLSetting
        {
            get { return _DLSetting; }
            set
            {
                // The event fires after the field is updated, so handlers reading DLSetting see
                // the new value.
                bool changed = _DLSetting != value;
                _DLSetting = value;
                if (changed && DLSettingChanged != null) DLSettingChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Get/Set property for the enabling and disabling of the DL
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set 
            {
                // The field changes first, then "1" or "0" is written to the parameter.
                isEnabled = value;
                EnableDisableParameter.SetCurrentValue(isEnabled ? 1.ToString() : 0.ToString());
            }
        }

        /// <summary>
        /// Returns whether the DL Parsing is supported or not
        /// </summary>
        public bool IsSupported
        {
            get { return isSupported; }
        }

        /// <summary>
        /// Sets/Gets whether a custom date filled is selected
        /// </summary>
        public bool IsCustomDateFormat
        {
            get { return isCustomDateFormat; }
            set 
            { 
                // Setting this reruns the whole recalculation, which also raises IsDefaultChanged
                // and the memory events.
                isCustomDateFormat = value;
                globalData_MemoryChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// A function to disable DL
        /// </summary>
        public void DisableDL()
        {
            // This bypasses the IsEnabled setter and re-derives the flag from the restored default
            // with the same "0" rule the constructor uses.
            EnableDisableParameter.SetCurrentValue(EnableDisableParameter.DefaultValue.Value);
            isEnabled = EnableDisableParameter.CurrentValue.Value != "0" ? true : false;
        }

        /// <summary>
        /// Returns whether the current DL setting is default or not
        /// </summary>
        public bool IsDefault
        {
            get
            {
                // No rules at all counts as default.
                if (Rules == null || Rules.Count == 0) return true;
                
                // Only the exact strings "1.3", "1.8" and "1.9" require the first rule to be named
                // "Factory Defaults". Other versions, such as "1.10", skip this name check.
                if (GlobalData.Version == "1.3" || GlobalData.Version == "1.8" || GlobalData.Version == "1.9")
                    if (rules[0].RuleName != "Factory Defaults") return false;

                // The enable parameter must equal its default value.
                if (EnableDisableParameter.CurrentValue.Value != EnableDisableParameter.DefaultValue.Value) return false;

                foreach (DLParsingRule rule in Rules)
                {
                    // Outputs are compared by position, so the same fields in a different order
                    // are not default.
                    if (rule.DefaultOutputFields.Count != rule.OutputFields.Count) return false;

                    for (int i = 0; i < rule.OutputFields.Count; i++)
                    {
                        if (rule.DefaultOutputFields[i].Value != rule.OutputFields[i].Value) return false; 

                        // The comparison is by reference against the first date format and first
                        // separator. DateFormats and DateSeperators must be non-empty whenever the
                        // flag is set and a type "1" field exists.
                        if(GlobalData.SupportDateFormats && rule.OutputFields[i].ModifierType.Trim().Equals("1"))
                        {
                            if (rule.OutputFields[i].Modifier != GlobalData.DateFormats[0] || rule.OutputFields[i].Seperator != GlobalData.DateSeperators[0])
                                return false;
                        }

                        // Same reference check for gender fields. GenderOptions must be non-empty
                        // when the flag is set.
                        if (GlobalData.SupportGenderOptions && rule.OutputFields[i].ModifierType.Trim().Equals("2"))
                        {
                            if (rule.OutputFields[i].Modifier != GlobalData.GenderOptions[0])
                                return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Returns the total memory in the scanner that is assigned for the DL Parsing Feature
        /// </summary>
        public double Memory
        {
            get { return memory; }
        }

        /// <summary>
        /// Gets/Sets the total memory utilized
        /// </summary>
        public double MemoryUtilized
        {
            get { return memoryUtilized; }
            set 
            { 
                // MemoryUtilizedChanged fires before the percentage is updated, so its handlers
                // still read the old percentage.
                memoryUtilized = value;
                if (MemoryUtilizedChanged != null) MemoryUtilizedChanged(this, EventArgs.Empty);
                // With a budget of 100 and 25 used, available becomes 75 and the percentage 25. A
                // zero budget or a negative total skips the division, setting the percentage to 0
                // and available to the full budget.
                if (Memory > 0 && memoryUtilized >= 0)
                {
                    MemoryAvailable = Memory - memoryUtilized;
                    MemoryUtilizedPercentage = (memoryUtilized / Memory) * 100;
                }
                else
                {
                    MemoryUtilizedPercentage = 0;
                    MemoryAvailable = Memory;
                }

            }
        }
        
        /// <summary>
        /// Gets/Sets the memory available
        /// </summary>
        public double MemoryAvailable
        {
            get 
            {
                // The getter always recomputes from Memory and memoryUtilized, so a value assigned
                // through the setter only serves to raise the event.
                memoryAvailable = Memory - memoryUtilized;
                return memoryAvailable;
            }
            set 
            { 
                memoryAvailable = value;
                if (MemoryAvailableChanged != null) MemoryAvailableChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets/Sets the percentage of memory utilized
        /// </summary>
        public double MemoryUtilizedPercentage
        {
            get { return _MemoryUtilizedPercentage; }
            set 
            { 
                _MemoryUtilizedPercentage = value;
                if (MemoryUtilizedPercentageChanged != null) MemoryUtilizedPercentageChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Global Data of the DL parsing such as constants. formats, etc.
        /// </summary>
        public DLParsingGlobalData GlobalData
        {
            get { return globalData; }
            set { globalData = value; }
        }

        /// <summary>
        /// returns the String for the number formats display in ComboBox
        /// </summary>
        /// <param name="DateFormat">Date Formats Enum</param>
        /// <param name="DateSeperator">Date Seperator Enum</param>
        public string DataFormatDisplay(DLParsingField DateFormat, DLParsingField DateSeperator)
        {
            // When date formats are not supported, this returns an empty string regardless of the
            // arguments.
            if (globalData.SupportDateFormats)
            {
                string retStr = DateFormat.Name;
                string seperator = DateSeperator.Name;

                // The separator named "Space" is turned into an actual space character before the
                // length test below.
                if(seperator == "Space")
                {
                    seperator = " ";
                }

                if (seperator.Length == 1)
                {
                    // Each MM, DD and YY gets the separator appended, and the last character is
                    // dropped. For example, "MMDDYY" with "/" becomes "MM/DD/YY/" and then
                    // "MM/DD/YY".
                    retStr = retStr.Replace("MM", "MM" + seperator).Replace("DD", "DD" + seperator).Replace("YY", "YY" + seperator);
                    return retStr.Substring(0, retStr.Length - 1);
                }
                else if (seperator.StartsWith("No "))
                {
                    return retStr;
                }
                else
                {
                    // Any other multi-character separator name is shown as a label after the
                    // format.
                    return retStr + "  Seperator : " + seperator;
                }
            }
            return "";
        }

        /// <summary>
        /// Gets/Sets the collection of rules
        /// </summary>
        public ObservableCollection<DLParsingRule> Rules
        {
            get { return rules; }
            set 
            { 
                rules = value;
                // Replacing the collection recalculates at once. Later changes arrive through each
                // rule's own output-collection events.
                globalData_MemoryChangedEvent(this, new EventArgs());
            }
        }

        public void Dispose()
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method. The try also absorbs the null global data of an unsupported category.
            try { globalData.MemoryChangedEvent -= new EventHandler(globalData_MemoryChangedEvent); } catch (Exception) { }
        }
    }
}
