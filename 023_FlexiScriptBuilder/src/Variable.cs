/*
 * Describes a named variable with a key, snippet text, a pattern string and its parameter list.
 */
using System.Collections.Generic;

namespace FlexiScriptBuilder
{
    public class Variable
    {
        public string Name { get; set; }
        public string Key { get; set; }
        public string Snippet { get; set; }
        public string RegulerExpression { get; set; }
        public List<VariableParameter> Parameters { get; set; }
        public Variable()
        {
            // Parameters starts empty; the string properties stay null until set.
            Parameters = new List<VariableParameter>();
        }
    }
}
