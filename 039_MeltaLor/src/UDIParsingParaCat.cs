/*
 * Holds one device's UDI parsing configuration: the parsing standards keyed by selection index,
 * the output and data field lists for the chosen standard, memory accounting, session timeout
 * stepping and many formatting flags, most of which raise change events. The constructor fills
 * defaults from the injected global data. Setting SelectedParsingStandardIndex runs
 * UpdateDependantProperties, which swaps the field lists and ends in RefreshMemory. RefreshMemory
 * writes OutputFields back into the selected standard and renumbers every standard's fields. It
 * then calls MemoryChangeDelegateEvent before it compares TotalMemoryUsed with Memory. IsDefault
 * and ResetUdiParsingParaCat both measure against the same global default values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using static MeltaLor.GlobalEnumerations;


namespace MeltaLor
{
    /// <summary>
    /// Contains the UDIParsingPara along with some of the common formats and Memory parameters. 
    /// See <seealso cref="UDIParsingPara"/>.
    /// </summary>
    public class UDIParsingParaCat
    {
        /// <summary>
        /// Threshold used by the MemoryUtilizedPercentage setter with &gt;=, so a floored
        /// percentage of exactly 75 already counts as critical.
        /// </summary>
        private int critialPointPercentage = 75;

        /// <summary>
        /// Stays false when the constructor returns early for missing global data or an empty
        /// standards dictionary; it is set to true only as the constructor's last step.
        /// </summary>
        private bool isSupported = false;
        private bool isCriticalPoint = false;
        private bool isUdiRulesPresent = false;
        private bool isUndecodableRulesPresent = false;
        private bool isUndecodableDigitalLinkRulesPresent = false;

        /// <summary>
        /// Total UDI buffer size, written once through the private Memory setter in the
        /// constructor; the other memory figures are derived from it and from MemoryUtilized.
        /// </summary>
        private double memory = 0f; // Initial is zero. Once data is read must be set
        private double memoryAvailable = 0f;
        private double memoryUtilized = 0f;
        private double memoryUtilizedPercentage = 0f;
        private double memoryTotalUsed = 0;

        /// <summary>
        /// The SessionTimeOut setter copies the current value into prevSessionTimeOut before
        /// overwriting it, so the two fields give the direction of the latest change used to pick
        /// an increment range.
        /// </summary>
        private double sessionTimeOut = 0;
        private double prevSessionTimeOut = 0;
        private double sessionTimeOutIncrement = 0;
        private double sessionTimeOutLowerRange = 0;

        private double prioritizationTime = 0.0;
        private IUDIParsingGlobalData globalData;

        /// <summary>
        /// -1 means no standard is selected; IsGS1DigitalLinkConfig, ReorderRules and
        /// UpdateDependantProperties all branch on this value.
        /// </summary>
        private int parsingStandardIndex = -1;

        /// <summary>
        /// Both start at 1. Setting the mode equal to digitalLinkModeDefault turns Enable2DPriority
        /// off, and any other mode turns it on.
        /// </summary>
        private int selectedDigitalLinkMode = 1;
        private int digitalLinkModeDefault = 1;
        private bool enable2DPriority = true;

        private DataFormattingSettings udiSetting;

        /// <summary>
        /// Keys are the values assigned to SelectedParsingStandardIndex; SelectedParsingStandard
        /// falls back to the first entry when the current index is not a key.
        /// </summary>
        private Dictionary<int, UDIStandard> parsingStandards = new Dictionary<int, UDIStandard>();

        private ObservableCollection<UDIStandard> parsingStandardsRestorePoint = new ObservableCollection<UDIStandard>();
        private ObservableCollection<UDIParsingField> outputFieldsCollection = new ObservableCollection<UDIParsingField>();
        private ObservableCollection<UDIParsingField> dataFieldsClone = new ObservableCollection<UDIParsingField>();
        /// <summary>
        /// The two separator lists start null and are built once, on first read, by their property
        /// getters.
        /// </summary>
        private ObservableCollection<UDIParsingField> separatorFieldsClone;
        private ObservableCollection<UDIParsingField> separatorFieldsGS1DLClone;
        private ObservableCollection<UDIOtherSettingsOption> decimalPointContentOptions;
        private ObservableCollection<UDIOtherSettingsOption> discardBarcodesOptions;

        /// <summary>
        /// Indicates whether GS1 Digital Link is selected or enabled in the parsing standards.
        /// </summary>
        /// <returns></returns>
        public bool IsGS1DigitalLinkConfig()
        {
            // Despite its name, this local is the method's result: true when digital link is in
            // use, found by attribute ID when nothing is selected or by index 5 when something is.
            bool isIncomplete = false;
            if (SelectedParsingStandardIndex == -1)
            {
                // With no selection, every enabled standard is checked and the attribute ID string
                // is matched exactly; disabled standards are ignored.
                List<string> attributeIDs = Enumerable.ToList(ParsingStandards.Values.Where(o => o.IsEnabled)
                        .Select(o => o.AttributeID));
                if (attributeIDs != null && attributeIDs.Contains("2373"))
                {
                    isIncomplete = true;
                }
            }
            else
            {
                if (SelectedParsingStandardIndex == 5) // 5 is parsing standard index for gs1 digital link
                {
                    isIncomplete = true;
                }
            }
            return isIncomplete;
        }

        /// <summary>
        /// List of GS1 digital link datasets in selected Parsing standard.
        /// </summary>
        /// <returns></returns>
        public List<UDIParsingField> GS1DigitalLinkDataSetInParsingStandard()
        {
            try
            {
                // Takes the first enabled standard in dictionary enumeration order, not
                // SelectedParsingStandard. It returns null when no standard is enabled and also
                // when any exception is raised during the lookup.
                if (ParsingStandards.Values.Where(o => o.IsEnabled).FirstOrDefault() != null)
                {
                    return ParsingStandards.Values.Where(o => o.IsEnabled).FirstOrDefault().DataSet;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private bool includeParanthesisInAI = false;
        private bool includeNumberInAI = false;
        private bool includeParanthesisInAIForGS1DL = false;
        /// <summary>
        /// Unlike the other include flags this one starts true, and both IsDefault and the reset
        /// treat true as its default.
        /// </summary>
        private bool includeNumberInAIForGS1DL = true;
        private int sendAllAIDelimiter = -1;
        private bool changedFromModeList;
        private bool ischangeDateFieldDate;
        /// <summary>
        /// Starts true; IsDefault reports a non-default state when it is false, and the reset puts
        /// it back to true.
        /// </summary>
        private bool isChangeDataTransmissionOptionGs1DigitalLink = true;
        private int replaceDecimalPointsValue = 0;
        private bool isSwitchedBetweenUDIRules = false;
        private int discardBarcodesNotMatchingWithUdiRuleValue = 0;
        /// <summary>
        /// These starting values are replaced by the global defaults in ResetUdiParsingParaCat
        /// whenever DiscardBarcodes settings exist.
        /// </summary>
        private int discardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue = 2;

        private bool iccBBAIncludeIdentifier = false;
        private bool bloodBagIncludeIdentifier = false;
        private bool hibccIncludeIdentifier = false;
        private bool isGS1DLResetCalled = false;
        private bool changeDataTransmissionOption = false;
        private bool sendAllAis = false;

        /// <summary>
        /// Used to notify any modification to the UDISettings class.
        /// </summary>
        public event EventHandler UDISettingChanged;
        /// <summary>
        /// Used to notify any modification to the Memory parameter of UDIParsingParaCat.
        /// </summary>
        public event EventHandler MemoryChanged;
        /// <summary>
        /// Used to notify any modification to the MemoryAvailable parameter of UDIParsingParaCat.
        /// </summary>
        public event EventHandler MemoryAvailableChanged;
        /// <summary>
        /// Used to notify any modification to the MemoryUtilized parameter of UDIParsingParaCat.
        /// </summary>
        public event EventHandler MemoryUtilizedChanged;
        /// <summary>
        /// Used to notify any modification to the MemoryUtilizedPercentage parameter of UDIParsingParaCat.
        /// </summary>
        public event EventHandler MemoryUtilizedPercentageChanged;
        /// <summary>
        /// Used to notify any modification to the IsCriticalPoint parameter of UDIParsingParaCat.
        /// </summary>
        public event EventHandler IsCriticalPointChanged;
        /// <summary>
        /// Used to notify any modification to the SelectedParsingStandardIndex of UDIParsingParaCat.
        /// </summary>
        public event EventHandler SelectedParsingStandardIndexChanged;
        /// <summary>
        /// Used to notify any modification to the SelectedDigitalLinkMode of UDIParsingParaCat.
        /// </summary>
        public event EventHandler SelectedDigitalLinkModeChanged;
        /// <summary>
        /// Used to notify any modification to the Enable2DPriority of UDIParsingParaCat.
        /// </summary>
        public event EventHandler Enable2DPriorityChanged;
        /// <summary>
        /// Used to notify any modification to the SessionTimeOutIncrement of UDIParsingParaCat.
        /// </summary>
        public event EventHandler SessionTimeOutIncrementChanged;
        /// <summary>
        /// Used to notify any modification to the SessionTimeOut of UDIParsingParaCat.
        /// </summary>
        public event EventHandler SessionTimeOutChanged;
        /// <summary>
        /// Used to notify any modification to the SessionTimeOutLowerRange of UDIParsingParaCat.
        /// </summary>
        public event EventHandler SessionTimeOutLowerRangeChanged;
        /// <summary>
        /// Used to notify when Reset to Defaults is called for UDIParsingParaCat to update the UI Accordingly.
        /// </summary>
        public event EventHandler IsResetToDefault;

        /// <summary>
        /// The object is passed by reference, so a handler may reassign its argument. RefreshMemory
        /// passes a local copy of this, so a reassignment never replaces the instance that raised
        /// the event.
        /// </summary>
        public delegate void MemoryChangeDelegate(ref UDIParsingParaCat udiParaCat);
        /// <summary>
        /// Used to notify MemoryChanges.
        /// </summary>
        public event MemoryChangeDelegate MemoryChangeDelegateEvent;

        /// <summary>
        /// Used to say IsDefault for UDIParsingParaCat. Returns if all other settings are default.
        /// </summary>
        public bool IsDefault
        {
            // The checks run in a fixed order and stop at the first decision, so an earlier return
            // hides every later comparison.
            get
            {
                if (UndecodableRulesPresent)
                {
                    return false;
                }
                if (UndecodableDigitalLinkRulesPresent)
                {
                    return false;
                }
                if (SelectedParsingStandard != null)
                {
                    // An enabled standard at index 5 counts as a user change even when its own
                    // fields match the defaults.
                    if (SelectedParsingStandard.Index == 5) // digital link
                    {
                        if (SelectedParsingStandard.IsEnabled)
                        {
                            return false;
                        }
                    }
                }
                // When UDISetting is none of these six formats, the remaining settings are not
                // compared and the state counts as default.
                if (UDISetting != DataFormattingSettings.UDI && UDISetting != DataFormattingSettings.UDI_GS1 && UDISetting != DataFormattingSettings.UDI_BLOODBAG && UDISetting != DataFormattingSettings.UDI_DIGITAL_LINK && UDISetting != DataFormattingSettings.UDI_BASIC && UDISetting != DataFormattingSettings.COMPLEX_DATA)
                {
                    return true;
                }
                // The session timeout default comes from the selected standard's entry, or from
                // the option marked default when that standard has none.
                if (SelectedParsingStandardSessionTimeOut != null)
                {
                    if (SessionTimeOut != SelectedParsingStandardSessionTimeOut.DefaultValue)
                    {
                        return false;
                    }
                }
                if (globalData.GlobalSettings.PrioritizationTime != null)
                {
                    if (PrioritizationTime != globalData.GlobalSettings.PrioritizationTime.DefaultValue)
                    {
                        return false;
                    }
                }
                // The default combination is no parentheses or numbers in AIs for the plain
                // standards, and numbers but no parentheses for digital link, matching the values
                // the reset writes.
                if (IncludeParanthesisInAI == true || IncludeNumberInAI == true || IncludeParanthesisInAIForGS1DL == true || IncludeNumberInAIForGS1DL == false)
                {
                    return false;
                }
                if (ChangeDateFieldDate == true)
                {
                    return false;
                }
                if (ChangeDataTransmissionOption == true)
                {
                    return false;
                }
                if (ChangeDataTransmissionOptionGs1DigitalLink == false)
                {
                    return false;
                }
                if (ICCBBAIncludeIdentifier == true)
                {
                    return false;
                }
                if (BloodBagIncludeIdentifier == true)
                {
                    return false;
                }
                if (HIBCCIncludeIdentifier == true)
                {
                    return false;
                }
                if (globalData.GlobalSettings.FieldFormat != null)
                {
                    if (ReplaceDecimalPointsValue != globalData.GlobalSettings.FieldFormat.DecimalPointDefaultValue)
                    {
                        return false;
                    }
                }
                if (globalData.GlobalSettings.DiscardBarcodes != null)
                {
                    if (DiscardBarcodesNotMatchingWithUdiRuleValue != globalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesDefaultValue)
                    {
                        return false;
                    }
                }
                if (globalData.GlobalSettings.DiscardBarcodes != null)
                {
                    if (DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue != globalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesGs1DigiLinkDefaultValue)
                    {
                        return false;
                    }
                }
                // The mode is compared with the fixed field digitalLinkModeDefault; the
                // DigitalLinkSettings object is only checked for presence.
                if (globalData.GlobalSettings.DigitalLinkSettings != null)
                {
                    if (SelectedDigitalLinkMode != digitalLinkModeDefault)
                    {
                        return false;
                    }
                }
                // Each standard is asked whether it is default. Index 5 is passed the current
                // digital link mode and every other standard is passed 0, and any enabled standard
                // makes the whole state non-default.
                int digitalLink = 0;
                foreach (UDIStandard parsingStandard in ParsingStandards.Values)
                {
                    if (parsingStandard.Index == 5) // GS1 Digital LINK Index -> 5
                    {
                        digitalLink = SelectedDigitalLinkMode;
                    }
                    else
                    {
                        digitalLink = 0;
                    }
                    if (parsingStandard.IsEnabled || !parsingStandard.IsDefault(GlobalData, digitalLink))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public bool IsSwitchedBetweenUDIRules
        {
            get
            {
                return isSwitchedBetweenUDIRules;
            }
            set
            {
                isSwitchedBetweenUDIRules = value;
            }
        }

        /// <summary>
        /// True if Reader Software supports UDI
        /// </summary>
        public bool IsSupported
        {
            get
            {
                return isSupported;
            }
        }

        /// <summary>
        /// Used to say <see cref="UDI"/> if changed from Modes and chainging to UDI neet to set this to false.
        /// </summary>
        public bool ChangedFromModeList
        {
            get
            {
                return changedFromModeList;
            }
            set
            {
                changedFromModeList = value;
            }
        }

        /// <summary>
        /// Backed by isUdiRulesPresent; no member of this class reads or writes it except this
        /// property.
        /// </summary>
        public bool IsRulesPresentInHexBuffer
        {
            get
            {
                return isUdiRulesPresent;
            }
            set
            {
                isUdiRulesPresent = value;
            }
        }

        /// <summary>
        /// UDI memory is global and always returns UDI memory.
        /// </summary>
        public double Memory
        {
            get
            {
                return memory;
            }
            // Private, so only this class can change the buffer size; the constructor sets it
            // before any handler can subscribe.
            private set
            {
                memory = value;

                if (MemoryChanged != null)
                {
                    MemoryChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// UDI memory available.
        /// </summary>
        public double MemoryAvailable
        {
            get
            {
                // The getter recomputes the value from Memory and MemoryUtilized and overwrites
                // the field, so a value written through the setter is replaced on the next read.
                // For example, Memory 1000 and utilized 300 give 700.
                memoryAvailable = (Memory - MemoryUtilized);
                return memoryAvailable;
            }
            set
            {
                memoryAvailable = value;

                if (MemoryAvailableChanged != null)
                {
                    MemoryAvailableChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// UDI memory utilized.
        /// </summary>
        public double MemoryUtilized
        {
            get
            {
                return memoryUtilized;
            }
            set
            {

                // Storing the new value here updates MemoryAvailable, MemoryUtilizedPercentage and
                // IsCriticalPoint. Their events fire in the order available, critical point,
                // percentage, and MemoryUtilizedChanged fires last.
                memoryUtilized = value;
                // Example: Memory 2048 and utilized 1600 give available 448 and percentage
                // Floor(78.125) = 78, which sets IsCriticalPoint. A zero Memory or a negative
                // utilization takes the else branch instead, which avoids dividing by zero.
                if (Memory > 0 && memoryUtilized >= 0)
                {
                    MemoryAvailable = (Memory - memoryUtilized);
                    MemoryUtilizedPercentage = Math.Floor(((memoryUtilized / Memory) * (double)(100)));
                }
                else
                {
                    // Here the whole buffer is reported as free and the percentage drops to 0,
                    // which also clears IsCriticalPoint.
                    MemoryAvailable = Memory;
                    MemoryUtilizedPercentage = 0;
                }

                if (MemoryUtilizedChanged != null)
                {
                    MemoryUtilizedChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Memory used in percentage.
        /// The slider is set if UDI device is greater than 75 percent.
        /// </summary>
        public double MemoryUtilizedPercentage
        {
            get
            {
                return memoryUtilizedPercentage;
            }
            set
            {
                memoryUtilizedPercentage = value;
                // Recomputed on every write, even when the percentage is unchanged, so
                // IsCriticalPointChanged fires each time.
                IsCriticalPoint = (memoryUtilizedPercentage >= critialPointPercentage);

                if (MemoryUtilizedPercentageChanged != null)
                {
                    MemoryUtilizedPercentageChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// UDI memory total used.
        /// </summary>
        public double TotalMemoryUsed
        {
            get
            {
                // Nothing in this class writes this value. RefreshMemory reads it after raising
                // MemoryChangeDelegateEvent, so a handler that updates it must do so during that
                // event.
                return memoryTotalUsed;
            }
            set
            {
                memoryTotalUsed = value;
            }
        }

        /// <summary>
        /// If used Memory exceeds 75% this flag is set.
        /// </summary>
        public bool IsCriticalPoint
        {
            get
            {
                return isCriticalPoint;
            }
            set
            {
                // There is no comparison with the old value, so subscribers get the event on every
                // write, including writes of the same value.
                isCriticalPoint = value;

                if (IsCriticalPointChanged != null)
                {
                    IsCriticalPointChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// If undecodable rules are present setting flag to true
        /// </summary>
        public bool UndecodableRulesPresent
        {
            get
            {
                return isUndecodableRulesPresent;
            }
            set
            {
                isUndecodableRulesPresent = value;
            }
        }

        /// <summary>
        /// If undecodable digital link rules are present setting flag to true
        /// </summary>
        public bool UndecodableDigitalLinkRulesPresent
        {
            get
            {
                return isUndecodableDigitalLinkRulesPresent;
            }
            set
            {
                isUndecodableDigitalLinkRulesPresent = value;
            }
        }

        public bool IncludeParanthesisInAI
        {
            get
            {
                return includeParanthesisInAI;
            }
            set
            {
                includeParanthesisInAI = value;
            }
        }

        public bool IncludeNumberInAI
        {
            get
            {
                return includeNumberInAI;
            }
            set
            {
                includeNumberInAI = value;
            }
        }

        public bool IncludeParanthesisInAIForGS1DL
        {
            get
            {
                return includeParanthesisInAIForGS1DL;
            }
            set
            {
                includeParanthesisInAIForGS1DL = value;
            }
        }

        public bool IncludeNumberInAIForGS1DL
        {
            get { return includeNumberInAIForGS1DL; }
            set { includeNumberInAIForGS1DL = value; }
        }

        public bool ChangeDateFieldDate
        {
            get
            {
                return ischangeDateFieldDate;
            }
            set
            {
                ischangeDateFieldDate = value;
            }
        }

        public bool ICCBBAIncludeIdentifier
        {
            get
            {
                return iccBBAIncludeIdentifier;
            }
            set
            {
                iccBBAIncludeIdentifier = value;
            }
        }

        public bool BloodBagIncludeIdentifier
        {
            get
            {
                return bloodBagIncludeIdentifier;
            }
            set
            {
                bloodBagIncludeIdentifier = value;
            }
        }

        public bool HIBCCIncludeIdentifier
        {
            get
            {
                return hibccIncludeIdentifier;
            }
            set
            {
                hibccIncludeIdentifier = value;
            }
        }

        public bool ChangeDataTransmissionOption
        {
            get
            {
                return changeDataTransmissionOption;
            }
            set
            {
                changeDataTransmissionOption = value;
            }
        }

        public bool ChangeDataTransmissionOptionGs1DigitalLink
        {
            get
            {
                return isChangeDataTransmissionOptionGs1DigitalLink;
            }
            set
            {
                isChangeDataTransmissionOptionGs1DigitalLink = value;
            }
        }

        public bool SendAllAIs
        {
            get
            {
                return sendAllAis;
            }
            set
            {
                sendAllAis = value;
            }
        }

        public int SendAllAIDelimiter
        {
            get
            {
                return sendAllAIDelimiter;
            }
            set
            {
                sendAllAIDelimiter = value;
            }
        }

        /// <summary>
        /// Session Time Out.
        /// </summary>
        public double SessionTimeOut
        {
            get
            {
                return sessionTimeOut;
            }
            set
            {
                // The old value is kept first because the range search below needs the direction
                // of the change.
                prevSessionTimeOut = sessionTimeOut;
                sessionTimeOut = value;

                // Subscribers are notified before SessionTimeOutIncrement and
                // SessionTimeOutLowerRange are recalculated, so inside this handler they still
                // show the previous range.
                SessionTimeOutChanged?.Invoke(this, EventArgs.Empty);

                // Writing the same value again leaves the increment and lower range as they were.
                if (prevSessionTimeOut != sessionTimeOut)
                {
                    if (SelectedParsingStandardSessionTimeOut.IncrementRanges != null)
                    {
                        foreach (UDISessionTimeRange sessionTimeRange in SelectedParsingStandardSessionTimeOut.IncrementRanges)
                        {
                            // Rising values match ranges as [min, max) and falling values as (min,
                            // max], so a boundary belongs to the upper range going up and to the
                            // lower range going down. With ranges 0–60 step 5 and 60–300 step 30,
                            // rising to 60 picks step 30 and lower bound 60, while falling to 60
                            // picks step 5 and lower bound 0.
                            if (sessionTimeOut > prevSessionTimeOut)
                            {
                                if (sessionTimeOut >= sessionTimeRange.RangeMin && sessionTimeOut < sessionTimeRange.RangeMax)
                                {
                                    SessionTimeOutIncrement = sessionTimeRange.RangeIncrement;
                                    SessionTimeOutLowerRange = sessionTimeRange.RangeMin;
                                    // The first matching range wins. If no range matches, both
                                    // derived values keep their previous settings.
                                    return;
                                }
                            }
                            else
                            {
                                if (sessionTimeOut > sessionTimeRange.RangeMin && sessionTimeOut <= sessionTimeRange.RangeMax)
                                {
                                    SessionTimeOutIncrement = sessionTimeRange.RangeIncrement;
                                    SessionTimeOutLowerRange = sessionTimeRange.RangeMin;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Session Time Out Increment
        /// </summary>
        public double SessionTimeOutIncrement
        {
            get
            {
                return sessionTimeOutIncrement;
            }
            set
            {
                sessionTimeOutIncrement = value;

                if (SessionTimeOutIncrementChanged != null)
                {
                    SessionTimeOutIncrementChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Session Time Out Lower Range
        /// </summary>
        public double SessionTimeOutLowerRange
        {
            get
            {
                return sessionTimeOutLowerRange;
            }
            set
            {
                sessionTimeOutLowerRange = value;

                if (SessionTimeOutLowerRangeChanged != null)
                {
                    SessionTimeOutLowerRangeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Prioritization Time.
        /// </summary>
        public double PrioritizationTime
        {
            get
            {
                return prioritizationTime;
            }
            set
            {
                prioritizationTime = value;
            }
        }

        /// <summary>
        /// GS1 Digital LINK Mode.
        /// </summary>
        public int SelectedDigitalLinkMode
        {
            get
            {
                return selectedDigitalLinkMode;
            }
            set
            {
                selectedDigitalLinkMode = value;

                // SelectedDigitalLinkModeChanged fires before Enable2DPriority is recalculated, so
                // handlers see the old priority value.
                SelectedDigitalLinkModeChanged?.Invoke(this, EventArgs.Empty);


                // With the default mode of 1, priority is turned off; any other mode, including
                // -1, turns it on and raises Enable2DPriorityChanged.
                if (selectedDigitalLinkMode == digitalLinkModeDefault)
                {
                    Enable2DPriority = false;
                }
                else
                {
                    Enable2DPriority = true;
                }
            }
        }

        /// <summary>
        /// Enable 2D Priority.
        /// </summary>
        public bool Enable2DPriority
        {
            get
            {
                return enable2DPriority;
            }
            set
            {
                enable2DPriority = value;

                Enable2DPriorityChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Seleceted parsing standards.
        /// </summary>
        public int SelectedParsingStandardIndex
        {
            get
            {
                return parsingStandardIndex;
            }
            set
            {
                // The old index must be captured before the overwrite so UpdateDependantProperties
                // can save the outgoing standard's fields. If that call throws, the new index
                // stays stored and the change event is not raised.
                int previousIndex = parsingStandardIndex;
                parsingStandardIndex = value;

                UpdateDependantProperties(previousIndex, parsingStandardIndex);

                SelectedParsingStandardIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public UDISessionTimeout SelectedParsingStandardSessionTimeOut
        {
            get
            {
                // SingleOrDefault throws when more than one entry matches. With index -1 the
                // predicate is false for every entry, so the lookup goes straight to the fallback.
                UDISessionTimeout sessionTimeout = GlobalData.GlobalSettings.SessionTimeOut.Where(o => SelectedParsingStandardIndex > -1 && o.StandardIndex == SelectedParsingStandard.Index).SingleOrDefault();

                if (sessionTimeout == null)
                {
                    // This fallback returns null when no option is marked default, and throws when
                    // several are.
                    sessionTimeout = GlobalData.GlobalSettings.SessionTimeOut.Where(o => o.IsDefaultOption).SingleOrDefault();
                }
                return sessionTimeout;
            }
        }

        public UDIStandard SelectedParsingStandard
        {
            get
            {
                if (ParsingStandards.ContainsKey(SelectedParsingStandardIndex))
                {
                    return ParsingStandards[SelectedParsingStandardIndex];
                }
                else
                {
                    // With index -1, or any index that is not a key, the first entry in
                    // enumeration order is used; an empty dictionary makes First throw.
                    return ParsingStandards.First().Value;
                }
            }
        }

        /// <summary>
        /// UDI settings read from the XML.
        /// No point in having a data model object just for it.
        /// </summary>
        public IUDIParsingGlobalData GlobalData
        {
            get
            {
                return globalData;
            }
            private set
            {
                globalData = value;
            }
        }

        public bool IsGS1DLResetCalled
        {
            get
            {
                return isGS1DLResetCalled;
            }
            set
            {
                isGS1DLResetCalled = value;
            }
        }

        /// <summary>
        /// Holds the UDI setting
        /// </summary>
        public DataFormattingSettings UDISetting
        {
            get
            {
                return udiSetting;
            }
            set
            {
                // Unlike most setters here, this one raises its event only when the value actually
                // differs.
                bool hasChanged = udiSetting != value;
                udiSetting = value;

                if (hasChanged && UDISettingChanged != null)
                {
                    UDISettingChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Parsing standards loaded from udi rules.
        /// </summary>
        public Dictionary<int, UDIStandard> ParsingStandards
        {
            get
            {
                return parsingStandards;
            }
            set
            {
                parsingStandards = value;
            }
        }

        /// <summary>
        /// Output fields selected for the particular standard.
        /// </summary>
        public ObservableCollection<UDIParsingField> OutputFields
        {
            get
            {
                return outputFieldsCollection;
            }
            set
            {
                outputFieldsCollection = value;
            }
        }

        /// <summary>
        /// Orange Section parsing Field
        /// </summary>
        public ObservableCollection<UDIParsingField> ParsingStandardDataFields
        {
            get
            {
                return dataFieldsClone;
            }
            set
            {
                dataFieldsClone = value;
            }
        }

        /// <summary>
        /// Orange Section parsing Field
        /// </summary>
        public ObservableCollection<UDIParsingField> ParsingStandardSeparatorFields
        {
            get
            {
                // The list is built once from ShallowCopy results of the global separators. Later
                // changes to the global list are not reflected, and a missing global list yields
                // an empty collection.
                if (separatorFieldsClone == null)
                {
                    separatorFieldsClone = new ObservableCollection<UDIParsingField>();

                    if (GlobalData.CommonFormats.FieldSeperators != null)
                    {
                        foreach (UDIParsingField field in GlobalData.CommonFormats.FieldSeperators)
                        {
                            UDIParsingField sepField = field.ShallowCopy();
                            separatorFieldsClone.Add(sepField);
                        }
                    }
                }

                return separatorFieldsClone;
            }
        }

        /// <summary>
        /// Orange Section parsing Field
        /// </summary>
        public ObservableCollection<UDIParsingField> ParsingStandardSeparatorFieldsForGS1DL
        {
            get
            {
                if (separatorFieldsGS1DLClone == null)
                {
                    separatorFieldsGS1DLClone = new ObservableCollection<UDIParsingField>();

                    if (GlobalData.CommonFormats.FieldSeperators != null)
                    {
                        foreach (UDIParsingField field in GlobalData.CommonFormats.FieldSeperators)
                        {
                            // Entries whose FieldValue equals this literal are left out of the
                            // digital link separator list only; the list otherwise matches
                            // ParsingStandardSeparatorFields.
                            if (field.FieldValue != "0000")
                            {
                                UDIParsingField sepField = field.ShallowCopy();
                                separatorFieldsGS1DLClone.Add(sepField);
                            }
                        }
                    }
                }

                return separatorFieldsGS1DLClone;
            }
        }

        public ObservableCollection<UDIOtherSettingsOption> DecimalPointContentOptions
        {
            get
            {
                return decimalPointContentOptions;
            }
            set
            {
                decimalPointContentOptions = value;
            }
        }

        public ObservableCollection<UDIOtherSettingsOption> DiscardBarcodesOptions
        {
            get
            {
                return discardBarcodesOptions;
            }
            set
            {
                discardBarcodesOptions = value;

            }
        }

        public int ReplaceDecimalPointsValue
        {
            get
            {
                return replaceDecimalPointsValue;
            }
            set
            {
                replaceDecimalPointsValue = value;
            }
        }

        public int DiscardBarcodesNotMatchingWithUdiRuleValue
        {
            get
            {
                return discardBarcodesNotMatchingWithUdiRuleValue;
            }
            set
            {
                discardBarcodesNotMatchingWithUdiRuleValue = value;
            }
        }

        public int DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue
        {
            get
            {
                return discardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue;
            }
            set
            {
                discardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue = value;
            }
        }


        /// <summary>
        /// Initialize the UDISetting with the available Memory sizes for each Reader.
        /// </summary>
        /// <param name="globalData">UDIParsingGlobalData</param>
        /// <param name="standards">UDIStandards</param>
        /// <param name="bufferSize">Memory allocated for UDI Parsing</param>
        public UDIParsingParaCat(IUDIParsingGlobalData globalData, Dictionary<int, UDIStandard> standards, int bufferSize)
        {

            // On this early return globalData stays null and ParsingStandards keeps its empty
            // default, so members that read GlobalData will fail on this instance. A null
            // standards argument throws here instead.
            if (globalData == null || !standards.Any())
            {
                isSupported = false;
                return;
            }
            this.globalData = globalData;
            // Memory is set before any handler can subscribe, so this MemoryChanged call reaches
            // nobody.
            Memory = bufferSize;
            ParsingStandards = standards;

            // Only a dictionary holding a single standard at index 5 gets an automatic selection,
            // which runs UpdateDependantProperties and RefreshMemory during construction. Every
            // other case leaves the index at -1.
            if (ParsingStandards.Count == 1)
            {
                if (ParsingStandards.FirstOrDefault().Value.Index == 5) // If only GS1 DL standard present it is set as default
                {
                    SelectedParsingStandardIndex = 5;
                }
            }

            if (SelectedParsingStandardSessionTimeOut != null)
            {
                // Going through the setter also works out the increment and lower range for the
                // default value, because it differs from the initial 0 unless the default is 0.
                SessionTimeOut = SelectedParsingStandardSessionTimeOut.DefaultValue;
            }
            if (globalData.GlobalSettings.PrioritizationTime != null)
            {
                PrioritizationTime = globalData.GlobalSettings.PrioritizationTime.DefaultValue;
            }
            // Writing the default mode through the property also sets Enable2DPriority to false.
            SelectedDigitalLinkMode = digitalLinkModeDefault;
            if (globalData.GlobalSettings.FieldFormat != null)
            {
                // Each option is replaced by its Clone result in a fresh collection, so this
                // instance holds its own option objects rather than the global ones.
                DecimalPointContentOptions = new ObservableCollection<UDIOtherSettingsOption>(globalData.GlobalSettings.FieldFormat.DecimalPointContentOptions.Select(x => x.Clone()));
            }
            if (globalData.GlobalSettings.DiscardBarcodes != null)
            {
                DiscardBarcodesOptions = new ObservableCollection<UDIOtherSettingsOption>(globalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesOptions.Select(x => x.Clone()));
            }
            isSupported = true;
        }

        /// <summary>
        /// Resets the parsing standards, output fields and other UDI settings to their defaults.
        /// </summary>
        public void ResetUdiParsingParaCat()
        {
            // The flag is raised for the whole reset, so handlers of events fired during it,
            // including IsResetToDefault, can tell that a digital link reset is running. It is
            // cleared at the end.
            if (SelectedParsingStandardIndex == 5)
            {
                IsGS1DLResetCalled = true;
            }
            foreach (UDIStandard parsingStandard in ParsingStandards.Values)
            {
                parsingStandard.ResetUdiStandard();
            }

            OutputFields.Clear();
            // This sets the timeout to -1. The setter uses SelectedParsingStandardSessionTimeOut
            // to look up a range for that value.
            SessionTimeOut = Convert.ToInt32("-1");

            if (globalData.GlobalSettings.PrioritizationTime != null)
            {
                PrioritizationTime = globalData.GlobalSettings.PrioritizationTime.DefaultValue;
            }
            // The field is written directly, so no mode event fires and Enable2DPriority is not
            // recalculated from it. A mode other than -1 is kept as it is.
            if (selectedDigitalLinkMode == -1)
            {
                selectedDigitalLinkMode = digitalLinkModeDefault;
            }
            // Set to true whatever the mode, which is the opposite of what the mode setter gives
            // for the default mode.
            Enable2DPriority = true;
            IncludeParanthesisInAI = false;
            IncludeNumberInAI = false;
            IncludeParanthesisInAIForGS1DL = false;
            IncludeNumberInAIForGS1DL = true;
            ICCBBAIncludeIdentifier = false;
            BloodBagIncludeIdentifier = false;
            HIBCCIncludeIdentifier = false;
            ChangeDataTransmissionOption = false;
            ChangeDataTransmissionOptionGs1DigitalLink = true;
            ChangeDateFieldDate = false;
            if (globalData.GlobalSettings.FieldFormat != null)
            {
                DecimalPointContentOptions = new ObservableCollection<UDIOtherSettingsOption>(globalData.GlobalSettings.FieldFormat.DecimalPointContentOptions.Select(x => x.Clone()));
                ReplaceDecimalPointsValue = globalData.GlobalSettings.FieldFormat.DecimalPointDefaultValue;
            }
            if (globalData.GlobalSettings.DiscardBarcodes != null)
            {
                DiscardBarcodesOptions = new ObservableCollection<UDIOtherSettingsOption>(globalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesOptions.Select(x => x.Clone()));
                DiscardBarcodesNotMatchingWithUdiRuleValue = globalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesDefaultValue;
                DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue = globalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesGs1DigiLinkDefaultValue;
            }
            // The comparison is with the enum's zero value; only a non-zero setting leads to
            // ReorderRules and the memory event.
            if (UDISetting != 0)
            {
                RefreshMemory();
            }

            // Raised after every value has been restored and while IsGS1DLResetCalled is still
            // true.
            IsResetToDefault?.Invoke(this, EventArgs.Empty);

            if (SelectedParsingStandardIndex == 5)
            {
                IsGS1DLResetCalled = false;
            }
        }

        public void RemoveRule(int ruleIndex)
        {
            // SelectedParsingStandard decides whether anything was removed. Memory is refreshed
            // only on a change, and the return code of RefreshMemory is not used here.
            bool hasDataSetChanged = SelectedParsingStandard.RemoveRule(ruleIndex);

            if (hasDataSetChanged)
            {
                RefreshMemory();
            }
        }

        public UDIReturnCodes RefreshMemory()
        {
            // Reordering first makes sure the selected standard's DataSet and every field Index
            // are current before memory handlers run.
            ReorderRules();

            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invocation.
            MemoryChangeDelegate memoryChangeDelegate = MemoryChangeDelegateEvent;
            if (memoryChangeDelegate != null)
            {
                UDIParsingParaCat refUDIParaCatObj = this;
                memoryChangeDelegate(ref refUDIParaCatObj);
            }

            // Example: Memory 4096 and TotalMemoryUsed 4200 leave -104, which gives
            // TOTAL_MEMORY_EXCEED. Usage exactly equal to Memory still returns SUCCESS.
            if ((Memory - TotalMemoryUsed) < 0)
            {
                return UDIReturnCodes.TOTAL_MEMORY_EXCEED;
            }
            return UDIReturnCodes.SUCCESS;
        }

        public void ReorderRules()
        {
            if (SelectedParsingStandardIndex != -1)
            {
                // The selected standard's DataSet becomes a new list holding the same field
                // objects as OutputFields, so renumbering below also changes the Index values
                // shown in OutputFields.
                SelectedParsingStandard.DataSet = OutputFields.ToList<UDIParsingField>();
            }

            foreach (UDIStandard parsingStandard in ParsingStandards.Values)
            {
                // Each standard is numbered on its own from 0; a DataSet of three fields gets
                // indices 0, 1 and 2.
                int index = 0;
                foreach (UDIParsingField field in parsingStandard.DataSet)
                {
                    field.Index = index;
                    index++;
                }
            }
        }

        //get the date format output for date or gs1 date field based on format separator chosen
        public string DateFieldFormatDisplay(UDIParsingField field, UDIParsingField formatingField)
        {
            // When the global data reports no date formatting support, an empty string is
            // returned.
            if (globalData.IsDateFormattingSupported)
            {
                string dateText = field.FieldName;
                string sepText = formatingField.FieldName;

                // The separator named "Space" becomes a real space, so it takes the
                // single-character path below.
                if (sepText == "Space")
                {
                    sepText = " ";
                }

                // A single-character separator is placed after each MM, DD and YY, and the
                // trailing separator is then trimmed. For example, "YYMMDD" with "/" becomes
                // "YY/MM/DD/" and then "YY/MM/DD".
                if (sepText.Length == 1)
                {
                    // to insert value only missing field
                    dateText = dateText.Replace("MM", "MM" + sepText).Replace("DD", "DD" + sepText).Replace("YY", "YY" + sepText);
                    return dateText.Substring(0, dateText.Length - 1);
                }
                else
                {
                    // Separator names beginning with "No " leave the field name unchanged. Any
                    // other name longer than one character is appended as a label instead of being
                    // inserted.
                    if (sepText.StartsWith("No "))
                    {
                        return dateText;
                    }
                    else
                    {
                        return dateText + "  Separator : " + sepText;
                    }

                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Get the grai output  based on format separator chosen
        /// </summary>
        /// <param name="field"></param>
        /// <param name="formatingField"></param>
        /// <returns></returns>
        public string GraiFieldFormatDisplay(UDIParsingField field, UDIParsingField formatingField)
        {
            // This works like DateFieldFormatDisplay without the single-character insertion: the
            // field name is returned either alone or with a separator label.
            if (globalData.IsGRAIFormattingSupported)
            {
                string dateText = field.FieldName;
                string sepText = formatingField.FieldName;

                if (sepText == "Space")
                {
                    sepText = " ";
                }

                if (sepText.StartsWith("No "))
                {
                    return dateText;
                }
                else
                {
                    return dateText + "  Separator : " + sepText;
                }
            }
            else
            {
                return "";
            }
        }

        private void UpdateDependantProperties(int previousIndex, int selectedIndex)
        {
            // The global template must match both the newly selected standard's AttributeID and
            // the new index. More than one match makes SingleOrDefault throw, and no match raises
            // the exception below after the index has already been stored.
            UDIStandard parsingStandard = GlobalData.UDIStandards.Where(o => o.AttributeID == SelectedParsingStandard.AttributeID && o.Index == selectedIndex).SingleOrDefault();

            if (parsingStandard == null)
            {
                throw new ApplicationException("UDI Parsing Standard should not be null.");
            }

            // The outgoing standard keeps the edited output list only when it is not default; no
            // selection (-1) and index 5 are never saved this way.
            if (previousIndex != -1 && previousIndex != 5)
            {
                if (!ParsingStandards[previousIndex].IsDefault(GlobalData, 0))
                {
                    ParsingStandards[previousIndex].DataSet = OutputFields.ToList<UDIParsingField>();
                }
            }

            ObservableCollection<UDIParsingField> outPutFields = new ObservableCollection<UDIParsingField>();
            // A default standard starts from ShallowCopy results of the template's DefaultFields.
            // A customised one gets a new collection holding its own DataSet objects.
            if (SelectedParsingStandard.IsDefault(GlobalData, 0))
            {
                foreach (UDIParsingField field in parsingStandard.DefaultFields)
                {
                    UDIParsingField outPutField = field.ShallowCopy();

                    outPutFields.Add(outPutField);
                }
            }
            else
            {
                outPutFields = new ObservableCollection<UDIParsingField>(SelectedParsingStandard.DataSet);
            }

            OutputFields = outPutFields;

            // The data field list is always built from the template's full DataSet, whatever the
            // standard's current selection.
            ObservableCollection<UDIParsingField> dataFields = new ObservableCollection<UDIParsingField>();
            foreach (UDIParsingField field in parsingStandard.DataSet)
            {
                UDIParsingField dataField = field.ShallowCopy();
                dataFields.Add(dataField);
            }

            ParsingStandardDataFields = dataFields;

            // When the new selection is not index 5, a previous standard left with an empty
            // DataSet is disabled.
            if (SelectedParsingStandardIndex != 5)
            {
                if (previousIndex != -1 && !ParsingStandards[previousIndex].DataSet.Any())
                {
                    ParsingStandards[previousIndex].IsEnabled = false;
                }
            }

            // RefreshMemory then writes the new OutputFields into the newly selected standard's
            // DataSet, renumbers the fields and raises the memory event.
            RefreshMemory();
        }
    }
}
