/*
 * Property bag for an index, a row and two regex-named strings; nothing validates them.
 */
using System;
using FlexiScriptBuilder;

namespace FlexiScriptBuilder
{
    public class ActionsParameter
    {
        public int Index { get; set; }
        public int Row { get; set; }
        public string RegExMatch { get; set; }
        public string RegExValue { get; set; }
    }
}
