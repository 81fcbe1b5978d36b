using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MeltaLor
{
    /// <summary>
    /// The table of parameter values that change other settings, read from
    /// TRIGGER_PARAM_SETTINGS_1.0.xml:
    /// <code>
    /// &lt;trigger-param-settings&gt;
    ///   &lt;trigger param="ID" value="VALUE"&gt;
    ///     &lt;variant param="ID" value="VALUE"/&gt;      set while the trigger holds, back to default after
    ///     &lt;control id="ELEMENT ID" setting="Hide"/&gt;  a ConfigurablePropertySettings name
    ///   &lt;/trigger&gt;
    /// &lt;/trigger-param-settings&gt;
    /// </code>
    /// </summary>
    public static class TriggerParameterSettings
    {
        private static List<XElement> triggers = new List<XElement>();

        /// <summary>
        /// Loads the table; a missing file leaves it empty.
        /// </summary>
        public static void Init(string path)
        {
            triggers = System.IO.File.Exists(path) ? XElement.Load(path).Elements("trigger").ToList() : new List<XElement>();
        }

        private static IEnumerable<XElement> Matching(string paramID, string value)
        {
            return triggers.Where(t => (string)t.Attribute("param") == paramID && (string)t.Attribute("value") == value);
        }

        /// <summary>
        /// The controls the new value of paramID shows or hides, by element id; null when it
        /// changes none.
        /// </summary>
        public static Dictionary<string, GlobalEnumerations.ConfigurablePropertySettings> SetControlProperties(string paramID, string newValue, ref Scanner scanner)
        {
            Dictionary<string, GlobalEnumerations.ConfigurablePropertySettings> result = new Dictionary<string, GlobalEnumerations.ConfigurablePropertySettings>();
            foreach (XElement control in Matching(paramID, newValue).Elements("control"))
            {
                GlobalEnumerations.ConfigurablePropertySettings setting;
                if (System.Enum.TryParse((string)control.Attribute("setting"), true, out setting))
                {
                    result[(string)control.Attribute("id")] = setting;
                }
            }
            return result.Count > 0 ? result : null;
        }

        /// <summary>
        /// Undoes what the previous value of paramID set: its variant parameters go back to their
        /// defaults. Returns the parameters changed, by id.
        /// </summary>
        public static Dictionary<string, Parameter> SetParamValues_PrevValue(string paramID, string previousValue, ref Scanner scanner)
        {
            return SetVariants(Matching(paramID, previousValue), scanner, true);
        }

        /// <summary>
        /// Sets the variant parameters the new value of paramID asks for. Returns the parameters
        /// changed, by id.
        /// </summary>
        public static Dictionary<string, Parameter> SetParamValues_NewValue(string paramID, string newValue, ref Scanner scanner)
        {
            return SetVariants(Matching(paramID, newValue), scanner, false);
        }

        private static Dictionary<string, Parameter> SetVariants(IEnumerable<XElement> matching, Scanner scanner, bool toDefault)
        {
            Dictionary<string, Parameter> changed = new Dictionary<string, Parameter>();
            foreach (XElement variant in matching.Elements("variant"))
            {
                Parameter parameter;
                if (scanner != null && scanner.RawParameterDictionary.TryGetValue((string)variant.Attribute("param"), out parameter))
                {
                    parameter.SetCurrentValue(toDefault ? parameter.DefaultValue.Value : (string)variant.Attribute("value"));
                    changed[parameter.ID] = parameter;
                }
            }
            return changed;
        }
    }
}
