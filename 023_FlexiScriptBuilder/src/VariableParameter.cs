/*
 * Holds one variable parameter's index, default value, pattern and type text.
 */
using System;

namespace FlexiScriptBuilder
{
    public class VariableParameter
    {
        public int Index { get; set; }
        public string DefaultValue { get; set; }
        public string RegExValue { get; set; }
        public string Type { get; set; }
    }
}
