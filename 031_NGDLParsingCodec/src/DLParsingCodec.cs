/*
 * Loads versioned parsing dictionaries from an XML codec file into one DLParsingGlobalData per
 * version. It then converts between a space-separated "0x.." byte buffer and the output fields of
 * a parameter category's first rule. Init must succeed before GetDLParsingGlobalData returns
 * anything. Init fills each version's separator, date, gender and data field lists and their
 * lookup maps, and enables a feature only when its list is non-empty. DLPBufferToDLPDom and
 * DLPDomToDLPBuffer are inverse directions. SetDefault and SetToDefault re-parse the stored
 * default and substitute the version's demo buffer when that default begins with two zero bytes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.IO;
using System.Xml;
using System.Resources;
using MeltaLor;
using NGDLParsingCodec.Properties;
namespace NGDLParsingCodec
{
    public static class DLParsingCodec
    {
        /// <summary>
        /// Becomes true only after every DLPVersion element in the file is read without an
        /// exception. While it is false, Init tries again on each call and GetDLParsingGlobalData
        /// returns null.
        /// </summary>
        private static bool init = false;
        /// <summary>
        /// Keyed by the version attribute text. GetDLParsingGlobalData treats the first and last
        /// entries as the oldest and newest, so the file is expected to list versions in ascending
        /// order.
        /// </summary>
        private static Dictionary<string, DLParsingGlobalData> DLParsingGlobalDataVersions = new Dictionary<string, DLParsingGlobalData>();

        /// <summary>
        /// Does nothing if the file is absent. Any exception, such as malformed XML or a missing
        /// attribute, is swallowed and leaves init false. Versions added before the failure remain
        /// in the dictionary.
        /// </summary>
        public static void Init(string codecFile)
        {
            if (init == false)
            {
                if (File.Exists(codecFile))
                {
                    try
                    {
                        XmlDocument dlpXML = new XmlDocument();
                        // With a null resolver the document does not fetch external DTDs or
                        // entities while loading.
                        dlpXML.XmlResolver = null;
                        dlpXML.LoadXml(File.ReadAllText(codecFile));
                        foreach (XmlNode dlPVers in dlpXML.SelectNodes("DLPData/DLPVersion"))
                        {
                            DLParsingGlobalData GlobalData = new DLParsingGlobalData();
                            GlobalData.Version = dlPVers.Attributes["version"].InnerText;
                            // The version is registered before its lists are filled. A repeated
                            // version value throws here, ends loading and leaves init false.
                            DLParsingGlobalDataVersions.Add(GlobalData.Version, GlobalData);
                            // This demo buffer replaces any buffer whose default starts with two
                            // zero bytes, in both conversion directions.
                            GlobalData.DefaultDemoBuffer = dlPVers.SelectSingleNode("Settings/DefaultBuffer").InnerText;
                            foreach (XmlNode groupNode in dlPVers.SelectNodes("DataDictionaries/SeperatorFields/Group"))
                            {
                                // The group's resolved name is passed as the comment of every
                                // field in the group.
                                string comment = ResourceName(groupNode);

                                foreach (XmlNode field in groupNode.SelectNodes("Fields/Field"))
                                {
                                    // The description is read only when the element carries more
                                    // than four attributes. Separators go into the data map, which
                                    // the buffer parser matches against accumulated hex tokens.
                                    var fld = new DLParsingField(ResourceName(field), field.Attributes["value"].InnerText, comment, field.Attributes.Count > 4 ? field.Attributes["description"].InnerText : null, GlobalEnumerations.DLFieldTypes.Seperator, field.Attributes["type"].InnerText, null, null, GlobalData);
                                    GlobalData.Seperators.Add(fld);
                                    GlobalData.AddToDataMap(fld);
                                }
                            }
                            foreach (XmlNode groupNode in dlPVers.SelectNodes("DataDictionaries/DateFormats/Group"))
                            {
                                string comment = ResourceName(groupNode);

                                foreach (XmlNode field in groupNode.SelectNodes("Fields/Field"))
                                {
                                    // Date formats go into the setting map, so the parser checks
                                    // them before the data map.
                                    var fld = new DLParsingField(ResourceName(field), field.Attributes["value"].InnerText, comment, field.Attributes.Count > 4 ? field.Attributes["description"].InnerText : null, GlobalEnumerations.DLFieldTypes.Setting, field.Attributes["type"].InnerText, null, null, GlobalData);
                                    GlobalData.DateFormats.Add(fld);
                                    GlobalData.AddToSettingMap(fld);
                                }
                            }
                            foreach (XmlNode groupNode in dlPVers.SelectNodes("DataDictionaries/SimpleDateFormats/Group"))
                            {
                                string comment = ResourceName(groupNode);

                                foreach (XmlNode field in groupNode.SelectNodes("Fields/Field"))
                                {
                                    var fld = new DLParsingField(ResourceName(field), field.Attributes["value"].InnerText, comment, field.Attributes.Count > 4 ? field.Attributes["description"].InnerText : null, GlobalEnumerations.DLFieldTypes.Setting, field.Attributes["type"].InnerText, null, null, GlobalData);
                                    GlobalData.SimpleDateFormats.Add(fld);
                                    GlobalData.AddToSettingMap(fld);
                                }
                            }
                            foreach (XmlNode groupNode in dlPVers.SelectNodes("DataDictionaries/DateSeperators/Group"))
                            {
                                string comment = ResourceName(groupNode);

                                foreach (XmlNode field in groupNode.SelectNodes("Fields/Field"))
                                {
                                    // Date separators are typed as settings but are put in the
                                    // data map. The parser finds them there through the two tokens
                                    // that follow a date format.
                                    var fld = new DLParsingField(ResourceName(field), field.Attributes["value"].InnerText, comment, field.Attributes.Count > 4 ? field.Attributes["description"].InnerText : null, GlobalEnumerations.DLFieldTypes.Setting, field.Attributes["type"].InnerText, null, null, GlobalData);
                                    GlobalData.DateSeperators.Add(fld);
                                    GlobalData.AddToDataMap(fld);
                                }
                            }
                            foreach (XmlNode groupNode in dlPVers.SelectNodes("DataDictionaries/GenderOptions/Group"))
                            {
                                string comment = ResourceName(groupNode);

                                foreach (XmlNode field in groupNode.SelectNodes("Fields/Field"))
                                {
                                    var fld = new DLParsingField(ResourceName(field), field.Attributes["value"].InnerText, comment, field.Attributes.Count > 4 ? field.Attributes["description"].InnerText : null, GlobalEnumerations.DLFieldTypes.Setting, field.Attributes["type"].InnerText, null, null, GlobalData);
                                    GlobalData.GenderOptions.Add(fld);
                                    GlobalData.AddToSettingMap(fld);
                                }
                            }

                            // This runs after all option lists are loaded, because each flag is
                            // set only when its list is non-empty. A feature named in the file but
                            // without entries stays off. It must also run before the data fields
                            // below, which read these flags.
                            foreach (XmlNode supportedFeature in dlPVers.SelectNodes("Settings/SupportedFeatures/Feature"))
                            {
                                switch (supportedFeature.Attributes["name"].InnerText.ToUpper())
                                {
                                    case "DATE_FORMATTING":
                                        if (GlobalData.DateFormats.Count <= 0)
                                            break;
                                        GlobalData.SupportDateFormats = true; break;
                                    case "DATE_SEPERATORS":
                                        if (GlobalData.DateSeperators.Count <= 0)
                                            break;
                                        GlobalData.SupportDateSeperators = true; break;
                                    case "GENDER_FORMATTING":
                                        if (GlobalData.GenderOptions.Count > 0)
                                            GlobalData.SupportGenderOptions = true; break;

                                }
                            }

                            // Data fields come last because each field's modifier type is
                            // downgraded to "0" when its feature flag is off.
                            foreach (XmlNode groupNode in dlPVers.SelectNodes("DataDictionaries/DataFields/Group"))
                            {
                                string comment = ResourceName(groupNode);
                                // These placeholders are created once per group and are not reset
                                // between fields. A later field in the same group therefore
                                // receives whatever the last date or gender field assigned.
                                var Modifier = new DLParsingField("","","","",GlobalEnumerations.DLFieldTypes.Setting,"0",null,null,GlobalData);
                                var Seperator = new DLParsingField("", "", "", "", GlobalEnumerations.DLFieldTypes.Setting, "0", null,null, GlobalData);
                                foreach (XmlNode field in groupNode.SelectNodes("Fields/Field"))
                                {
                                    // "1" ties a field to the date format and date separator
                                    // lists, "2" ties it to the gender options, and any other
                                    // value becomes "0".
                                    string Type = field.Attributes["type"].InnerText.Trim();
                                    if (Type.Trim().Equals("1"))
                                    {
                                        if (!GlobalData.SupportDateFormats)
                                        {
                                            Type = "0";
                                        }
                                        else
                                        {
                                            // The first date format and first date separator serve
                                            // as the field's default modifier and separator.
                                            Modifier = GlobalData.DateFormats[0];
                                            Seperator = GlobalData.DateSeperators[0];
                                        }
                                    }
                                    else if (Type.Trim().Equals("2"))
                                    {
                                        if (!GlobalData.SupportGenderOptions)
                                        {
                                            Type = "0";
                                        }
                                        else
                                        {
                                            // The first gender option is the default. The
                                            // separator keeps its earlier value.
                                            Modifier = GlobalData.GenderOptions[0];
                                        }
                                    }
                                    else
                                    {
                                        Type = "0";
                                    }
                                    var fld = new DLParsingField(ResourceName(field), field.Attributes["value"].InnerText, comment, field.Attributes.Count > 4 ? field.Attributes["description"].InnerText : null, GlobalEnumerations.DLFieldTypes.Data, Type, Modifier, Seperator, GlobalData);
                                    GlobalData.DataFields.Add(fld);
                                    GlobalData.AddToDataMap(fld);
                                }
                            }
                        }
                        // Reached only when every version parsed without an exception.
                        init = true;
                    }
                    catch (Exception ex) { }
                }
                    
            }
                
        }
        /// <summary>
        /// Looks up the resource key "K_" plus the node's text-id attribute. If that lookup gives
        /// null or an empty string, it falls back to the trimmed name attribute.
        /// </summary>
        private static string ResourceName(XmlNode node)
        {
            string fieldid = node.Attributes["text-id"].InnerText;
            string ResourceString = DLCodecRes.ResourceManager.GetString("K_"+fieldid);
            if (string.IsNullOrEmpty(ResourceString))
            {
                ResourceString = node.Attributes["name"].InnerText != null ? node.Attributes["name"].InnerText.Trim() : "To Do";
            };
            return ResourceString;
        }
        /// <summary>
        /// Returns the exact version if it was loaded. Otherwise it picks an end of the list by
        /// comparing against the newest version only. With "1.0", "1.5" and "2.0" loaded, "2.1"
        /// returns 2.0 and "1.2" returns 1.0, not 1.5. "02.0" parses equal to 2.0 but is not a key,
        /// so it returns null. A string that Version cannot parse throws.
        /// </summary>
        public static DLParsingGlobalData GetDLParsingGlobalData(string Version)
        {
            if (init == false || string.IsNullOrEmpty(Version) || DLParsingGlobalDataVersions.Count == 0)
            {
                return null;
            }
            Version newestVersion = new Version(DLParsingGlobalDataVersions.Last().Key.ToString());
            Version oldestVersion = new Version (DLParsingGlobalDataVersions.First().Key.ToString());
            Version current = new Version(Version);
            var CompareInt = current.CompareTo(newestVersion);
            if (DLParsingGlobalDataVersions.ContainsKey(Version))
            {
                return DLParsingGlobalDataVersions[Version];
            }
            else
            {
                if (CompareInt > 0)
                {
                    return DLParsingGlobalDataVersions.Last().Value;
                }
                else if (CompareInt < 0)
                {
                    return DLParsingGlobalDataVersions.First().Value;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns false only for a null category or an empty buffer. For a version not in
        /// SupportedVersions nothing is parsed, yet it still returns true. Parsed fields replace
        /// the output fields of the first rule.
        /// </summary>
        public static bool DLPBufferToDLPDom(ref DLParsingParaCat paraCat, string buffer)
        {
            if (paraCat == null || string.IsNullOrEmpty(buffer))
                return false;
            if (DLParsingGlobalData.GlobalConstants.SupportedVersions.Contains(paraCat.GlobalData.Version))
            {
                // The demo buffer replaces the input only when both the category's default and the
                // incoming buffer start with two zero bytes.
                if (paraCat.DefaultBuffer.StartsWith("0x00 0x00") && buffer.StartsWith("0x00 0x00"))
                    buffer = paraCat.GlobalData.DefaultDemoBuffer;
                // The enable parameter is compared as the string "1". Any other value leaves
                // IsEnabled unchanged rather than clearing it.
                if (paraCat.EnableDisableParameter.CurrentValue.Value == (1.ToString()))
                    paraCat.IsEnabled = true;
                var GlobalData = paraCat.GlobalData as DLParsingGlobalData;
                var GenderOption = null as DLParsingField;
                var DateFormat = null as DLParsingField;
                var DateSeperator = null as DLParsingField;
                var ruleItems = new List<DLParsingField>();
                // For example, "0x1a 0x2b " becomes "1A 2B ", which splits into "1A", "2B" and an
                // empty last token that is dropped below.
                buffer = buffer.Replace("0x", "").ToUpper();
                string bufString = "";
                List<string> Tokens = buffer.Split(new char[] { ' ' }).ToList();
                // Split always returns at least one element, so this check never ends the method.
                if (Tokens.Count < 1)
                    return false;
                if (string.IsNullOrEmpty(Tokens[Tokens.Count - 1]))
                    Tokens.RemoveAt(Tokens.Count - 1);
                // Pending defaults are the first date format and separator. For gender it is the
                // option whose value is empty, or null if none exists.
                if (GlobalData.SupportDateFormats && GlobalData.DateFormats.Count > 0 && GlobalData.DateSeperators.Count > 0)
                {
                    DateFormat = GlobalData.DateFormats[0];
                    DateSeperator = GlobalData.DateSeperators[0];
                }
                if (GlobalData.SupportGenderOptions)
                {
                    GenderOption = GlobalData.GenderOptions.FirstOrDefault(s => s.Value == "");
                }
                // Tokens are appended to bufString until it matches a key. The setting map is
                // checked before the data map. With tokens t0 t1 t2 t3, where t0t1 is a date
                // format and t2t3 a separator, the match happens at i=1, the separator is taken,
                // and i skips to 3. A setting that is neither a date format nor a gender option
                // leaves bufString growing.
                for (int i = 0; i < Tokens.Count; i++)
                {
                    bufString += Tokens[i];
                    if (GlobalData.SettingMap.ContainsKey(bufString))
                    {
                        // A date format stays pending for every later date field until another
                        // date format appears in the buffer.
                        if(GlobalData.DateFormats.Contains(GlobalData.SettingMap[bufString]))
                        {
                            DateFormat = GlobalData.SettingMap[bufString];
                            // A separator is consumed only if both following tokens exist and
                            // together form a data-map key. Otherwise the previous separator stays
                            // pending.
                            if (i + 2 < Tokens.Count)
                            {
                                string key = Tokens[i + 1] + Tokens[i + 2];
                                if (GlobalData.DataMap.ContainsKey(key))
                                {
                                    DateSeperator = GlobalData.DataMap[key];
                                    i += 2;
                                   
                                }
                            }
                            bufString = "";
                        }
                        else if (GlobalData.GenderOptions.Contains(GlobalData.SettingMap[bufString]))
                        {
                            // The chosen gender option applies to the next gender-typed field
                            // only, as reset below.
                            GenderOption = GlobalData.SettingMap[bufString];
                            bufString = "";
                        }
                    }
                    else if(GlobalData.DataMap.ContainsKey(bufString))
                    {
                        // This occurrence's modifier and separator are set on the result of
                        // ShallowCopy, not on the shared map entry.
                        var field = GlobalData.DataMap[bufString].ShallowCopy() as DLParsingField;
                        // Date-type fields take the pending format and separator only for the
                        // features the version supports. Otherwise they keep the values from the
                        // copied entry.
                        if (field.ModifierType.Trim().Equals("1"))
                        {
                            if (paraCat.GlobalData.SupportDateFormats)
                            {
                                field.Modifier = DateFormat;
                            }
                            if (paraCat.GlobalData.SupportDateSeperators)
                            {
                                field.Seperator = DateSeperator;
                            }
                        }
                        if (GlobalData.DataMap[bufString].ModifierType.Trim().Equals("2"))
                        {
                            if(paraCat.GlobalData.SupportGenderOptions)
                            {
                                field.Modifier = GenderOption;
                                GenderOption = null;
                                // Once a gender-typed field has taken the pending option, the
                                // option resets to the one with an empty value. A gender setting
                                // therefore applies only to the next gender field. The option is
                                // null if no such option exists.
                                GenderOption = GlobalData.GenderOptions.FirstOrDefault(s => s.Value == "");
                            }
                        }
                        // Fields are appended in buffer order, which DLPDomToDLPBuffer reproduces
                        // when writing.
                        ruleItems.Add(field);
                        bufString = "";
                    }
                    else if (bufString.Length == 4)
                    {
                        if (bufString == "0000")
                            break;
                        bufString = "";
                    }
                }
                
                // A rule is created when none exists, because only the first rule receives the
                // parsed fields.
                if(paraCat.Rules.Count == 0)
                {
                    paraCat.Rules.Add(new DLParsingRule(MeltaLor.Properties.MeltaLorRes.Untitled, paraCat.GlobalData));
                }
                paraCat.Rules[0].OutputFields.Clear();
                foreach (var item in ruleItems)
                {
                    paraCat.Rules[0].OutputFields.Add(item);
                }
                // Here buffer is the stripped, uppercased form. It is compared with DefaultBuffer
                // as stored, and with the demo buffer after only "0x" is removed.
                if (buffer == paraCat.DefaultBuffer || buffer == paraCat.GlobalData.DefaultDemoBuffer.Replace("0x", ""))
                {
                    paraCat.Rules[0].RuleName = MeltaLor.Properties.MeltaLorRes.FactoryDefaults;
                }
            }
            UpdateDateFormattingSettings(paraCat);
            return true;
        }
       private static void UpdateDateFormattingSettings(DLParsingParaCat paraCat)
        {
            string.Compare(paraCat.GlobalData.Version, "1.8");
        }
        /// <summary>
        /// Rebuilds the hex string from the first rule's fields, each preceded by its modifier and
        /// separator values where present. It pads with '0' to Memory*2 hex digits and formats the
        /// pairs as "0x.. ". For example, "1A2B" with Memory 4 gives "0x1A 0x2B 0x00 0x00". A
        /// longer string is not cut. Any exception, including an odd digit count during pairing,
        /// yields false and an empty buffer.
        /// </summary>
        public static bool DLPDomToDLPBuffer(DLParsingParaCat paraCat, out string buffer)
        {
            try
            {
                buffer = "";
                string hexBuffer = "";
                string bufferDefault = "";
                
                // For an unsupported version no fields are written, so the result is only zero
                // padding.
                if (DLParsingGlobalData.GlobalConstants.SupportedVersions.Contains(paraCat.GlobalData.Version))
                {
                    foreach (var item in paraCat.Rules[0].OutputFields)
                    {
                        if(item.ModifierType =="1" && item.Modifier != null && item.Seperator != null)
                        {
                            hexBuffer += item.Modifier.Value + item.Seperator.Value;
                            // bufferDefault leaves out modifiers and separators equal to the
                            // version's first entries. This yields the form the demo buffer would
                            // have when defaults are in use.
                            if(string.Compare(paraCat.GlobalData.DateFormats[0].Value,item.Modifier.Value) != 0 ||
                                string.Compare(paraCat.GlobalData.DateSeperators[0].Value,item.Seperator.Value) != 0)
                            {
                                bufferDefault += item.Modifier.Value + item.Seperator.Value;
                            }
                            
                        }
                        if (item.ModifierType == "2" && item.Modifier != null)
                        {
                            hexBuffer += item.Modifier.Value ;
                            if (string.Compare(paraCat.GlobalData.GenderOptions[0].Value, item.Modifier.Value) != 0)
                            {
                                bufferDefault += item.Modifier.Value;
                            }
                        }
                        // The field's own value always follows any prefix, in both the full and
                        // the default-stripped string.
                        hexBuffer += item.Value;
                        bufferDefault += item.Value;
                    }
                }
                hexBuffer = hexBuffer.PadRight((int)paraCat.Memory * 2, '0');
                bufferDefault = bufferDefault.PadRight((int)paraCat.Memory * 2, '0');
                for (int i = 0; i < hexBuffer.Length; i += 2)
                {
                    buffer += "0x" + hexBuffer.Substring(i, 2) + " ";
                }
                buffer = buffer.Trim();
                string bufferDefaultSpaced = "";
                for (int i = 0; i < bufferDefault.Length; i += 2)
                {
                    bufferDefaultSpaced += "0x" + bufferDefault.Substring(i, 2) + " ";
                }
                bufferDefaultSpaced = bufferDefaultSpaced.Trim();
                // If either form matches the demo buffer, ignoring case, and the category's
                // default starts with two zero bytes, the stored default is returned instead. This
                // mirrors the substitution made when parsing.
                if (((bufferDefaultSpaced.ToUpper() == paraCat.GlobalData.DefaultDemoBuffer.Trim().ToUpper()) && paraCat.DefaultBuffer.StartsWith("0x00 0x00")) ||
                    (buffer.ToUpper() == paraCat.GlobalData.DefaultDemoBuffer.Trim().ToUpper()) && paraCat.DefaultBuffer.StartsWith("0x00 0x00"))
                {
                    buffer = paraCat.DefaultBuffer;
                }
                return true;
            }
            catch (Exception ex)
            {
                buffer = "";
                return false;
            }
        }
        /// <summary>
        /// Stores the new default, parses it or the demo buffer into the first rule, then snapshots
        /// every rule's output fields. The buffer must not be null, because StartsWith is called on
        /// it.
        /// </summary>
        public static void SetDefault(DLParsingParaCat ParaCat, string buffer)
        {
            ParaCat.DefaultBuffer = buffer;

            if (buffer.StartsWith("0x00 0x00"))
            {
                // The demo buffer goes through DLPBufferToDLPDom, whose own zero-byte check would
                // swap it in anyway because DefaultBuffer was just set.
                DLPBufferToDLPDom(ref ParaCat, ParaCat.GlobalData.DefaultDemoBuffer);
            }
            else
            {
                DLPBufferToDLPDom(ref ParaCat, buffer);
            }
            foreach (var rule in ParaCat.Rules)
            {
                rule.DefaultOutputFields.Clear();
                // The snapshot copies the list, but DefaultOutputFields holds the same field
                // objects as OutputFields.
                foreach (var field in rule.OutputFields)
                {
                    rule.DefaultOutputFields.Add(field);
                }
            }

            // Renaming depends on the version being supported, since only then is the first rule
            // sure to exist after parsing.
            if (DLParsingGlobalData.GlobalConstants.SupportedVersions.Contains(ParaCat.GlobalData.Version))
            {
                ParaCat.Rules[0].RuleName = MeltaLor.Properties.MeltaLorRes.FactoryDefaults;
            }

        }
        /// <summary>
        /// Re-parses the stored default into the first rule without touching DefaultOutputFields.
        /// DefaultBuffer must already be set, or StartsWith throws.
        /// </summary>
        public static void SetToDefault(DLParsingParaCat ParaCat)
        {

            if (ParaCat.DefaultBuffer.StartsWith("0x00 0x00"))
            {
                DLPBufferToDLPDom(ref ParaCat, ParaCat.GlobalData.DefaultDemoBuffer);
            }
            else
            {
                 DLPBufferToDLPDom(ref ParaCat, ParaCat.DefaultBuffer);
            }
            if (DLParsingGlobalData.GlobalConstants.SupportedVersions.Contains(ParaCat.GlobalData.Version))
            {
                ParaCat.Rules[0].RuleName = MeltaLor.Properties.MeltaLorRes.FactoryDefaults;
            }
        }
    }
}
