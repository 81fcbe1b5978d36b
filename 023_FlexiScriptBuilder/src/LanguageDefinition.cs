/*
 * Gathers a language's version plus its keywords, variables, building blocks and UI mappings. The
 * constructor sets the version to "1.0" and creates empty lists, so entries can be added at once
 * without null checks.
 */
using System.Collections.Generic;

namespace FlexiScriptBuilder
{
    public class LanguageDefinition
    {
        public string Version { get; set; }
        public List<Keyword> Keywords { get; set; }
        public List<Variable> Variables { get; set; }
        public List<BuildingBlock> BuildingBlocks { get; set; }
        public List<UIMapping> Mappings { get; set; }

        public LanguageDefinition()
        {
            Version = "1.0";
            Keywords = new List<Keyword>();
            Variables = new List<Variable>();
            BuildingBlocks = new List<BuildingBlock>();
            Mappings = new List<UIMapping>();
        }
    }
}
