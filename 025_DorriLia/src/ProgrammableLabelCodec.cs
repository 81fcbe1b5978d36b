/*
 * Converts between a scanner's programmable-label parameter, a space-separated list of hex tokens
 * (256 in its default form), and the selected symbology fields on its ProgrammableLabelParaCat.
 * ReadProgrammableLabels loads the symbology catalogue from XML, keyed by each entry's hex value
 * as an integer, and caches it in static state. PLIDomToPLIBuffer writes each selected field's
 * modifier into the token slot given by the field's own value. PLIBufferToPLIDom reverses this for
 * every slot that is not 0x00. The loading and conversion methods log exceptions and do not
 * rethrow them.
 */
using NLog;
using MeltaLor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Resources;
using DorriLia.Properties;

namespace DorriLia
{
    public static class ProgrammableLabelCodec
    {

        #region Properties
        public static readonly Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Together, isLoaded and dictionary form a process-wide cache: after one successful load,
        /// every call returns the same dictionary whatever path it is given.
        /// </summary>
        private static bool isLoaded = false;
        private static Dictionary<int, ProgrammableLabelField> dictionary = null;
        private const string C_NO_SYMBOLOGIES_TYPE_SELECTED = "0x00";
        /// <summary>
        /// 256 copies of "0x00" joined by single spaces, meaning no slot is set. It is the template
        /// for writing a buffer and the value that means there is nothing to read.
        /// </summary>
        private static readonly string C_PROGRAMMABLE_LABEL_DEFAULT_PLI = string.Join(" ", Enumerable.Repeat(C_NO_SYMBOLOGIES_TYPE_SELECTED, 256).ToArray());
        #endregion

        #region Methods and Functions

        /// <summary>
        /// This method extracts the ProgrammableLabels values from the Programmable Labels XML codec.
        /// </summary>
        /// <param name="codecFilePath">This argument is used to pass the codec file path</param>
        /// <returns>Dictionary of Programmable Labels</returns>
        public static Dictionary<int, ProgrammableLabelField> ReadProgrammableLabels(string codecFilePath)
        {

            try
            {
                if (isLoaded)
                    return dictionary;
                // A missing file returns null before the cache is touched, so a later call can
                // still load. If parsing throws partway, isLoaded stays false and the partly
                // filled dictionary is returned. The next call starts over with a new dictionary.
                if (!File.Exists(codecFilePath))
                    return null;

                dictionary = new Dictionary<int, ProgrammableLabelField>();
                string xmlString = File.ReadAllText(codecFilePath);
                XmlDocument _xmlDoc;
                _xmlDoc = new XmlDocument();
                // Clearing the resolver stops the document from fetching external DTDs or
                // entities.
                _xmlDoc.XmlResolver = null;
                _xmlDoc.LoadXml(xmlString);
                var nodes = _xmlDoc.SelectNodes("ProgrammableLabel/Symbologies/Symbology");
                foreach (XmlNode node in nodes)
                {


                    string textId = node.Attributes["text-id"] != null ? node.Attributes["text-id"].InnerText.Trim() : "";
                    // The display name comes from the resource "K_" plus text-id. The name
                    // attribute is used only when that lookup gives null or empty.
                    string name = BarcodeListRes.ResourceManager.GetString("K_" + textId);
                    if (string.IsNullOrEmpty(name))
                    {
                        name = node.Attributes["name"] != null ? node.Attributes["name"].InnerText.Trim() : "";
                    }
                    string description = node.Attributes["description"] != null ? node.Attributes["description"].InnerText.Trim() : "";
                    string parameterId = node.Attributes["parameter-id"] != null ? node.Attributes["parameter-id"].InnerText.Trim() : "";
                    string value = node.Attributes["value"] != null ? node.Attributes["value"].InnerText.Trim() : "";
                    {
                        ProgrammableLabelField mod = new ProgrammableLabelField(name, description, parameterId, value, null);
                        // The key is the value attribute read as hex, for example "0x1A" gives 26.
                        // A duplicate or unparseable value throws and ends the whole load through
                        // the catch.
                        dictionary.Add(GetIntFRomHex(value), mod);
                    }
                }
                isLoaded = true;
                logger.Info(GetFunctionName(Properties.DorriLiaRes.ProgrammableLabelCodec, Properties.DorriLiaRes.ImportADFRule) + Properties.DorriLiaRes.ReadProgrammableLabelValuesFromCodec);

            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(Properties.DorriLiaRes.ProgrammableLabelCodec, Properties.DorriLiaRes.ImportADFRule) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                System.Diagnostics.Trace.WriteLine("ProgrammableLabels => LoadProgrammableLabels: " + ex.Message);
            }

            return dictionary;
        }

        /// <summary>
        /// This method updates the Par Variation value for PLI files based on the default PLI File.
        /// </summary>
        /// <param name="DOMScannerObj">Scanner Object</param>
        public static void UpdatePLVariationFromDefault(ref Scanner DOMScannerObj)
        {
            // Counts the PLI at most once toward the group's variation. A non-default PLI raises
            // VariationFromDefault from 0 to 1 and sets ChangedByPLI. Returning to default lowers
            // it only if the PLI raised it. If the group is already at 2 from other changes, a
            // non-default PLI leaves it at 2 without setting the flag.
            if (DOMScannerObj.PliParameterCat != null)
            {
                if (DOMScannerObj.RawParameterGroups.ContainsKey("SYMBOLOGIES"))
                {
                    RawParameterGroup sym = DOMScannerObj.RawParameterGroups["SYMBOLOGIES"];
                    if (sym != null)
                    {
                        if (!DOMScannerObj.PliParameterCat.IsDefault)
                        {
                            if (sym.VariationFromDefault == 0)
                            {
                                sym.VariationFromDefault++;
                                sym.ChangedByPLI = true;
                            }
                        }
                        else
                            if (sym.VariationFromDefault > 0 && sym.ChangedByPLI)
                            {
                                sym.VariationFromDefault--;
                                sym.ChangedByPLI = false;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// This method creates a PLI buffer based on the PLI ParaCat Object. 
        /// </summary>
        /// <param name="paraCat">Programmable Label ParaCat Object</param>
        /// <returns>PLI Buffer</returns>
        public static string PLIDomToPLIBuffer(ProgrammableLabelParaCat paraCat)
        {
            string PLIBuffer = C_PROGRAMMABLE_LABEL_DEFAULT_PLI;
         
            string[] buffer = PLIBuffer.Split(' ');
            try
            {
                // Fields without a Modifier are skipped. For example, a field whose value is 0x05
                // and whose modifier value is 0x1A puts "0x1A" at token index 5.
                foreach (ProgrammableLabelField item in paraCat.SelectedSymbologyTypes.ToList().Where(o => o.Modifier != null).ToList())
                {
                    // An index of 256 or more, or a non-hex value, throws. The result is then the
                    // untouched default buffer, because PLIBuffer is reassigned only after the
                    // loop completes.
                    int index = GetIntFRomHex(item.Value);
                    buffer[index] = item.Modifier.Value;
                }
                PLIBuffer = string.Join(" ", buffer);
                logger.Info(GetFunctionName(DorriLiaRes.ProgrammableLabelCodec, DorriLiaRes.PLIDomToPLIBuffer) + DorriLiaRes.CreatedaPLIBufferBasedOnThePLIParaCatObject);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(DorriLiaRes.ProgrammableLabelCodec, DorriLiaRes.PLIDomToPLIBuffer) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return PLIBuffer;

        }

        /// <summary>
        /// This method creates a PLI ParaCat Object based on the PLI Buffer
        /// </summary>
        /// <param name="scanner">Scanner Object holding the PLI Buffer and the Programmable Label ParaCat Object</param>
        public static void PLIBufferToPLIDom(ref Scanner scanner)
        {
            try
            {
                string PLIBuffer = scanner.RawParameterDictionary["2115"].CurrentValue.Value;
                if (string.IsNullOrEmpty(PLIBuffer))
                    return;
                // An empty or default buffer adds nothing. Entries already in
                // SelectedSymbologyTypes are never cleared here, so a second call adds the same
                // selections again.
                if (PLIBuffer.Equals(C_PROGRAMMABLE_LABEL_DEFAULT_PLI))
                    return;

                string[] buffer = PLIBuffer.Split(' ');
                for (int i = 0; i < buffer.Length; i++)
                {
                    // Token position i is the symbology slot, and the token's hex value selects
                    // the modifier. For example, "0x1A" at position 5 pairs the field keyed 5 with
                    // the field keyed 26. A modifier key missing from the catalogue throws into
                    // the catch, and the entries added before that point remain.
                    if (buffer[i] != C_NO_SYMBOLOGIES_TYPE_SELECTED)
                    {
                        if (scanner.PliParameterCat.ProgrammableLabelFields.ContainsKey(i))
                        {
                            ProgrammableLabelField ProgrammableLabel = scanner.PliParameterCat.ProgrammableLabelFields[i].ShallowCopy();
                            ProgrammableLabel.Modifier = scanner.PliParameterCat.ProgrammableLabelFields[GetIntFRomHex(buffer[i])].ShallowCopy();
                            scanner.PliParameterCat.SelectedSymbologyTypes.Add(ProgrammableLabel);
                        }
                        else

                            System.Diagnostics.Trace.WriteLine("DorriLia::ProgrammableLabelCodec:PLIBufferToPLIDom ProgrammableLabelFields key " + i.ToString() + " not exist");
                    }
                }
                logger.Info(GetFunctionName(DorriLiaRes.ProgrammableLabelCodec, DorriLiaRes.PLIBufferToPLIDom) + DorriLiaRes.FilledThePLIParaCatObjectWithContentBasedOnThePLIBuffer);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(DorriLiaRes.ProgrammableLabelCodec, DorriLiaRes.PLIBufferToPLIDom) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Removes every "0x" and parses the rest as base 16, so "0x1A" and "1A" both give 26.
        /// Non-hex text throws.
        /// </summary>
        private static int GetIntFRomHex(string hex)
        {
            return Convert.ToInt32(hex.Replace("0x", string.Empty), 16);
        }

        public static string GetFunctionName(string className, string FuncName)
        {
            return "[" + className + "." + FuncName + "] ";
        }

        #endregion

    }
}
