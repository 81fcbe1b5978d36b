/*
 * Loads a statistics data dictionary from an XML file into a single shared manager, then uses its
 * attribute definitions to fill a StatScanner's Statistics, StatisticsUnknown and
 * StatisticsGroups, either from a connected scanner through RSMControl or from a saved XML
 * statistics file. GetManager(path, controller, flag) must run before the parameterless GetManager
 * or any other member. For a live scanner, GetStatisticDataFromConnectedScanner builds the request
 * list in AttribString and calls UpdateStats; RefreshScannerStatistics repeats that read with
 * change tracking. UpdateStats also records which statistics have a slowest-decode image, which
 * GetSlowestDecodeImage later fetches through a barcode-data event into the temporary SDImages
 * folder that CleanImages removes. The reset methods write attributes back to the scanner.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Diagnostics;
using System.Globalization;
using NGScannerCommunication;
using MeltaLor;
using System.Text.RegularExpressions;
using NGStatistics.Properties;
using System.Resources;

namespace NGStatistics
{
    /// <summary>
    /// Instances are made only through the static GetManager overloads, so one instance and its
    /// loaded definitions serve every scanner.
    /// </summary>
    public class StatisticsManager
    {
        /// <summary>
        /// Attribute definitions keyed by attribute ID, filled once by the constructor and read by
        /// both the scanner and file loaders to decide whether a returned ID is known.
        /// </summary>
        Dictionary<string, StatAttribute> AttributeDataDictionary = new Dictionary<string, StatAttribute>();
        /// <summary>
        /// Maps a statistic ID to the hex pair matched in the slowest time-diff reply; cleared and
        /// refilled on every UpdateStats call, so it reflects only the most recent scanner read.
        /// </summary>
        private Dictionary<string, string> _slowestImageStatIDs = new Dictionary<string, string>();
        /// <summary>
        /// Prefix that marks an HGtitle heading whose leading text is replaced by a localized
        /// string while loading.
        /// </summary>
        const string ScanSpeedHistogramFor = "Scan Speed Histogram for";

        #region manager

        /// <summary>
        /// When true, attributes named in the exception lists are still requested from a connected
        /// scanner.
        /// </summary>
        public bool ShowUninstrumentedStatistics { get; private set; }

        public Dictionary<string, string> SlowestImageStatIDs
        {
            get { return _slowestImageStatIDs; }
            private set { _slowestImageStatIDs = value; }
        }
        /// <summary>
        /// The three list fields hold the raw inner text of their dictionary nodes; callers test
        /// membership with string Contains, so they stay empty when the node is absent.
        /// </summary>
        string globalExceptionAttribList = string.Empty;
        string histogramAttributeList = string.Empty;
        string superCapAttribList = string.Empty;
        Dictionary<string, List<StatDefinitionItem>> statDefinitions = new Dictionary<string, List<StatDefinitionItem>>();
        /// <summary>
        /// Stays 0 when the dictionary has no histogram-scale-constant node; passed to
        /// GetScaledBucketValues for every histogram.
        /// </summary>
        int histogramScaleFactor;
        /// <summary>
        /// Lazily filled by the StatLayoutResource getter; null until first read.
        /// </summary>
        Dictionary<String, string> _statLayoutResource;

        /// <summary>
        /// Guards the hand-off of slowestDecodeImage between GetSlowestDecodeImage and the barcode
        /// event handler.
        /// </summary>
        object objLock = new object(); 

        /// <summary>
        /// Parses the data dictionary in a fixed order: global lists and the scale constant, then
        /// the definition items, then each attribute node. Any failure, such as a missing required
        /// node or attribute, a non-numeric scale constant or a duplicate attribute id, surfaces as
        /// a single Exception whose message starts with "StatisticsManager Specification Error:".
        /// </summary>
        private StatisticsManager(string DataDictionaryPath, RSMControl RSMController, bool showUninstrumented)
        {
            try
            {
                var doc = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by the dictionary are
                // not fetched.
                doc.XmlResolver = null;
                var xmlString = File.ReadAllText(DataDictionaryPath);

                doc.LoadXml(xmlString);

                rsmControl = RSMController;
                this.ShowUninstrumentedStatistics = showUninstrumented;

               // These optional nodes are searched anywhere in the document; when one is missing
               // the matching field keeps its empty default.
               var globleExceptionList = doc.SelectSingleNode("//global-exception-attribute-list");
               if(globleExceptionList!=null)
               {
                   this.globalExceptionAttribList = globleExceptionList.InnerText;
               }

               var histAttribList = doc.SelectSingleNode("//histogram-attribute-list");
               if (histAttribList != null)
               {
                   this.histogramAttributeList = histAttribList.InnerText;
               }

               var histScaleFactor = doc.SelectSingleNode("//histogram-scale-constant");
               if (histScaleFactor != null)
               {
                   this.histogramScaleFactor = Convert.ToInt32(histScaleFactor.InnerText);
               }

               var SuperCapAttribList = doc.SelectSingleNode("//super-capacitor-attribute-list");
               if (SuperCapAttribList != null)
               {
                   this.superCapAttribList = SuperCapAttribList.InnerText;
               }

               // Definition items are read before the attributes; GetDefinitionData swallows its
               // own errors, so a bad item does not stop attribute loading.
               GetDefinitionData(doc);

               // Each attribute must carry the id, group-id, resettable and datatype attributes
               // and the name and title children; a missing one throws a NullReferenceException
               // that the outer catch rewraps.
               foreach (XmlNode node in doc.SelectNodes("//attribute"))
                {
                    StatAttribute attrib = new StatAttribute();
                    attrib.ID = node.Attributes["id"].InnerText;
                    attrib.Name = node.SelectSingleNode("name").InnerText;
                    attrib.Title = node.SelectSingleNode("title").InnerText;
                    attrib.GroupID = node.Attributes["group-id"].InnerText;
                    XmlNode xnode = node.SelectSingleNode("HGtitle");

                    if (xnode != null)
                    {
                        attrib.HGHeading = xnode.InnerText;
                        // For example a heading "Scan Speed Histogram for Trigger" keeps "
                        // Trigger" and gets the localized resource text in place of the prefix.
                        if( attrib.HGHeading.StartsWith(ScanSpeedHistogramFor))
                        {
                            attrib.HGHeading = attrib.HGHeading.Replace(ScanSpeedHistogramFor, Properties.STATDataDefRes.K_1400000431);
                        }
                    }

                    var xmlElem = node.SelectSingleNode("id-hex");
                    if (xmlElem != null)
                    {
                        attrib.IDHex = xmlElem.InnerText;
                    }


                    xnode = node.SelectSingleNode("description");
                    // The description is always the localized word for attribute followed by the
                    // ID, for example "Attribute 15001" in the neutral culture, whatever the
                    // description node holds.
                    attrib.Description = Properties.STATDataDefRes.Attribute+" " + attrib.ID;
                    xnode = node.SelectSingleNode("unit");

                    if (xnode != null)
                    {
                        attrib.Unit = xnode.InnerText;
                    }

                    // Only the exact text "yes" makes an attribute resettable; anything else
                    // leaves the default.
                    if (node.Attributes["resettable"].InnerText == "yes")
                    {
                        attrib.IsResettable = true;
                    }

                    // Optional enumeration table: each value child's id maps to its display text.
                    xnode = node.SelectSingleNode("values");

                    if (xnode != null)
                    {
                        foreach (XmlNode vnode in xnode.SelectNodes("value"))
                        {
                            attrib.Values.Add(vnode.Attributes["id"].InnerText, vnode.Attributes["text"].InnerText);
                        }
                    }

                    // Maps the dictionary's datatype text to the enumeration; an unrecognized
                    // datatype falls back to Counter rather than failing.
                    switch (node.Attributes["datatype"].InnerText)
                    {
                        case "counter": attrib.DataType = GlobalEnumerations.StatDataTypes.Counter; break;
                        case "counter-ex": attrib.DataType = GlobalEnumerations.StatDataTypes.Counter_ex; break;
                        case "timer": attrib.DataType = GlobalEnumerations.StatDataTypes.Timer; break;
                        case "timer-min": attrib.DataType = GlobalEnumerations.StatDataTypes.TimerMin; break;
                        case "enum": attrib.DataType = GlobalEnumerations.StatDataTypes.Enum; break;
                        case "warning": attrib.DataType = GlobalEnumerations.StatDataTypes.Warn; break;
                        case "warning-inverted": attrib.DataType = GlobalEnumerations.StatDataTypes.Warn_Inverted; break;
                        case "text": attrib.DataType = GlobalEnumerations.StatDataTypes.Textual; break;
                        case "date": attrib.DataType = GlobalEnumerations.StatDataTypes.Date; break;
                        case "temperature": attrib.DataType = GlobalEnumerations.StatDataTypes.Temperature; break;
                        case "byte-array": attrib.DataType = GlobalEnumerations.StatDataTypes.ByteArray; break;
                        case "dword-array": attrib.DataType = GlobalEnumerations.StatDataTypes.DWordArray; break;
                        default:attrib.DataType=GlobalEnumerations.StatDataTypes.Counter;break;
                    }

                    // Dictionary.Add throws on a repeated id, which aborts the whole load through
                    // the catch below.
                    AttributeDataDictionary.Add(attrib.ID, attrib);
                }
            }
            catch (Exception ex)
            {
                // Only the inner message is kept; the original exception type and stack trace are
                // dropped.
                throw new Exception("StatisticsManager Specification Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Shared instance; null until the loading overload of GetManager succeeds.
        /// </summary>
        static StatisticsManager singleton;
        /// <summary>
        /// Accessor for code that runs after initialization; throws when the loading overload has
        /// not yet created the instance.
        /// </summary>
        public static StatisticsManager GetManager()
        {
            if (singleton == null)
            {
                throw new Exception("StatisticsManager Module Not initialied");
            }

            return singleton;
        }

        /// <summary>
        /// Replaces the shared instance each time it is called with an existing file, discarding
        /// earlier definitions; when the file does not exist it returns the previous instance,
        /// which may be null.
        /// </summary>
        public static StatisticsManager GetManager(string DataDictionaryPath, RSMControl RSMController, bool ShowUninstrumented)
        {
            if (File.Exists(DataDictionaryPath))
            {
                singleton = new StatisticsManager(DataDictionaryPath, RSMController, ShowUninstrumented);
            }

            return singleton;
        }

        public string GlobalExceptionAttribList
        {
            get { return globalExceptionAttribList; } 
        }

        public int HistogramScaleFactor
        {
            get { return histogramScaleFactor; }
        }
        public string HistogramAttributeList
        {
            get { return histogramAttributeList;}
        }

        public string SuperCapAttribList
        {
            get { return superCapAttribList; }
        }
        public Dictionary<string, List<StatDefinitionItem>> StatDefinitions
        {
            get { return statDefinitions; }
        }

        /// <summary>
        /// First access builds the layout dictionary for the current UI culture; later culture
        /// changes do not rebuild it.
        /// </summary>
        public Dictionary<String, string> StatLayoutResource
        {
            get
            {
                if (_statLayoutResource == null)
                {
                    _statLayoutResource = GetResourcesDictionary();
                }
                return _statLayoutResource;
            }
        }

        /// <summary>
        /// Groups every item node by its group-id text, keeping document order within each group.
        /// Each item needs group-id, header, description, item-unit, cat-name and attribute-id
        /// children; the first item lacking one stops the loop and the catch keeps only the items
        /// added before it.
        /// </summary>
        private void GetDefinitionData(XmlDocument XmlData)
        {
            try
            {
                foreach (XmlNode node in XmlData.SelectNodes("//item"))
                {
                    var defItem = new StatDefinitionItem();
                    defItem.GroupID = node.SelectSingleNode("group-id").InnerText;
                    // The header, description, unit and category texts are localized when their
                    // element carries a text-id attribute, otherwise the element's own text is
                    // used.
                    defItem.Header = GetValueFromResourceFile(XElement.Parse(node.SelectSingleNode("header").OuterXml), node.SelectSingleNode("header").InnerText);
                    defItem.Description = GetValueFromResourceFile(XElement.Parse(node.SelectSingleNode("description").OuterXml), node.SelectSingleNode("description").InnerText);
                    defItem.ItemUnit = GetValueFromResourceFile(XElement.Parse(node.SelectSingleNode("item-unit").OuterXml), node.SelectSingleNode("item-unit").InnerText);
                    defItem.CategoryName = GetValueFromResourceFile(XElement.Parse(node.SelectSingleNode("cat-name").OuterXml), node.SelectSingleNode("cat-name").InnerText);
                    defItem.ItemID = node.SelectSingleNode("attribute-id").InnerText;

                    // The first item of a group creates its list; later items with the same
                    // group-id are appended to it.
                    if (!statDefinitions.ContainsKey(defItem.GroupID))
                    {
                        statDefinitions.Add(defItem.GroupID, new List<StatDefinitionItem> { defItem });   
                    }
                    else
                    {
                        List<StatDefinitionItem> defList = statDefinitions[defItem.GroupID];
                        if (defList != null)
                        {
                            defList.Add(defItem);
                        }
                    }
                }
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Builds the attribute request for a connected scanner, stores it in
        /// statScanner.AttribString and reads values through UpdateStats without change tracking.
        /// Returns ScannerDataInvalid when the scanner's attribute list is not valid XML and
        /// ParameterInvalid when no attribute can be requested at all.
        /// </summary>
        public RSMStatus GetStatisticDataFromConnectedScanner(ref StatScanner statScanner)
        {
            string attribList = "";

            // Combined global and plugin exception list, tested later with a plain substring
            // match.
            string exceptAttrib = GetExceptionAttribList(statScanner);

            #region get attribute list

            string attrib;
            RSMStatus status = rsmControl.GetAllScannerAttributes(statScanner.Scanner, out attrib);

            if (status == RSMStatus.Success)
            {
                // HasScale is set only when the scanner lists attribute 965 and a read of it
                // returns a value element containing 1; otherwise it keeps its prior value.
                if (attrib.Contains(">965<"))//<965>
                {
                    string data;
                    rsmControl.GetScannerAttributes(statScanner.Scanner, "<attrib_list>965</attrib_list>", out data);
                    if (data.Contains(">1<"))//<965>1</965>
                    {
                        statScanner.HasScale = true;
                    }
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                try
                {
                    doc.LoadXml(attrib);

                    foreach (XmlNode attribnode in doc.SelectNodes(".//attribute"))
                    {
                        string attribID = attribnode.InnerText.Trim();
                        // Keeps only five-character IDs starting with "15" or "30", plus "25004";
                        // for example "15001" passes while "1500" or "20001" is skipped.
                        if (attribID.StartsWith("15") || attribID.StartsWith("30")|| attribID=="25004")//external
                        {
                            if (attribID.Length == 5)
                            {
                                // Excluded IDs are dropped unless ShowUninstrumentedStatistics is
                                // set.
                                if (this.ShowUninstrumentedStatistics || !exceptAttrib.Contains(attribID))
                                {
                                    // Without a scale, known attributes whose group-id is a
                                    // substring of "8 9" are left out; groups "8" and "9" match,
                                    // "18" does not.
                                    if (!statScanner.HasScale && AttributeDataDictionary.ContainsKey(attribID) && "8 9".Contains(AttributeDataDictionary[attribID].GroupID))
                                    {
                                        //ignore the Scale attributes
                                    }
                                    else
                                    {
                                        attribList += attribID + ",";
                                    }
                                }
                                
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    return RSMStatus.ScannerDataInvalid;
                }

                // Strips the comma left after the last accepted ID, so "15001,15002," becomes
                // "15001,15002".
                if (attribList.EndsWith(","))
                {
                    attribList = attribList.Substring(0, attribList.Length - 1);
                }
            }

            // When the scanner call failed or no ID survived the filters, every ID in the data
            // dictionary is requested instead, without applying the exception list.
            if (attribList == "")//no attributes or scanner down
            {
                foreach (string id in AttributeDataDictionary.Keys)
                {
                    attribList += id + ",";
                }

                if (attribList.Length > 1)
                {
                    attribList = attribList.Substring(0, attribList.Length - 1);
                }
            }

            // Reached only when the data dictionary itself holds no attributes.
            if (attribList.Length == 0)
            {
                return RSMStatus.ParameterInvalid;
            }

            attribList = "<attrib_list>" + attribList + "</attrib_list>";

            #endregion

            // Stored so RefreshScannerStatistics can repeat the same request later; UpdateStats
            // may shrink it by removing RWP attributes.
            statScanner.AttribString = attribList;

            return this.UpdateStats(statScanner, false);
        }

        /// <summary>
        /// Loads a saved statistics file into statScanner, applying the same exception list as a
        /// live read but never contacting the scanner. Returns FileNotModified on success and
        /// FileInvalid when any step outside the per-image block throws, leaving whatever was
        /// already filled in.
        /// </summary>
        public GlobalEnumerations.ScannerObjectStates GetStatisticDataFromFile(ref StatScanner statScanner)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                string exceptAttrib = GetExceptionAttribList(statScanner);

                // XmlResolver is null before loading, so referenced external entities are not
                // fetched.
                doc.Load(statScanner.Filename);

                var element = doc.DocumentElement;

                if (element.SelectSingleNode("metadata/notes") != null)
                {
                    statScanner.Notes = element.SelectSingleNode("metadata/notes").InnerText;
                }

                if (element.SelectSingleNode("metadata/time-stamp") != null)
                {
                    string timeString = element.SelectSingleNode("metadata/time-stamp").InnerText;
                    DateTime timeStamp = DateTime.Now;
                    // The file's time stamp must match day/month/year with a 24-hour time, parsed
                    // with the invariant culture.
                    DateTime.TryParseExact(timeString,"dd/MM/yyyy HH:mm:ss",CultureInfo.InvariantCulture,DateTimeStyles.None,out timeStamp);
                    statScanner.TimeStamp = timeStamp;
                }

                // Each direct child of attrib_list must contain id and value elements; a missing
                // one throws and makes the whole file invalid.
                foreach (XmlNode node in element.SelectNodes("attrib_list/*"))
                {
                    string id = node["id"].InnerText;

                    // Unlike the live read, the exception list here is always applied;
                    // ShowUninstrumentedStatistics is not consulted.
                    if (!exceptAttrib.Contains(id))
                    {
                        if (AttributeDataDictionary.ContainsKey(id))
                        {
                            var attribute = AttributeDataDictionary[id];

                            // An existing StatItem is reused so only its value changes; new groups
                            // created from a file are marked not resettable because a file cannot
                            // be reset.
                            if (!statScanner.Statistics.ContainsKey(id))
                            {
                                var statItem = new StatItem(id, attribute.Name, attribute.DataType, attribute.Unit, attribute.Description, attribute.GroupID, attribute.IsResettable, attribute.HGHeading, attribute.IDHex, SuperCapAttribList);

                                if (attribute.Values.Count > 0)
                                {
                                    statItem.Values = attribute.Values;
                                }

                                statScanner.Statistics.Add(id, statItem);

                                if (!statScanner.StatisticsGroups.ContainsKey(attribute.GroupID))
                                {
                                    var group = new StatGroup(attribute.GroupID, "", null);
                                    group.IsResettable = System.Windows.Visibility.Collapsed;
                                    statScanner.StatisticsGroups.Add(attribute.GroupID, group);
                                }
                            }

                            // Values from a file are set with change tracking off.
                            statScanner.Statistics[id].SetCurrentValue(node["value"].InnerText, false);

                            // Histogram attributes, DWordArray types named in the histogram list,
                            // get raw and scaled bucket values derived from the display value; a
                            // null bucket list leaves both untouched.
                            if (attribute.DataType == GlobalEnumerations.StatDataTypes.DWordArray && HistogramAttributeList.Contains(attribute.ID))
                            {
                                var bucketValues = statScanner.Statistics[id].GetHistogramDataArray(statScanner.Statistics[id].DisplayValue);

                                if (bucketValues != null)
                                {
                                    statScanner.Statistics[id].BucketValues = bucketValues;
                                    statScanner.Statistics[id].ScaledBucketValues = statScanner.Statistics[id].GetScaledBucketValues(bucketValues, HistogramScaleFactor);
                                }
                            }
                            // Byte-array statistics keep a slowest-decode summary; an empty
                            // summary is shown as "-".
                            if (attribute.DataType == GlobalEnumerations.StatDataTypes.ByteArray)
                            {

                                    string slowestTotalDecodeTimeArray = statScanner.Statistics[id].GetslowestDecodeDataArray(statScanner.Statistics[id].DisplayValue);
                                    if (slowestTotalDecodeTimeArray != null)
                                    {
                                        if (slowestTotalDecodeTimeArray.Equals(""))
                                        {
                                            slowestTotalDecodeTimeArray = "-";
                                        }
                                        statScanner.Statistics[id].SlowestDecodeData = slowestTotalDecodeTimeArray;
                                    }
                            }

                            // Image loading failures are swallowed here so one bad image does not
                            // invalidate the rest of the file.
                            try
                            {
                                if (node["slowest-decode-image"] != null && !string.IsNullOrEmpty(node["slowest-decode-image"].InnerText))
                                {
                                    // The slowest-decode image is stored in the file as base64
                                    // text.
                                    var byteArray = Convert.FromBase64String(node["slowest-decode-image"].InnerText);
                                    BitmapImage bitMapImage;
                                    // The decoded image is also written as a JPEG into the temp
                                    // SDImages folder; the counter makes the name SDImage1.jpg,
                                    // SDImage2.jpg and so on within this manager's lifetime.
                                    using (System.Drawing.Image img = System.Drawing.Image.FromStream(new MemoryStream(byteArray)))
                                    {
                                        _imageIterator++;
                                        if (!System.IO.Directory.Exists(System.IO.Path.GetTempPath() + "\\SDImages"))
                                        {
                                            System.IO.Directory.CreateDirectory(System.IO.Path.GetTempPath() + "\\SDImages");
                                        }
                                        img.Save(System.IO.Path.GetTempPath() + "\\SDImages\\SDImage" + _imageIterator.ToString() + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                    }
                                    bitMapImage = new BitmapImage();
                                    bitMapImage.BeginInit();
                                    // OnLoad reads the whole stream during EndInit, and Freeze
                                    // makes the bitmap read-only so it can be used from threads
                                    // other than the one that created it.
                                    bitMapImage.CacheOption = BitmapCacheOption.OnLoad;
                                    bitMapImage.StreamSource = new MemoryStream(byteArray);
                                    bitMapImage.UriSource = new Uri(System.IO.Path.GetTempPath() + "\\SDImages\\SDImage" + _imageIterator.ToString() + ".jpg", UriKind.RelativeOrAbsolute);
                                    bitMapImage.EndInit();
                                    bitMapImage.Freeze();
                                    statScanner.Statistics[id].SlowestImage = bitMapImage;
                                    statScanner.Statistics[id].ImageState = MeltaLor.GlobalEnumerations.StatSlowestDecodeImageStates.LoadedFromFile;
                                }
                                else
                                {
                                    // With no stored image the help link is hidden and the state
                                    // stays Unknown.
                                    statScanner.Statistics[id].ImageState = MeltaLor.GlobalEnumerations.StatSlowestDecodeImageStates.Unknown;
                                    statScanner.Statistics[id].ShowHelpLink = Visibility.Collapsed;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            // IDs not in the data dictionary are kept separately as textual,
                            // resettable items in group "99", created once per ID.
                            if (!statScanner.StatisticsUnknown.ContainsKey(id))
                            {
                                var statItem = new StatItem(id, "", GlobalEnumerations.StatDataTypes.Textual, "", "", "99", true, "", "", SuperCapAttribList);
                                statScanner.StatisticsUnknown.Add(id, statItem);

                                if (!statScanner.StatisticsGroups.ContainsKey("99"))
                                {
                                    var group = new StatGroup("99", "", null);
                                    group.IsResettable = System.Windows.Visibility.Collapsed;
                                    statScanner.StatisticsGroups.Add("99", group);
                                }
                            }

                            statScanner.StatisticsUnknown[id].SetCurrentValue(node["value"].InnerText, false);
                        }
                    }
                }

                // Gives the scanner object the shared layout resource dictionary, building it on
                // first use.
                statScanner.StatLayoutResource = StatLayoutResource;

                return GlobalEnumerations.ScannerObjectStates.FileNotModified;
            }
            catch (Exception)
            {
                return GlobalEnumerations.ScannerObjectStates.FileInvalid;
            }
        }

      

        /// <summary>
        /// This function will reset all the group items in the statgroup
        /// </summary>
        /// <param name="statScanner">Stat Scanner</param>
        /// <param name="GroupID">Group ID</param>
        /// <returns>Result</returns>
        public bool ResetStatistics(ref StatScanner statScanner, string GroupID)
        {
            // A scanner that is not connected is treated as reset successfully without any write.
            if (!statScanner.IsConnectedScanner) { return true; }

            string statAttribStr = "";
            int resetGroupItemsCount = 0;

            foreach (var item in statScanner.Statistics.Values)
            {
                // Each resettable item in the requested group becomes one write of attribute 5006
                // whose value is that item's ID.
                if (item.GroupID == GroupID && item.IsResettable)
                {
                    statAttribStr += "<attribute><id>5006</id><datatype>W</datatype><value>" + item.ID + "</value></attribute>";
                    resetGroupItemsCount++;
                }

                // Sends a batch once it holds 11 entries; for example 25 matching items go out as
                // 11, 11 and then 3, and only the last batch's status is returned.
                if (resetGroupItemsCount > 10)
                {
                    statAttribStr = "<attrib_list>" + statAttribStr + "</attrib_list>";

                    try
                    {
                        rsmControl.SetAttributes(statScanner.Scanner, statAttribStr, false);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }

                    // Intermediate batch failures are only written to the console; the loop
                    // continues with an empty batch.
                    statAttribStr = "";
                    resetGroupItemsCount = 0;
                }
            }

            // Nothing left to send, either because no item matched or because the count was an
            // exact multiple of 11.
            if (statAttribStr.Length == 0)
            {
                return true;
            }

            statAttribStr = "<attrib_list>" + statAttribStr + "</attrib_list>";

            try
            {
                RSMStatus status = rsmControl.SetAttributes(statScanner.Scanner, statAttribStr,false);

                return (status == RSMStatus.Success);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Clears all statistics with a single write of attribute 6013 set to 0; a disconnected
        /// scanner returns true without any write.
        /// </summary>
        public bool ResetAllStatistics(ref StatScanner statScanner)
        {
            if (!statScanner.IsConnectedScanner) { return true; }

            string statAttribStr = "<attrib_list><attribute><id>6013</id><datatype>X</datatype><value>0</value></attribute></attrib_list>";

            RSMStatus status = rsmControl.SetAttributes(statScanner.Scanner, statAttribStr, false);

            return (status == RSMStatus.Success);
        }

        /// <summary>
        /// Returns the localized text for an element with a text-id attribute by looking up "K_"
        /// plus that id, so text-id="1200" reads key K_1200; without the attribute the given inner
        /// text is returned. A missing resource key makes ResourceManager.GetString return null,
        /// while an exception during lookup is traced and the original text returned.
        /// </summary>
        private static string GetValueFromResourceFile(XElement element, string value)
        {
            try
            {
                if (element.Attribute("text-id") == null)
                    return value;

                var key = "K_" + element.Attribute("text-id").Value;
                value = Properties.STATDataDefRes.ResourceManager.GetString(key);
                return value;
            }

            catch (Exception ex)
            {
                Trace.WriteLine("Localization Ex: " + ex.Message);

            }

            return value;
        }


        /// <summary>
        /// Returns all definition corresponds to StatGroupList for Statistics page
        /// </summary>
        public Dictionary<string, List<StatDefinitionItem>> GetAllDefinitions(Dictionary<string, StatGroup> GroupList)
        {
            // Returns only the definition groups whose group-id is also a key of GroupList, or
            // null when GroupList is null.
            if (this.StatDefinitions != null && GroupList != null)
            {
                Dictionary<string, List<StatDefinitionItem>> retDefList = new Dictionary<string,List<StatDefinitionItem>>();
                foreach (string key in statDefinitions.Keys)
                {
                    if (GroupList.Keys.Contains(key))
                    {
                        retDefList.Add(key, statDefinitions[key]);
                    }
                }
                return retDefList;
            }
            else
            {
                return null;
            }            
        }

        /// <summary>
        /// Looks up one group's definitions; the dictionary indexer throws KeyNotFoundException for
        /// a group-id that has no items.
        /// </summary>
        public List<StatDefinitionItem> GetStatisticsDefinition(string GroupID)
        {
            if (this.StatDefinitions != null)
            {
                return this.StatDefinitions[GroupID];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// True when the scanner has at least one statistic whose ID appears as a substring of the
        /// histogram attribute list.
        /// </summary>
        public bool IsMetricsSupported(StatScanner scnr)
        {
            return scnr.Statistics != null && scnr.Statistics.Count > 0 && scnr.Statistics.Any(item => HistogramAttributeList.Contains(item.Key)); 
        }
        #endregion //manager

        #region rsm
        /// <summary>
        /// Scanner controller given to the constructor and used for every scanner read and write.
        /// </summary>
        RSMControl rsmControl;

        /// <summary>
        /// Builds the exception list: the global list from the data dictionary, followed by a comma
        /// and the EXCEPTION-ATTRIB-LIST value of the plugin's "stat" capability when one exists.
        /// For example a global "15001,15002" and a plugin "30010" give "15001,15002,30010".
        /// </summary>
        private string GetExceptionAttribList(StatScanner statScanner)
        {
               string exceptAttrib = "";

                var statPlugin = statScanner.Plugin;

                if (statPlugin.Capabilities.ContainsKey(GlobalEnumerations.NGScannerCapabilities.Capabilities))
                {
                    foreach (var cap in statPlugin.Capabilities[GlobalEnumerations.NGScannerCapabilities.Capabilities].Capabilities)
                    {
                        if (cap is Capability)
                        {
                            var capability = (Capability)cap;

                            // Capability IDs are compared case-insensitively; if several "stat"
                            // capabilities carry the attribute, the last one scanned wins.
                            if (capability.ID.ToLower() == "stat")
                            {
                                foreach (var attrib in capability.Attributes)
                                {
                                    if (attrib is MeltaLor.Attribute)
                                    {
                                        var attribute = (MeltaLor.Attribute)attrib;

                                        if (attribute.ID == "EXCEPTION-ATTRIB-LIST")
                                        {
                                            exceptAttrib = attribute.Value;
                                            // Leaves only the attribute loop; the capability loop
                                            // keeps scanning.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                exceptAttrib = this.GlobalExceptionAttribList +(exceptAttrib==""?"":"," + exceptAttrib);

                return exceptAttrib;
        }

        /// <summary>
        /// This function sets the statistics from the scanner
        /// </summary>
        /// <param name="statScanner">Stat Scanner</param>
        /// <returns>Result</returns>
        public RSMStatus UpdateStats(StatScanner statScanner, bool trackChange)
        {
            if (string.IsNullOrEmpty(statScanner.AttribString) || !statScanner.AttribString.StartsWith("<attrib_list>")) return RSMStatus.AttributeListInvalid;

            string statString = "";

            var status = rsmControl.GetScannerAttributes(statScanner.Scanner, statScanner.AttribString, out statString);

            if (status != RSMStatus.Success) return RSMStatus.ScannerCommunicationError;

            // The time stamp marks the successful read, before the reply is parsed.
            statScanner.TimeStamp = DateTime.Now;

                      
            try
            {
                // Clearing first means a statistic only keeps its image marker if the current
                // scanner reply names it again.
                this.SlowestImageStatIDs.Clear();

                #region get slowest time diff attribute
                // The slowest time-diff reply is optional: a failed read leaves
                // SlowestImageStatIDs empty and processing continues.
                string slowestTimeDiffAttribString = "<attrib_list>1755</attrib_list>";
                string slowestTimeDiffAttrib;

                if (rsmControl.GetScannerAttributes(statScanner.Scanner, slowestTimeDiffAttribString, out slowestTimeDiffAttrib) == RSMStatus.Success)
                {
                    // Matches pairs of two-character "0x" tokens separated by one space, using
                    // lowercase letters and digits only; each pair is compared with the trimmed
                    // IDHex of the definitions.
                    const string AlphaNumericRegExp = "(0x[a-z,0-9][a-z,0-9][ ]0x[a-z,0-9][a-z,0-9])";

                    Regex expression = new Regex(AlphaNumericRegExp);

                    foreach (var item in expression.Matches(slowestTimeDiffAttrib))
                    {
                        string hex = item.ToString().Trim();
                        // SingleOrDefault throws when two definitions share the same IDHex, which
                        // ends the update through the outer catch with ScannerDataInvalid.
                        var slowestStat = AttributeDataDictionary.Values.SingleOrDefault<StatAttribute>(o =>  !string.IsNullOrEmpty(o.IDHex) && o.IDHex.Trim() == hex);
                        if (slowestStat != null)
                        {
                            if (!SlowestImageStatIDs.ContainsKey(slowestStat.ID))
                            {
                                SlowestImageStatIDs.Add(slowestStat.ID, hex);
                            }
                        }
                    }
                }
                #endregion

                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                // Each returned attribute needs id and value elements; unknown IDs also need a
                // datatype element.
                xml.InnerXml = statString;

                foreach (XmlNode node in xml.SelectNodes("//attribute"))
                {
                    var id = node["id"].InnerText;

                    var permission = node["permission"];

                    // Attributes reported with RWP permission are removed from the request string
                    // so later refreshes stop asking for them, and their values are not stored;
                    // for example removing 15001 from "<attrib_list>15001,15002</attrib_list>"
                    // leaves "<attrib_list>15002</attrib_list>".
                    if (permission != null && permission.InnerText == "RWP")
                    {
                        statScanner.AttribString = statScanner.AttribString.Replace(id + ",", "").Replace(id, "");
                    }
                    else
                    {
                        if (AttributeDataDictionary.ContainsKey(id))
                        {
                            var attribute = AttributeDataDictionary[id];

                            if (!statScanner.Statistics.ContainsKey(id))
                            {
                                var statItem = new StatItem(id, attribute.Name, attribute.DataType, attribute.Unit, attribute.Description, attribute.GroupID,attribute.IsResettable,attribute.HGHeading,attribute.IDHex,SuperCapAttribList);

                                if (attribute.Values.Count > 0)
                                {
                                    statItem.Values = attribute.Values;
                                }

                                statScanner.Statistics.Add(id, statItem);

                                if (!statScanner.StatisticsGroups.ContainsKey(attribute.GroupID))
                                {
                                    var group = new StatGroup(attribute.GroupID, "", null);
                                    statScanner.StatisticsGroups.Add(attribute.GroupID, group);
                                }
                            }

                            // Values are trimmed before being stored; with trackChange true the
                            // item can record a change from its previous value.
                            statScanner.Statistics[id].SetCurrentValue(node["value"].InnerText.Trim(),trackChange);

                            // A group's reset control is made visible as soon as one of its
                            // returned attributes is resettable; new groups otherwise keep
                            // StatGroup's default.
                            if (attribute.IsResettable)
                            {
                                statScanner.StatisticsGroups[attribute.GroupID].IsResettable = Visibility.Visible;
                            }

                            if (attribute.DataType == GlobalEnumerations.StatDataTypes.DWordArray && HistogramAttributeList.Contains(attribute.ID))
                            {
                                List<int> bucketValues=statScanner.Statistics[id].GetHistogramDataArray(statScanner.Statistics[id].DisplayValue);

                                if (bucketValues != null)
                                {
                                    statScanner.Statistics[id].BucketValues = bucketValues;
                                    statScanner.Statistics[id].ScaledBucketValues = statScanner.Statistics[id].GetScaledBucketValues(bucketValues, HistogramScaleFactor);
                                }
                            }
                            if (attribute.DataType == GlobalEnumerations.StatDataTypes.ByteArray)
                            {
                                string slowestTotalDecodeTimeArray = statScanner.Statistics[id].GetslowestDecodeDataArray(statScanner.Statistics[id].DisplayValue);
                                if (slowestTotalDecodeTimeArray != null)
                                {
                                    if (slowestTotalDecodeTimeArray.Equals(""))
                                    {
                                        slowestTotalDecodeTimeArray = "-";
                                    }
                                    statScanner.Statistics[id].SlowestDecodeData = slowestTotalDecodeTimeArray;
                                }
                            }
                            // Statistics named in the slowest time-diff reply are marked Unloaded
                            // so their image can be fetched on demand with GetSlowestDecodeImage;
                            // all others become Unknown.
                            statScanner.Statistics[id].ImageState = this.SlowestImageStatIDs.ContainsKey(attribute.ID) ? GlobalEnumerations.StatSlowestDecodeImageStates.Unloaded : GlobalEnumerations.StatSlowestDecodeImageStates.Unknown;
                        }
                        else
                        {
                            if (!statScanner.StatisticsUnknown.ContainsKey(id))
                            {
                                // Unknown IDs go into group "99", whose reset control is collapsed
                                // when the group is first created here.
                                var statItem = new StatItem(id, "", GlobalEnumerations.StatDataTypes.Textual, "", null, "99", true, "", "", SuperCapAttribList);

                                statScanner.StatisticsUnknown.Add(id, statItem);

                                if (!statScanner.StatisticsGroups.ContainsKey("99"))
                                {
                                    var group = new StatGroup("99", "", null);
                                    statScanner.StatisticsGroups.Add("99", group);
                                    statScanner.StatisticsGroups["99"].IsResettable = Visibility.Collapsed;
                                }
                            }
                            // Raw array replies are converted before storing: "AD" through the
                            // histogram string converter and "A" through the string converter;
                            // other types are stored trimmed.
                            if (node["datatype"].InnerText.Trim() == "AD")
                            {
                                string tempString = statScanner.StatisticsUnknown[id].GetHistogramDataString(node["value"].InnerText);
                                statScanner.StatisticsUnknown[id].SetCurrentValue(tempString, trackChange);
                            }
                            else if (node["datatype"].InnerText.Trim() == "A")
                            {
                                string tempString = statScanner.StatisticsUnknown[id].ConvertToStringData(node["value"].InnerText);
                                statScanner.StatisticsUnknown[id].SetCurrentValue(tempString, trackChange);
                            }
                            else
                            {
                                statScanner.StatisticsUnknown[id].SetCurrentValue(node["value"].InnerText.Trim(), trackChange);
                            }                          
                        }

                        // Runs for every non-RWP attribute, so the layout dictionary is built on
                        // the first stored value at the latest.
                        statScanner.StatLayoutResource = StatLayoutResource;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("123Scan : StatisticsManager > GetSlowestDecodeImage. Exception: {0} {1} StackTrace: {2}", ex.Message, Environment.NewLine, ex.StackTrace));
                // Items processed before the failure keep their new values; the caller only sees
                // ScannerDataInvalid.
                return RSMStatus.ScannerDataInvalid;
            }


            return RSMStatus.Success;
        }

        /// <summary>
        /// Copies every entry of the layout resources for the current UI culture, falling back to
        /// parent cultures, into a dictionary with trimmed keys and values. Two keys that are equal
        /// after trimming make Add throw, and any exception is rethrown to the caller of
        /// StatLayoutResource.
        /// </summary>
        private Dictionary<String, string> GetResourcesDictionary()
        {
            try
            {
                _statLayoutResource = new Dictionary<String, string>();
                System.Resources.ResourceManager resourceManager = new ResourceManager(typeof(Properties.STATLayoutDefRes));
                System.Resources.ResourceSet resourceSet = resourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);

                foreach (DictionaryEntry entry in resourceSet)
                {
                    string key = entry.Key.ToString().Trim();
                    string resource = entry.Value.ToString().Trim();
                    _statLayoutResource.Add(key,resource);
                }
                return _statLayoutResource;
            }
            catch(Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Deletes every file in the temp SDImages folder and then the folder; any error, such as a
        /// file still open, is ignored and leaves the rest in place.
        /// </summary>
        public void CleanImages()
        {
            try
            {
                if (System.IO.Directory.Exists(System.IO.Path.GetTempPath() + "\\SDImages"))
                {
                    foreach (string file in System.IO.Directory.GetFiles(System.IO.Path.GetTempPath() + "\\SDImages"))
                    {
                        // Setting Normal clears attributes such as read-only so File.Delete does
                        // not reject the file.
                        System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);
                        System.IO.File.Delete(file);
                    }
                    System.IO.Directory.Delete(System.IO.Path.GetTempPath() + "\\SDImages", true);
                }
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Volatile because the waiting thread polls it without taking objLock while the event
        /// handler clears it.
        /// </summary>
        volatile bool isImageData;
        /// <summary>
        /// Shared by the file loader and the event handler to give each saved temp image its own
        /// numbered name.
        /// </summary>
        int _imageIterator = 0;
        /// <summary>
        /// Latest image delivered by the barcode event; handed to the caller and reset under
        /// objLock.
        /// </summary>
        BitmapImage slowestDecodeImage;

        /// <summary>
        /// Requests the slowest-decode image for statid by writing attribute 6036 and waits on this
        /// thread for the barcode event to deliver it, at most about 63 seconds in all. statid must
        /// be a key of statScanner.Statistics; on failure the statistic is left unchanged and only
        /// a trace line is written.
        /// </summary>
        public void GetSlowestDecodeImage(ref StatScanner statScanner, string statid)
        {
            lock (objLock)
            {
                // The previous image is discarded and the wait flag raised under the lock before
                // the handler is attached, so a late event from an earlier call cannot be mistaken
                // for this one's result.
                slowestDecodeImage = null;
                isImageData = true;
            }

            // The handler detaches itself after its first event.
            rsmControl.ScannersBarcodeDataEvent += new RSMScannerBarcodeEventHandler(RSMControl_ScannersBarcodeDataEvent);

            string data = "<attrib_list><attribute><id>6036</id><datatype>W</datatype><value>" + statid + "</value></attribute></attrib_list>";

            var status = rsmControl.SetAttributes(statScanner.Scanner, data,false);

            // A failed request drops the flag, so only the fixed initial wait runs before giving
            // up.
            if (status != RSMStatus.Success)
            {
                isImageData = false;
            }

            // A fixed 3-second wait gives the image event time to arrive. The loop below waits
            // longer, up to a minute, while isImageData is true (until the event has come).
            System.Threading.Thread.Sleep(3000);

            for (int waited = 0; isImageData && waited < 60000; waited += 500)
            {
                System.Threading.Thread.Sleep(500);
            }

            // The image is taken and cleared in one locked step so it is handed out once.
            BitmapImage image;
            lock (objLock)
            {
                image = slowestDecodeImage;
                slowestDecodeImage = null;
            }

            if (status != RSMStatus.Success || image == null)
            {
                Trace.WriteLine("123Scan : StatisticsManager > GetSlowestDecodeImage. Failed to get image.");
                return;
            }

            // Indexing throws KeyNotFoundException when statid is not a statistic of this scanner.
            statScanner.Statistics[statid].SlowestImage = image;
            statScanner.Statistics[statid].ImageState = GlobalEnumerations.StatSlowestDecodeImageStates.LoadedImage;
        }

        /// <summary>
        /// Receives one barcode-data event for a pending image request: an image is JPEG-encoded
        /// into memory for the returned bitmap and also saved to a numbered temp file. Whatever the
        /// event holds, or if encoding throws, the wait flag ends up false and the handler
        /// unsubscribes.
        /// </summary>
        void RSMControl_ScannersBarcodeDataEvent(object sender, RSMScannerBarcodeDataArgs e)
        {
            try
            {
                lock (objLock)
                {
                    if (e.IsImage)
                    {
                        // The in-memory JPEG becomes the bitmap's stream source; it is rewound so
                        // EndInit reads it from the start.
                        MemoryStream stream = new MemoryStream();
                        JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                        encoder.Frames.Add(BitmapFrame.Create(e.ImageData as BitmapSource));
                        encoder.Save(stream);
                        stream.Seek(0, SeekOrigin.Begin);
                        // A second encoder is used because a BitmapEncoder can only be saved once,
                        // and the first one has already been saved to the memory stream.
                        var jpegEncoder = new JpegBitmapEncoder();
                        _imageIterator++;
                        jpegEncoder.Frames.Add(BitmapFrame.Create(e.ImageData as BitmapSource));

                        if (!System.IO.Directory.Exists(System.IO.Path.GetTempPath() + "\\SDImages"))
                        {
                            System.IO.Directory.CreateDirectory(System.IO.Path.GetTempPath() + "\\SDImages");
                        }
                        using (FileStream fileStream = new FileStream(System.IO.Path.GetTempPath() + "\\SDImages\\SDImage" +_imageIterator.ToString()+".jpg", FileMode.Create))
                        {
                            jpegEncoder.Save(fileStream);
                        }
                        slowestDecodeImage = new BitmapImage();
                        slowestDecodeImage.BeginInit();
                        slowestDecodeImage.CacheOption = BitmapCacheOption.OnLoad;
                        slowestDecodeImage.StreamSource = stream;
                        slowestDecodeImage.UriSource = new Uri(System.IO.Path.GetTempPath() + "\\SDImages\\SDImage" + _imageIterator.ToString() + ".jpg", UriKind.RelativeOrAbsolute);
                        slowestDecodeImage.EndInit();
                        // OnLoad plus Freeze let the waiting thread use the bitmap even though it
                        // was built on the event's thread.
                        slowestDecodeImage.Freeze();

                        isImageData = e.IsImage;
                    }
                    else
                    {
                        isImageData = false;
                        Trace.WriteLine("No image data.");
                    }
                }

                // Clearing the flag after releasing the lock ends the polling loop in
                // GetSlowestDecodeImage.
                isImageData = false;
            }
            catch (Exception)
            {
            }

            isImageData = false;

            // Detaching here makes the subscription one-shot; the next GetSlowestDecodeImage call
            // attaches the handler again.
            rsmControl.ScannersBarcodeDataEvent -= RSMControl_ScannersBarcodeDataEvent;
        }

        /// <summary>
        /// Repeats the read prepared by GetStatisticDataFromConnectedScanner with change tracking
        /// on; without a stored request list it returns AttributeListInvalid.
        /// </summary>
        public RSMStatus RefreshScannerStatistics(ref StatScanner statScanner)
        {
            if (statScanner.AttribString != null)
            {
                return this.UpdateStats(statScanner, true);
            }
            else
            {
                return RSMStatus.AttributeListInvalid;
            }
        }
        #endregion
    }
}
