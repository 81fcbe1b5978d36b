/*
 * Standard holds an attribute id and prefix, both empty by default, and an integer size.
 */
namespace FlexiScriptBuilder
{
    public class Standard
    {
        public string AttributeId { get; set; } = string.Empty;
        public string Prefix { get; set; } = string.Empty;
        public int ParsingArraySize { get; set; }
    }
}
