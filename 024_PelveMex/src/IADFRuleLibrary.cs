using System.Collections.Generic;
using System.Linq;
using MeltaLor;

namespace PelveMex
{
    /// <summary>
    /// Contract for the rule library store. The shown members do not say whether SaveRuleLibrary
    /// writes to LibraryPath, or whether ImportFromFile with Overwrite false keeps existing rules.
    /// The bool results report success, and resource texts cover a null or empty export path and
    /// user-cancelled saves.
    /// </summary>
    interface IADFRuleLibrary
    {
        /// <summary>
        /// Read/Write Property. 
        /// Library file URI
        /// </summary>
        string LibraryPath { get; set; }

        /// <summary>
        /// Saves ADF rules to the library. 
        /// </summary>
        /// <param name="RuleToSave">List of ADFRule</param>
        bool SaveRuleLibrary(List<IAdfRule> RuleToSave);

        /// <summary>
        /// Returns ADF rule library containing list of IAdfRule
        /// </summary>
        /// <returns>List of ADF rules</returns>
        List<IAdfRule> GetADFRuleLibrary();

        /// <summary>
        /// Returns ADF rule library containing list of IAdfRule from the given filePath
        /// </summary>
        /// <returns>List of ADF rules</returns>
        List<IAdfRule> GetADFRuleLibrary(string filePath);
        /// <summary>
        /// Exports the given rules to target FilePath
        /// </summary>
        bool ExportToFile(List<IAdfRule> RulesToSave, string FilePath);

        /// <summary>
        /// Imports ADF rule library from a file
        /// </summary>
        bool ImportFromFile(string FilePath, bool Overwrite);
    }
}
