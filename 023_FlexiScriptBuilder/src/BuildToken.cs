/*
 * Plain data types from which build tokens and building blocks are composed, with no logic beyond
 * default values. UDIBuildToken and MDFBuildToken each group code templates and other pieces
 * around a Template string. ScriptBlock nests CodeSnippets, and Action nests ActionsParameter
 * entries. Only Action, ScriptBlock and Function set defaults, so every other reference property
 * starts null.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using FlexiScriptBuilder;

namespace FlexiScriptBuilder
{
    /// <summary>
    /// No constructor, so all three lists and Template stay null until assigned; callers must set
    /// them before enumerating.
    /// </summary>
    public class UDIBuildToken
    {
        public List<CodeBlock> CodeTemplates { get; set; }
        public List<Function> Functions { get; set; }
        public List<Standard> Standards { get; set; }
        public string Template { get; set; }
    }
    /// <summary>
    /// Unlike BuildingBlock, no property here is initialized, so every list and ScriptBlock is null
    /// on a new instance.
    /// </summary>
    public class MDFBuildToken
    {
        public List<Action> Actions { get; set; }

        public List<CodeBlock> CodeTemplates { get; set; }
        public ScriptBlock OutputMatchIf { get; set; }
        public ScriptBlock OutputMatchElseIf { get; set; }
        public ScriptBlock PreferredSymbolRule { get; set; }
        public ScriptBlock PartialMatchRule { get; set; }
        public ScriptBlock FullyMatchRule { get; set; }
        public UIMapping Mapping { get; set; }

        public string Template { get; set; }
    }
    public class CodeBlock
    {
        public string Name { get; set; }
        public string Snippet { get; set; }
    }
    public class CodeSnippet
    {
        public int Condition { get; set; }
        public string ConditionType { get; set; }
        public string RegulerExpression { get; set; }
        public string Snippet { get; set; }
    }
    /// <summary>
    /// Inside this namespace, Action resolves to this class rather than System.Action, because
    /// declared types take precedence over using directives.
    /// </summary>
    public class Action
    {
        //Script language properties
        public int Index { get; set; }
        public string Name { get; set; }
        public string Snippet { get; set; }
        public string Group { get; set; }
        public string ActionTag { get; set; }

        public int Rows { get; set; }
        public string RegulerExpression { get; set; }
        public List<ActionsParameter> Parameters { get; set; }

        /// <summary>
        /// Parameters is created empty so callers can Add without a null check; Rows and the
        /// strings keep their defaults of 0 and null.
        /// </summary>
        public Action()
        {
            Index = 0;
            Parameters = new List<ActionsParameter>();
        }
    }
    /// <summary>
    /// Immutable once constructed, because the row and col properties have only getters over
    /// private fields.
    /// </summary>
    public class CTokenLoc
    {
        private int _mRow;
        private int _mCol;

        public int row { get { return _mRow; } }
        public int col { get { return _mCol; } }

        public CTokenLoc(int r, int c) { _mRow = r; _mCol = c; }
    }
    public class Function
    {
        public int Index { get; set; }
        /// <summary>
        /// Name and Snippet default to empty strings, so they read as empty rather than null unless
        /// null is assigned.
        /// </summary>
        public string Name { get; set; } = string.Empty;
        public string Snippet { get; set; } = string.Empty;
    }
    public class Keyword
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }    
    public class MappingCondition
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public string Snippet { get; set; }
        public string RegulerExpression { get; set; }
        public string RegExValue { get; set; }
    }
    public class ScriptBlock
    {
        public string Name { get; set; }
        public List<CodeSnippet> CodeSnippets { get; set; }

        /// <summary>
        /// Only CodeSnippets is created; Name stays null.
        /// </summary>
        public ScriptBlock()
        {
            CodeSnippets = new List<CodeSnippet>();
        }
    }
}
