/*
 * Reads per-protocol parameter rules from an XML node: for each cable protocol, a list of
 * parameter IDs to exclude and replacement values for keys within parameters. The constructor
 * creates an entry in both dictionaries for every EConfigurationProtocols value, even when no
 * matching cable element exists. This lets IsExcluded and ModValue index by any defined protocol
 * without a missing-key check.
 */
using MeltaLor;
using System;
using System.Collections.Generic;
using System.Xml;

namespace DorriLia
{
    public class ParaModifier
    {
        #region Properties
        /// <summary>
        /// Protocol to parameter IDs taken from that cable's exclude-list; duplicates are kept.
        /// </summary>
        Dictionary<GlobalEnumerations.EConfigurationProtocols, List<string>> excludeDictionary = new Dictionary<GlobalEnumerations.EConfigurationProtocols, List<string>>();
        /// <summary>
        /// Protocol to parameter id to key to replacement value.
        /// </summary>
        Dictionary<GlobalEnumerations.EConfigurationProtocols, Dictionary<string, Dictionary<string, string>>> modificationDictionary = new Dictionary<GlobalEnumerations.EConfigurationProtocols, Dictionary<string, Dictionary<string, string>>>();
        #endregion

        #region Methods and Functions

        public ParaModifier(XmlNode ParameterModListNode)
        {
            foreach (var item in Enum.GetValues(typeof(GlobalEnumerations.EConfigurationProtocols)))
            {
                excludeDictionary.Add((GlobalEnumerations.EConfigurationProtocols)item, new List<string>());
                modificationDictionary.Add((GlobalEnumerations.EConfigurationProtocols)item, new Dictionary<string, Dictionary<string, string>>());
                // Matches cable elements whose name attribute equals the protocol's enum name, and
                // takes the inner text of each child of exclude-list.
                foreach (XmlNode node in ParameterModListNode.SelectNodes("cable" + @"[@name=""" + ((GlobalEnumerations.EConfigurationProtocols)item).ToString() + @"""]/exclude-list/*"))
                {
                    excludeDictionary[(GlobalEnumerations.EConfigurationProtocols)item].Add(node.InnerText);
                }

                foreach (XmlNode node in ParameterModListNode.SelectNodes("cable" + @"[@name=""" + ((GlobalEnumerations.EConfigurationProtocols)item).ToString() + @"""]/mod-list/*"))
                {
                    string id = node.Attributes["id"].Value;
                    // The first occurrence wins: a repeated id is skipped entirely, and a repeated
                    // key within one id keeps its first value. A node without id, key or value
                    // makes Attributes[...] null, and the constructor throws.
                    if (!modificationDictionary[(GlobalEnumerations.EConfigurationProtocols)item].ContainsKey(id))
                    {
                        modificationDictionary[(GlobalEnumerations.EConfigurationProtocols)item].Add(id, new Dictionary<string, string>());
                        foreach (XmlNode valnode in node.SelectNodes("*"))
                        {
                            if (!modificationDictionary[(GlobalEnumerations.EConfigurationProtocols)item][id].ContainsKey(valnode.Attributes["key"].Value))
                                modificationDictionary[(GlobalEnumerations.EConfigurationProtocols)item][id].Add(valnode.Attributes["key"].Value, valnode.Attributes["value"].Value);
                        }
                    }
                }
            }
        }

        public bool IsExcluded(string ParameterID, GlobalEnumerations.EConfigurationProtocols Protocol)
        {
            // Uses exact, case-sensitive string comparison.
            return excludeDictionary[Protocol].Contains(ParameterID);
        }

        /// <summary>
        /// For example, if the mod-list maps key "k" of parameter "A" to "v", then ModValue("A",
        /// "k", "x", p) returns "v" and ModValue("A", "j", "x", p) returns "x".
        /// </summary>
        public string ModValue(string ParameterID, string key, string value, GlobalEnumerations.EConfigurationProtocols Protocol)
        {
            if (!modificationDictionary[Protocol].ContainsKey(ParameterID))
                return value;

            if (!modificationDictionary[Protocol][ParameterID].ContainsKey(key))
                return value;

            return modificationDictionary[Protocol][ParameterID][key];
        }
        #endregion
    }
}
