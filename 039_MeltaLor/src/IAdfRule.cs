/*
 * Declares the contract for one ADF rule: its actions, grouped criteria, selected barcodes,
 * preamble and advanced settings, and the memory each part uses. Action edits return
 * ADFReturnCodes values for the caller to check. Criteria pair a working CriteriaList with
 * CriteriaListBackUp and an int-keyed AdfCriteriaCollection, with methods to back up, save or
 * cancel. Four events report changes in criteria and memory use, and GlobalData links the rule to
 * shared IAdfGlobalData.
 */
using System;
using System.Collections.Generic;

namespace MeltaLor
{
    /// <summary>
    /// List of Functions available in the AdfRule Class
    /// </summary>
    public interface IAdfRule
    {
        /// <summary>
        /// Plain EventHandler events carry no payload, so subscribers must read the changed value
        /// from the rule itself.
        /// </summary>
        event EventHandler AdfCriteriaListChanged;						
        event EventHandler ActionMemoryUtilizedChanged;					
        event EventHandler ActionMemoryUtilizedPercentageChanged;		
        event EventHandler CriteriaMemoryUtilizedPercentageChanged;		
        IAdfGlobalData GlobalData { get; set; }

        /// <summary>
        /// The interface doesn't inherit IComparable; this member takes object, so any argument
        /// type can be passed.
        /// </summary>
        int CompareTo(object obj);
        double ruleLengthMemory { get; }
        string Name { get; set; }
        /// <summary>
        /// A settable property, separate from GetHashCode; nothing here ties the two together.
        /// </summary>
        int HashCode { get; set; }
        bool IsSavedToLibrary { get; set; }
        bool IsRuleAddedToBuffer { get; set; }
        bool IsDefaultLibraryRule { get; set; }
        string DefaultAdfLibraryReportName { get; set; }
        string Notes { get; set; }
        string Version { get; set; }
        string VersionPrefix { get; }
        List<ADFAction> ADFActions { get; set; }
        /// <summary>
        /// ActionMemory, PreambleMemory and CriteriaMemory are read-only, while the matching
        /// Utilized values can be set through this interface.
        /// </summary>
        double ActionMemory { get; }
        bool IsRuleSetProgrammed { get; set; }
        Dictionary<int, string> AdfCriteriaInText { get; set; }
        double PreambleMemory { get; }
        double RuleMemoryUtilized { get; set; }
        double ActionMemoryUtilized { get; set; }
        double ActionMemoryUtilizedPercentage { get; set; }
        double CriteriaMemory { get; }
        double CriteriaMemoryUtilized { get; set; }
        double PreambleMemoryUtilized { get; set; }
        /// <summary>
        /// Read-only here, unlike the settable IsValid on IAdfGlobalData.
        /// </summary>
        bool IsValid { get; }
        bool AdfBufferInvalid { get; set; }
        bool IsRuleViewedInLib { get; set; }
        double CriteriaMemoryUtilizedPercentage { get; set; }
        ADFAction ActionAddedLast { get; set; }
        int LastAddedActionIndex { get; set; }
        GlobalEnumerations.LastRuleOperationType LastRuleOperation { get; set; }
        List<object> LastAddedCriteriaItemList { get; set; }
        int LastModifiedActionIndex { get; set; }

        string ToString();
        GlobalEnumerations.ADFReturnCodes AddAction(ADFAction Action);
        GlobalEnumerations.ADFReturnCodes EditAction(int Index, ADFAction UpdatedRule);
        GlobalEnumerations.ADFReturnCodes RemoveAction(int Index);
        GlobalEnumerations.ADFReturnCodes InsertAction(int Index, ADFAction actionToInsert);
        /// <summary>
        /// Returns the interface type, so a copy can be used without knowing the implementing
        /// class.
        /// </summary>
        IAdfRule Clone();

        /// <summary>
        /// Both this and AdfCriteriaSectionsMemoryUtilized use int keys, the same type as
        /// CurrentCriteriaCollectionIndex.
        /// </summary>
        Dictionary<int, List<object>> AdfCriteriaCollection { get; set; }
        Dictionary<int, double> AdfCriteriaSectionsMemoryUtilized { get; set; }
        int CurrentCriteriaCollectionIndex { get; set; }
        List<object> CriteriaList { get; set; }
        List<object> CriteriaListBackUp { get; set; }
        List<ADFBarcode> SelectedBarcodes { get; set; }
        double SelectedBarcodesMemoryUsed {get; set;}

        void BackUpCriteriaList();
        GlobalEnumerations.ADFReturnCodes ExceedCriteriaMemory(double CriteriaMemoryUsed);
        GlobalEnumerations.ADFReturnCodes AddSelectedBarcodes(List<ADFBarcode> barcodes);
        void RemoveBarcodes(List<ADFBarcode> barcodes);
        void RemoveAllBarcodes();
        void AddCriteriaItem(AdfCriteriaItem itemToAdd);
        void RemoveCriteriaItem(AdfCriteriaItem itemToRemove);
        void ClearCriteriaItems();
        void SetDefaultCriteria();
        void RemoveCriteriaFromCriteriaCollection();
        /// <summary>
        /// The list methods take untyped object lists, while AddCriteriaItem and RemoveCriteriaItem
        /// take a single AdfCriteriaItem.
        /// </summary>
        GlobalEnumerations.ADFReturnCodes AddToCriteriaList(List<object> criteriaItems);
        GlobalEnumerations.ADFReturnCodes RemoveFromCriteriaList(int index);
        GlobalEnumerations.ADFReturnCodes ReorderCriteriaList(int newIndex, List<object> itemToReorder);
        void SaveCriteriaToCriteriaCollection(bool isReadFromBuffer);
        void CancelCriteriaUpdates();
        void ClearCriteriaList();
        string PreambleCriteriaLengthSelection { get; set; }
        AdfAdvancedSettings ActionFailureConfiguration { get; set; }
        bool UndoChangesFailureConfiguration { get; set; }
        AdfAdvancedSettings CustomCharacterSet { get; set; }
        string RulelengthConfiguration { get; set; }
        /// <summary>
        /// These setters take AdfAdvancedSettings, the type of ActionFailureConfiguration and
        /// CustomCharacterSet; RulelengthConfiguration is a string instead.
        /// </summary>
        void SetActionFailureSelection(AdfAdvancedSettings actionFailureSelectionIndex);
        void SetLengthConfiguration(AdfAdvancedSettings lengthSelection);
        void SetCustomCharacterSet(AdfAdvancedSettings customCharacterSetting);
        bool CheckForPossibleLossOfData();
        bool IsPossibleLossOfDataInAction(ADFAction action);
    }
}
