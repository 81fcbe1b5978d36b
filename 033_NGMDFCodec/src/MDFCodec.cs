/*
 * Loads an XML codec definition that describes one or more MDF versions, builds a parameter object
 * for each version from it, and converts MDF configurations to and from a space-separated hex text
 * buffer. Init must run first. It creates the single shared script builder and reads every
 * MDFVersion node. For each building block of the first language definition whose codec version
 * matches, it calls Initialize, which reloads the definition into _mdfCodecDef and reads limits,
 * help texts, condition tables, key codes and actions through the private Get helpers. The public
 * conversion methods point the shared builder at the caller's parameter catalogue before
 * tokenizing or de-tokenizing, then pass byte counts to UpdateMemory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using FlexiScriptBuilder;
using NGMDFCodec.Properties;
using MeltaLor;

namespace NGMDFCodec
{
    public static class MDFCodec
    {
        #region Initialize
        /// <summary>
        /// Set only after every matching version has loaded without an exception reaching Init's
        /// catch; while it is false, GetMDFGlobalData returns null.
        /// </summary>
        private static bool _mdfCodecInit;
        /// <summary>
        /// Backing value for EnableSavingFlexiScript, which is passed to each TokenizeFlexiScript
        /// call in this class.
        /// </summary>
        private static bool _isEnableSavingFlexiScript = false;
        /// <summary>
        /// Path given to Init; Initialize reloads the definition from it, and the error messages
        /// name it.
        /// </summary>
        private static string _mdfCodecDefPath;
        /// <summary>
        /// Parameter objects keyed by GetVersionKey, for example "v1v2v3" for MDF version 1,
        /// FlexiScript version 2 and building block version 3.
        /// </summary>
        private static Dictionary<string, MDFGlobalData> _mdfGlobalDataVersions;
        /// <summary>
        /// The definition most recently loaded by Initialize; every Get helper below queries it, so
        /// it must be loaded before any of them runs.
        /// </summary>
        private static XElement _mdfCodecDef;

        /// <summary>
        /// Fallbacks passed to GetElementValueAsInt; they apply only when the XML element exists
        /// but its text parses to 0 or fails to parse, never when the element is missing.
        /// </summary>
        private const int defaultMaxBarcodeLength = 0x1E93;
        private const int defaultStringToMatchMaxLength = 0x000A;
        private const int defaultStringToMatchMaxPosition = 99;
        private const int defaultMaxRulesPerRuleSet = 0x14;
        private const int defaultIsAdvSettingsSupported = 0x00;
        private const int defaultDecodeLength = 0x1F4;
        private const int defaultMDFDecodeTimeMaxValue = 0x19;
        private const int defaultMDFDecodeTimeDefaultValue = 0x0A;

        /// <summary>
        /// One builder shared by all callers; each entry point reassigns its ObjParaCat before
        /// using it, so a call always works on the catalogue set by the latest entry point.
        /// </summary>
        private static MDFScriptBuilder FSBuilder;

        public static bool EnableSavingFlexiScript { get { return _isEnableSavingFlexiScript; } set { _isEnableSavingFlexiScript = value; }}

        /// <summary>
        /// Initialize the MDF Codec.
        /// </summary>
        /// <param name="supportedCodeTypes">List of supported codetypes.</param>
        /// <param name="allBarcodes">List of barcodes.</param>
        public static void Init(string codecFile, List<string> supportedCodeTypes, List<BarcodeList> allBarcodes)
        {
            // Any exception, including a duplicate version key from Dictionary.Add, is only
            // traced; entries added before it stay in the dictionary, but _mdfCodecInit stays
            // false.
            try
            {
                // A missing file returns silently and leaves FSBuilder and the version dictionary
                // as they were.
                if (!File.Exists(codecFile)) return;

                FSBuilder = new MDFScriptBuilder();
                _mdfGlobalDataVersions = new Dictionary<string, MDFGlobalData>();
                _mdfCodecDefPath = codecFile;
                // With XmlResolver set to null, external resources referenced by the document are
                // not resolved while it loads.
                XmlDocument xdoc = new XmlDocument { XmlResolver = null };
                xdoc.LoadXml(File.ReadAllText(codecFile));
                foreach (XmlNode mdfVersionNode in xdoc.SelectNodes("MDFData/MDFVersion"))
                {
                    if (mdfVersionNode.Attributes != null)
                    {
                        // A node that has attributes but no version attribute throws here, which
                        // ends the whole load through the catch.
                        string mdfDefVersion = mdfVersionNode.Attributes["version"].InnerText;
                        // Only the first language definition is consulted; its version becomes the
                        // FlexiScript part of every key.
                        LanguageDefinition fsDef = FSBuilder.LanguageDefinitions.FirstOrDefault();
                        // One MDF version can produce several entries, one per building block
                        // whose CodecVersion equals the node's version attribute; a node with no
                        // matching block adds nothing.
                        foreach (BuildingBlock bb in fsDef.BuildingBlocks)
                        {
                            if (mdfDefVersion == bb.CodecVersion)
                            {
                                string versionkey = GetVersionKey(mdfDefVersion, fsDef.Version, bb.BuildingBlockVersion);
                                MDFGlobalData mdfGlobaldata = Initialize(mdfDefVersion, fsDef.Version, bb.BuildingBlockVersion, supportedCodeTypes, allBarcodes);
                                _mdfGlobalDataVersions.Add(versionkey, mdfGlobaldata);
                            }
                        }    
                    }
                }
                _mdfCodecInit = true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }
        /// <summary>
        /// Checks if the buffer represents a valid MDF configuration.
        /// </summary>
        public static bool IsMdfProgrammed(MDFParaCat paracat, string buffer)
        {
            // Needs the FSBuilder created by Init; the validity check runs against the catalogue
            // assigned just here.
            FSBuilder.ObjParaCat = paracat;
            return FSBuilder.IsValidCode(buffer);
        }
        public static string MDFDomToMDFBuffer(MDFParaCat paraCat)
        {
            // Failure marker, returned when tokenizing yields null or throws; MDFBufferToMDFDom
            // checks for this prefix and ignores such a buffer.
            string mdfBuffer = "0x00 ";
            try
            {
                FSBuilder.ObjParaCat = paraCat;
                // Produces the token bytes for the catalogue; for example, bytes 0x0A and 0xFF
                // become "0x0a 0xff" below, and an empty array becomes an empty string rather than
                // the marker.
                byte[] tokenbuff = FSBuilder.TokenizeFlexiScript(EnableSavingFlexiScript);
                if(tokenbuff == null) 
                { 
                    Trace.WriteLine("Tokenize FlexiScript FAILED.");
                    return mdfBuffer;
                }
                mdfBuffer = string.Empty;
                
                mdfBuffer = GetHexBufferFromByteArry(tokenbuff);
                Trace.WriteLine("Tokenize FlexiScript SUCCESS.");
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }

            return mdfBuffer;
        }

        public static void MDFBufferToMDFDom(ref MDFParaCat paraCat, string mdfBuffer)
        {
            try
            {
                // Returns before touching the builder, so paraCat is left unchanged for the
                // failure marker and for any buffer whose text begins with the same prefix.
                if(mdfBuffer.StartsWith("0x00 ")) return;

                FSBuilder.ObjParaCat = paraCat;                
                // The memory figures are taken from the parsed token length before de-tokenizing,
                // so they reflect the buffer size even if DeTokenizeFlexiScript then throws.
                FSBuilder.SetTokBufferFromHexString(mdfBuffer);
                if(FSBuilder.TokBuffer != null)
                    UpdateMemory(ref paraCat, FSBuilder.TokBuffer.Length);
                // Writes the decoded settings into the catalogue held by the builder, which is the
                // one assigned above.
                FSBuilder.DeTokenizeFlexiScript();
                
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Returns the token length the current catalogue would produce, or 0 when tokenizing
        /// yields null or throws; RefreshMemory passes the result to UpdateMemory, which ignores
        /// values below 2.
        /// </summary>
        private static int MDFBufferMemory(MDFParaCat paraCat)
        {
            int returnVal = 0;
            try
            {
                FSBuilder.ObjParaCat = paraCat;
                byte[] tokenbuff = FSBuilder.TokenizeFlexiScript(EnableSavingFlexiScript);
                returnVal = tokenbuff == null ? 0 : tokenbuff.Length;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            return returnVal;
        }

        /// <summary>
        /// Returns an object containing the parameters of the specified MDF, FlexiScript and building block (building block contains actions and legency options) versions. 
        /// </summary>
        public static MDFGlobalData GetMDFGlobalData(string mdfVersion, string fsVersion, string bbVersion)
        {
            // No lookup is attempted before a completed Init, or when any version part is null or
            // empty.
            if (!_mdfCodecInit || string.IsNullOrEmpty(mdfVersion) || string.IsNullOrEmpty(fsVersion) || string.IsNullOrEmpty(bbVersion))
            {
                return null;
            }

            string versionkey = GetVersionKey(mdfVersion, fsVersion, bbVersion);
            if (_mdfGlobalDataVersions.ContainsKey(versionkey))
            {
                return _mdfGlobalDataVersions[versionkey];
            }

             // Fallback when there is no exact key: if the requested key sorts after the final
             // entry in the dictionary's enumeration, that entry's data is returned. The
             // comparison is on text, not numbers, so "v2v1v1" sorts after "v1v1v1", but "v10v1v1"
             // sorts before "v9v1v1".
             if (_mdfGlobalDataVersions.Count > 0 && String.Compare(versionkey, _mdfGlobalDataVersions.Last().Key, StringComparison.InvariantCulture) > 0)
             {
                return _mdfGlobalDataVersions.Last().Value;
             }

            // Reached when the dictionary is empty, or when an unmatched key sorts at or before
            // the final entry.
            return null;
        }

        #endregion

        /// <summary>
        /// Encodes the text as UTF-8 and formats it like a token buffer, so "AB" becomes "0x41
        /// 0x42"; ConvertHexBytesToString reverses this.
        /// </summary>
        public static string ConvertStringToHexBytes(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            byte[] utf8bytes = Encoding.UTF8.GetBytes(input);
            return GetHexBufferFromByteArry(utf8bytes);
        }

        /// <summary>
        /// Decodes the bytes parsed from a hex buffer as UTF-8, so "0x41 0x42" gives "AB".
        /// </summary>
        public static string ConvertHexBytesToString(string hexstring)
        {
            if (string.IsNullOrEmpty(hexstring))
            {
                return string.Empty;
            }

            byte[] bytearray = GetByteArryFromHexBuffer(hexstring);
            return Encoding.UTF8.GetString(bytearray);
        }

        #region Private Methods

        /// <summary>
        /// Converts a byte array to an MDF buffer.
        /// </summary>
        private static string GetHexBufferFromByteArry(byte[] byteArray)
        {
            // Each byte becomes "0x", two lowercase hex digits and a space, and Trim drops the
            // final space; null and empty arrays both give an empty string.
            return byteArray == null || byteArray.Any() == false ? 
                string.Empty : 
                byteArray.Aggregate(string.Empty, (current, b) => current + ("0x" + b.ToString("x2") + " ")).Trim();
        }

        /// <summary>
        /// Converts an MDF buffer to a bytearray.
        /// </summary>
        private static byte[] GetByteArryFromHexBuffer(string hexbuffer)
        {
            if (string.IsNullOrEmpty(hexbuffer))
            {
                return new byte[0];
            }

            // Removing every "0x" and every space leaves bare digit pairs, so "0x0a 0xff" becomes
            // "0aff" and yields two bytes; an odd number of digits makes the last Substring throw
            // ArgumentOutOfRangeException.
            hexbuffer = hexbuffer.Replace("0x", string.Empty).Replace(" ", string.Empty).Trim();
            byte[] bytearry = new byte[hexbuffer.Length / 2];
            for (int i = 0; i < hexbuffer.Length; i += 2)
            {
                bytearry[i / 2] = Convert.ToByte(hexbuffer.Substring(i, 2), 16);
            }
            return bytearry;
        }

        /// <summary>
        /// Gets a property values for specified MDF version, from XML Keys in form of an integer.
        /// </summary>
        private static int GetElementValueAsInt(string mdfVersion, string key, string elmnt, int defaultValue)
        {
            // Exactly one MDFVersion node must carry the requested version; zero matches or
            // duplicates fall through to the exception.
            List<XElement> mdfVersions = _mdfCodecDef.Elements("MDFVersion").Where(c => (string)c.Attribute("version") == mdfVersion).ToList();
            if (mdfVersions.Count() == 1)
            {
                XElement root = mdfVersions.First().Element(elmnt);
                if (root != null)
                {
                    XElement element = root.Element(key);
                    if (element != null)
                    {
                        // A failed parse leaves value at 0, so unparsable text and a literal 0
                        // both return defaultValue; for example, "abc" or "0" for
                        // MaxRulesPerRuleSet yields defaultMaxRulesPerRuleSet.
                        Int32.TryParse(element.Value, out int value);
                        return value == 0 ? defaultValue : value;
                    }
                }
            }

            // Reached when the version is not unique, the group element is missing or the key
            // element is missing; the message names the group in every case.
            string errmsg = "The MDFVersion " + mdfVersion + " is not supported by " + _mdfCodecDefPath + " MDF Definition file. Element : " + elmnt;
            Trace.WriteLine(errmsg);
            throw new Exception(errmsg);
        }

        /// <summary>
        /// Gets a property value for a specified MDF version, from XML keys in form a string.
        /// </summary>
        private static string GetElementValueAsString(string mdfVersion, string key, string elmnt)
        {
            List<XElement> mdfVersions = _mdfCodecDef.Elements("MDFVersion").Where(c => (string)c.Attribute("version") == mdfVersion).ToList();
            if (mdfVersions.Count() == 1)
            {
                XElement root = mdfVersions.First().Element(elmnt);
                if (root != null)
                {
                    XElement element = root.Element(key);
                    if (element != null)
                    {
                        // Returns the trimmed element text, or the localized string when the
                        // element carries a text-id.
                        return GetValueFromResourceFile(element, element.Value.Trim());
                    }
                }
            }

            string errmsg = "The MDFVersion " + mdfVersion + " is not supported by " + _mdfCodecDefPath + " MDF Definition file. Element : " + elmnt;
            Trace.WriteLine(errmsg);
            throw new Exception(errmsg);
        }
        /// <summary>
        /// Initializes a specified version of the MDF Codec.
        /// </summary>
        /// <param name="supportedCodeTypes"> List of codetypes to build a close(specified) codecset around. Example: Code 128, 2/5</param>
        /// <param name="allBarcodes">List of codetypes to build a open(all) codeset around </param>
        /// <returns>An object containing the parameters of the specified MDF, FlexiScript and building block (building block contains actions and legency options) versions.</returns>
        private static MDFGlobalData Initialize(string mdfVersion, string fsVersion, string bbVersion, List<string> supportedCodeTypes, List<BarcodeList> allBarcodes)
        {
            // Runs once for each matching building block and reloads the whole definition file
            // each time.
            if (mdfVersion == null)
            {
                string error = "Invalid MDF version";
                Trace.WriteLine(error);
                throw new Exception(error);
            }
            if (File.Exists(_mdfCodecDefPath) == false)
            {
                string exceptionmsg = "The " + _mdfCodecDefPath + " was not found";
                Trace.WriteLine(exceptionmsg);
                throw new Exception(exceptionmsg);
            }
            // Must come before every Get helper call below, since they all read _mdfCodecDef.
            _mdfCodecDef = XElement.Load(_mdfCodecDefPath);

            // Miscellaneous
            int iMaxBarcodeLen = GetElementValueAsInt(mdfVersion, "MaxBarcodeLength", "miscellaneous", defaultMaxBarcodeLength);
            // Each value read here throws through the helper when its group or key element is
            // absent for this version, and that aborts Init.
            int iStringToMatchMaxLength = GetElementValueAsInt(mdfVersion, "StringToMatchMaxLength", "miscellaneous", defaultStringToMatchMaxLength);
            int iStringToMatchMaxPosition = GetElementValueAsInt(mdfVersion, "StringToMatchMaxPosition", "miscellaneous", defaultStringToMatchMaxPosition);
            int iMaxRulesPerRuleSet = GetElementValueAsInt(mdfVersion, "MaxRulesPerRuleSet", "miscellaneous", defaultMaxRulesPerRuleSet);
            int iIsAdvSettingsSupported = GetElementValueAsInt(mdfVersion, "IsAdvSettingsSupported", "miscellaneous", defaultIsAdvSettingsSupported);
            int iMaxDecodeLength = GetElementValueAsInt(mdfVersion, "DecodeLength", "miscellaneous", defaultDecodeLength);
            // MDF Decode Time
            int mdfDecodeTimeMaxValue = GetElementValueAsInt(mdfVersion, "MaxValue", "MDFDecodeTime", defaultMDFDecodeTimeMaxValue);
            int mdfDecodeTimeDefaultValue = GetElementValueAsInt(mdfVersion, "DefaultValue", "MDFDecodeTime", defaultMDFDecodeTimeDefaultValue);
            // Range table keyed by each Range element's index attribute.
            Dictionary<int, MDFDecodeTimeRangeValues> mdfDecodeRangeValues = GetIncrementRangeConditions(mdfVersion, "DecodeTimeIncrementRange");
            // Help Text
            string helpDialogHeadingDiscardBarCodes = GetElementValueAsString(mdfVersion, "HelpDialogHeading", "DiscardBarCodesSettings");
            // Help texts follow GetElementValueAsString, so a text-id on the element replaces its
            // literal content with the localized string.
            string helpDialogDescDiscardBarCodes = GetElementValueAsString(mdfVersion, "HelpDialogDesc", "DiscardBarCodesSettings");
            string helpDialogHeadingMDFDecodeTime = GetElementValueAsString(mdfVersion, "HelpDialogHeading", "MDFDecodeTime");
            string helpDialogDescMDFDecodeTime = GetElementValueAsString(mdfVersion, "HelpDialogDesc", "MDFDecodeTime");
            string helpDialogHeadingPrefSymSettings = GetElementValueAsString(mdfVersion, "HelpDialogHeading", "PreferredSymbolSettings");
            string helpDialogDescPrefSymSettings = GetElementValueAsString(mdfVersion, "HelpDialogDesc", "PreferredSymbolSettings");

            // Both condition tables throw on a duplicate index attribute because they are filled
            // with Dictionary.Add.
            Dictionary<int, MDFCodeLengthCondition> mdfCodelengthConditions = GetCriteriaConditions(mdfVersion, "CodeLengthConditions");
            Dictionary<int, string> mdfstringPositionConditions = GetStringCriteriaConditions(mdfVersion, "StringPositionConditions");

            #region List of barcodes
            Dictionary<string, BarcodeList> mdfCodesets = new Dictionary<string, BarcodeList>();
            if (allBarcodes != null)
            {
                foreach (var barcode in allBarcodes)
                {
                    // An empty supportedCodeTypes list admits every barcode; otherwise only the
                    // listed code types are kept. Keys are the text ID as a string, so two
                    // barcodes that share a text ID make Add throw.
                    if ((supportedCodeTypes.Count == 0) || (supportedCodeTypes.Contains(barcode.CodeType)))
                    {
                        mdfCodesets.Add(barcode.CodeTypeTextID.ToString(), barcode);
                    }
                }
            }
            #endregion

            #region Base numbering System
            // Key Code Region
            MDFKeyCodes mdfKeyCodes = GetMDFKeyCodes(mdfVersion);
            #endregion
            
            #region Action Library & Pattern Match Conditions
            // Action Library
            MDFActionLibrary mdfActionLibrary = GetMDFActionLibrary(mdfVersion, mdfKeyCodes);
            // Key codes are read before the action library because KEYCODE actions take their
            // lists from those groups.
            if (mdfActionLibrary == null)
            {
                string error = "MDF Action library Unavailable";
                Trace.WriteLine(error);
                throw new Exception(error);
            }

             // Pattern Match Conditions
            Dictionary<int, MDFPatternMatchConditions> mdfPatternMatchConditions = GetMDFPatternOptions(mdfVersion, "PatternMatchConditions");
            #endregion

            // The string-position table is set through an object initializer after construction
            // rather than through the constructor.
            return new MDFGlobalData(mdfCodesets, mdfKeyCodes, mdfCodelengthConditions, mdfActionLibrary, mdfPatternMatchConditions, iMaxBarcodeLen, iStringToMatchMaxLength, iStringToMatchMaxPosition, mdfVersion, fsVersion, bbVersion, mdfDecodeTimeMaxValue, mdfDecodeTimeDefaultValue, mdfDecodeRangeValues, helpDialogHeadingMDFDecodeTime, helpDialogDescMDFDecodeTime, helpDialogHeadingDiscardBarCodes, helpDialogDescDiscardBarCodes, helpDialogHeadingPrefSymSettings, helpDialogDescPrefSymSettings, iMaxRulesPerRuleSet, iIsAdvSettingsSupported, iMaxDecodeLength){StringAtPositionOptions = mdfstringPositionConditions};
        }

        /// <summary>
        /// Maps each Condition's index attribute to a pattern condition whose text comes from its
        /// name attribute, or from resources when the element has a text-id.
        /// </summary>
        private static Dictionary<int, MDFPatternMatchConditions> GetMDFPatternOptions(string mdfVersion, string groupTag)
        {
            List<XElement> mdfVersions = _mdfCodecDef.Elements("MDFVersion").Where(c => (string)c.Attribute("version") == mdfVersion).ToList();
            if (mdfVersions.Count == 1)
            {
                XElement root = mdfVersions.First().Element(groupTag);
                if (root != null)
                {
                    IEnumerable<XElement> options = root.Elements("Condition");
                    Dictionary<int, MDFPatternMatchConditions> mdfPatternMatchConditions = new Dictionary<int, MDFPatternMatchConditions>();
                    foreach (XElement element in options)
                    {
                        // A missing index attribute makes the int cast throw; a missing name gives
                        // null unless the text is localized.
                        string value = GetValueFromResourceFile(element, (string)element.Attribute("name"));
                        mdfPatternMatchConditions.Add(
                            (int)element.Attribute("index"), new MDFPatternMatchConditions(
                                (int)element.Attribute("index"),
                                value));
                    }

                    return mdfPatternMatchConditions;
                }
            }

            string errmsg = "The MDFVersion " + mdfVersion + " is not supported by " + _mdfCodecDefPath + " MDF Definition file";
            Trace.WriteLine(errmsg);
            throw new Exception(errmsg);
        }

        /// <summary>
        /// Reads each Range's index, MinValue, MaxValue and Increment attributes; any missing one
        /// makes its explicit cast throw and aborts the load. Increment is read as a double and the
        /// others as ints.
        /// </summary>
        private static Dictionary<int, MDFDecodeTimeRangeValues> GetIncrementRangeConditions(string mdfVersion, string groupTag)
        {
            List<XElement> mdfVersions = _mdfCodecDef.Elements("MDFVersion").Where(c => (string)c.Attribute("version") == mdfVersion).ToList();
            if (mdfVersions.Count == 1)
            {
                XElement root = mdfVersions.First().Element(groupTag);
                if (root != null)
                {
                    IEnumerable<XElement> ranges = root.Elements("Range");
                    Dictionary<int, MDFDecodeTimeRangeValues> mdfIncrementRange = new Dictionary<int, MDFDecodeTimeRangeValues>();
                    foreach (XElement element in ranges)
                    {
                        mdfIncrementRange.Add(
                            (int)element.Attribute("index"),
                            new MDFDecodeTimeRangeValues(
                                (int)element.Attribute("index"),
                                (int)element.Attribute("MinValue"),
                                (int)element.Attribute("MaxValue"),
                                (double)element.Attribute("Increment")
                                )
                            );
                    }

                    return mdfIncrementRange;
                }
            }

            string errmsg = "The MDFVersion " + mdfVersion + " is not supported by " + _mdfCodecDefPath + " MDF Definition file";
            Trace.WriteLine(errmsg);
            throw new Exception(errmsg);
        }

        /// <summary>
        /// Returns the length condition sets for decoding
        /// </summary>
        private static Dictionary<int, MDFCodeLengthCondition> GetCriteriaConditions(
            string mdfVersion,
            string groupTag)
        {
            // Each Condition yields a code-length condition from its index, its localized or name
            // text, and an optional ui-style that is null when absent.
            List<XElement> mdfVersions = _mdfCodecDef.Elements("MDFVersion").Where(c => (string)c.Attribute("version") == mdfVersion).ToList();
            if (mdfVersions.Count == 1)
            {
                XElement root = mdfVersions.First().Element(groupTag);
                if (root != null)
                {
                    List<XElement> options = root.Elements("Condition").ToList();
                    Dictionary<int, MDFCodeLengthCondition> mdfOptions = new Dictionary<int, MDFCodeLengthCondition>();

                    foreach (XElement option in options)
                    {
                        string val = GetValueFromResourceFile(option, (string)option.Attribute("name"));
                        mdfOptions.Add(
                            (int)option.Attribute("index"),
                            new MDFCodeLengthCondition((int)option.Attribute("index"), val, (string)option.Attribute("ui-style")));
                    }
                    return mdfOptions;
                }
            }

            string errmsg = "The MDFVersion " + mdfVersion + " is not supported by " + _mdfCodecDefPath + " MDF Definition file";
            Trace.WriteLine(errmsg);
            throw new Exception(errmsg);
        }

        /// <summary>
        /// Returns the string position condition sets for decoding
        /// </summary>
        private static Dictionary<int, string> GetStringCriteriaConditions(
            string mdfVersion,
            string groupTag)
        {
            List<XElement> mdfVersions = _mdfCodecDef.Elements("MDFVersion").Where(c => (string)c.Attribute("version") == mdfVersion).ToList();
            if (mdfVersions.Count == 1)
            {
                XElement root = mdfVersions.First().Element(groupTag);
                if (root != null)
                {
                    List<XElement> options = root.Elements("Condition").ToList();
                    Dictionary<int, string> mdfOptions = new Dictionary<int, string>();

                    foreach (XElement option in options)
                    {
                        // Unlike the other condition readers, this one falls back to the Condition
                        // element's own content, not to a name attribute.
                        string val = GetValueFromResourceFile(option, option.Value);
                        mdfOptions.Add(
                            (int)option.Attribute("index"), val);
                    }
                    return mdfOptions;
                }
            }

            string errmsg = "The MDFVersion " + mdfVersion + " is not supported by " + _mdfCodecDefPath + " MDF Definition file";
            Trace.WriteLine(errmsg);
            throw new Exception(errmsg);
        }

        private static MDFKeyCodes GetMDFKeyCodes(string mdfVersion)
        {
            // Unlike the earlier helpers, this reads the version attribute's Value directly, so an
            // MDFVersion node without that attribute throws a NullReferenceException instead of
            // being skipped.
            List<XElement> mdfVersions = _mdfCodecDef.Elements("MDFVersion").Where(c => c.Attribute("version").Value == mdfVersion).ToList();
            if (mdfVersions.Count == 1)
            {
                MDFKeyCodes mdfKeyCodes = new MDFKeyCodes();
                // A version without MDFKeyCodeGroups or KeyCodeList fails here with a
                // NullReferenceException rather than with the error message below.
                IEnumerable<XElement> codeGroups = mdfVersions.First().Element("MDFKeyCodeGroups").Elements("KeyCodeGroup");
                // Group values are parsed from hexadecimal element text, so a group written "10"
                // is registered as 16.
                var codeGroupList = codeGroups.Select(c => new { value = Convert.ToInt32(c.Value, 16), textID = (int)c.Attribute("text-id"), name = GetValueFromResourceFile(c, c.Attribute("name").Value) }).ToList();
                foreach (var keyCodeGroup in codeGroupList)
                {
                    mdfKeyCodes.AddKeyCodeGroup(keyCodeGroup.value, keyCodeGroup.name, keyCodeGroup.textID);
                }

                IEnumerable<XElement> codes = mdfVersions.First().Element("KeyCodeList").Elements("KeyCode");
                // This projection is lazy, so names, descriptions and resource lookups are
                // evaluated as the loop below enumerates it. MDFValue and action-hex-value are
                // parsed as hexadecimal, but KeyCodeID is cast as decimal, so a code in the group
                // written "10" above must carry KeyCodeID 16.
                var codeList = codes.Select(c => new
                {
                    name = GetValueFromResourceFile(c.Element("Name"), c.Element("Name").Value), langID = (int)c.Element("Name").Attribute("text-id"), value = Convert.ToInt32(c.Element("MDFValue").Value, 16), groupID = (int)c.Element("KeyCodeID"), id = Convert.ToInt32(c.Attribute("action-hex-value").Value, 16),
                    desc = GetValueFromResourceFile(c.Element("Description"), c.Element("Description").Value), desc_LangID = (int)c.Element("Description").Attribute("text-id")
                });
                
                foreach (var code in codeList)
                {
                    // Each code is added to the group whose registered value equals its KeyCodeID,
                    // keyed by its own hex-parsed MDFValue.
                    mdfKeyCodes.KeyCodeGroups[code.groupID].AddKeyCode(code.value, new MDFKeyCode(code.name, code.langID, code.value, code.id, code.desc, code.desc_LangID));
                }    
                
                return mdfKeyCodes;
            }

            string errmsg = "The MDFVersion " + mdfVersion + " is not supported by " + _mdfCodecDefPath + " MDF Definition file";
            Trace.WriteLine(errmsg);
            throw new Exception(errmsg);
        }

        private static MDFActionLibrary GetMDFActionLibrary(string mdfVersion, MDFKeyCodes mdfKeyCodes)
        {
            List<XElement> mdfVersions = _mdfCodecDef.Elements("MDFVersion").Where(c => c.Attribute("version").Value == mdfVersion).ToList();
            if (mdfVersions.Count() == 1)
            {
                MDFActionLibrary mdfActionLibrary = new MDFActionLibrary();
                // Group values here are parsed as decimal, unlike key code groups; this query is
                // lazy and runs again, resource lookups included, on every First call below.
                var actionGroups = mdfVersions.First().Element("MDFActionGroups").Elements("ActionGroup").Select(c =>
                    new { value = Convert.ToInt32(c.Value), textID = (int)c.Attribute("text-id"), name = GetValueFromResourceFile(c, c.Attribute("name").Value) });

                // Each MDFActionItem needs an Options element with text-id, title, value-type and
                // data-type attributes, since all of them are read unconditionally. Options whose
                // value-type is NONE (in any case, after trimming) contribute no child elements,
                // so those actions skip the switch.
                var actions = mdfVersions.First().Element("MDFActionList").Elements("MDFActionItem").Select(c => new
                {
                    name = GetValueFromResourceFile(c.Element("Action"), c.Element("Action").Value), langID = (int)c.Element("Action").Attribute("text-id"), actionTag = c.Element("ActionTag").Value,
                    index = (int)c.Attribute("index"), groupID = int.Parse(c.Element("ActionGroup").Value),
                    optionsLangID = (int)c.Element("Options").Attribute("text-id"),
                    optionsTitle = GetValueFromResourceFile(c.Element("Options"), c.Element("Options").Attribute("title").Value),
                    valueType = c.Element("Options").Attribute("value-type").Value, dataType = c.Element("Options").Attribute("data-type").Value,
                    options = c.Elements("Options").Where(op => op.Attribute("value-type").Value.Trim().ToUpper() != "NONE").Elements()
                }
                    );

                foreach (var action in actions)
                {
                    MDFAction mdfAction = new MDFAction(action.index, action.name, action.langID, action.actionTag, action.valueType, action.dataType, action.optionsTitle, action.optionsLangID);

                    if (action.options.Any())
                    {
                        // The data type is compared upper-cased and trimmed; each Single call
                        // throws when the named child element is absent or repeated.
                        switch (action.dataType.ToUpper().Trim())
                        {
                            case "RANGE":
                                // Min, Max and Stepper are parsed as hexadecimal, so a min child
                                // of "1E" gives 30.
                                mdfAction.Min = Convert.ToInt32(action.options.Single(c => c.Name == "min").Value, 16);
                                mdfAction.Max = Convert.ToInt32(action.options.Single(c => c.Name == "max").Value, 16);
                                mdfAction.Stepper = Convert.ToInt32(action.options.Single(c => c.Name == "stepper").Value, 16);
                                mdfAction.Measurement = action.options.Single(c => c.Name == "measurement").Value;
                                break;
                            case "KEYCODE":
                                // The group number is hexadecimal here, which matches the
                                // hex-parsed group values from GetMDFKeyCodes.
                                int groupID = Convert.ToInt32(action.options.Single(c => c.Name == "keycode-group").Value, 16);
                                mdfAction.KeyCodeList = mdfKeyCodes.KeyCodeGroups[groupID].KeyCodes;
                                break;
                            case "CHAR":
                            case "STRING":
                            case "STRING-PAIR":
                                mdfAction.Validation = action.options.Single(c => c.Name == "validation").Value;
                                break;
                            default:
                                // Any data type not named above gets an empty value table; CONST
                                // adds one entry, and ENUM adds one per option child.
                                Dictionary<int, MDFActionValue> actionValues = new Dictionary<int, MDFActionValue>();
                                switch (action.dataType.ToUpper().Trim())
                                {
                                    case "CONST":
                                        int value = Convert.ToInt32(action.options.Single(c => c.Name == "value").Value, 16);
                                        actionValues.Add(value, new MDFActionValue(value, ""));
                                        break;
                                    case "ENUM":
                                        foreach (XElement option in action.options.Where(c => c.Name == "option"))
                                        {
                                            // Keys are the hex-parsed option values, so two
                                            // options with the same value make Add throw.
                                            actionValues.Add(Convert.ToInt32(option.Value, 16), new MDFActionValue(Convert.ToInt32(option.Value, 16), option.Attribute("caption").Value, (int)option.Attribute("text-id")));
                                        }
                                        break;
                                }
                                mdfAction.ActionValues = actionValues;
                                break;
                        }
                    }

                    // The item's ActionGroup text, parsed as decimal, must equal some group value,
                    // or First throws.
                    var actionGroup = actionGroups.First(c => c.value == action.groupID);
                    mdfActionLibrary.AddMDFAction(mdfAction, actionGroup.value, actionGroup.name, actionGroup.textID);
                }
                return mdfActionLibrary;
            }

            string errmsg = "The MDFVersion " + mdfVersion + " is not supported by " + _mdfCodecDefPath + " MDF Definition file";
            Trace.WriteLine(errmsg);
            throw new Exception(errmsg);
        }

        /// <summary>
        /// Puts a "v" before each of the three versions, so "1", "2" and "3" give "v1v2v3".
        /// </summary>
        private static string GetVersionKey(string mdfVersion, string fsVersion, string bbVersion)
        {
            return "v" + mdfVersion + "v" + fsVersion + "v" + bbVersion;
        }

        private static string GetValueFromResourceFile(XElement element, string value)
        {
            try
            {
                // Without a text-id, the given fallback is returned unchanged.
                if (element.Attribute("text-id") == null) return value;
                string resKey = "K_" + element.Attribute("text-id").Value;
                // The resource key is "K_" plus the text-id, so text-id 12 looks up "K_12";
                // ResourceManager.GetString returns null for a missing key, and that null is
                // returned instead of the fallback.
                return NGMDFCodecRes.ResourceManager.GetString(resKey);
            }
            catch (Exception e)
            {
                // The fallback value is used here only after an exception.
                Trace.WriteLine("Localization Ex: " + e.Message);
            }
            return value;
        }
        #endregion

        /// <summary>
        /// Recomputes the token length from the catalogue and records it; a tokenizing failure
        /// gives 0, which UpdateMemory ignores.
        /// </summary>
        public static void RefreshMemory(ref MDFParaCat mdfPraCat)
        {
            int memUsed = MDFBufferMemory(mdfPraCat);
            UpdateMemory(ref mdfPraCat, memUsed);
        }
        private static void UpdateMemory(ref MDFParaCat mdfPraCat, int memoryUsed)
        {
            // Lengths of 0 and 1 are ignored, so failures reported as 0 never overwrite earlier
            // figures.
            if (memoryUsed > 1)
            {
                mdfPraCat.TotalMemoryUsed = memoryUsed;
                // TotalMemoryUsed records the new size, but MemoryUtilized changes only when the
                // size fits: with Memory 100, a size of 120 sets TotalMemoryUsed to 120 and leaves
                // MemoryUtilized at its previous value.
                if (mdfPraCat.Memory - memoryUsed >= 0)
                {
                    mdfPraCat.MemoryUtilized = memoryUsed;
                }
            }
        }
    }
}
