/*
 * Holds a complete building-block set: version strings, two templates, actions, code blocks,
 * criteria and rule ScriptBlocks, two function lists and standards. The constructor sets all
 * twelve properties, so a new instance has no null members.
 */
using System;
using System.Collections.Generic;
using FlexiScriptBuilder;

namespace FlexiScriptBuilder
{
    public class BuildingBlock
    {
        public string CodecVersion { get; set; }
        public string GuiVersion { get; set; }
        public string BuildingBlockVersion { get; set; }

        public string Template { get; set; }
        public string DigitalLinkTemplate { get; set; }

        /// <summary>
        /// Resolves to FlexiScriptBuilder.Action, not System.Action.
        /// </summary>
        public List<Action> Actions { get; set; }
        public List<CodeBlock> CodeBlocks { get; set; }
        public List<ScriptBlock> Criterias { get; set; }
        public List<ScriptBlock> Rules { get; set; }
        public List<Function> Functions { get; set; }
        public List<Function> DigitalLinkFunctions { get; set; }
        public List<Standard> Standards { get; set; }

        /// <summary>
        /// Versions start at "1.0" and templates at empty strings. Criterias and Rules share the
        /// ScriptBlock type, and Functions and DigitalLinkFunctions share the Function type.
        /// </summary>
        public BuildingBlock()
        {
            CodecVersion = "1.0";
            GuiVersion = "1.0";
            BuildingBlockVersion = "1.0";

            Template = string.Empty;
            DigitalLinkTemplate = string.Empty;

            Actions = new List<Action>();
            CodeBlocks = new List<CodeBlock>();
            Criterias = new List<ScriptBlock>();
            Rules = new List<ScriptBlock>();
            Functions = new List<Function>();
            DigitalLinkFunctions = new List<Function>();
            Standards = new List<Standard>();
        }
    }
}
