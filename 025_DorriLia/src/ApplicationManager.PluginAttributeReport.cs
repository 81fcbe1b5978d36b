/*
 * Builds developer-facing reports of a scanner's plugin parameters and saves them as text or CSV,
 * after first attaching device-specific parameters to the scanner. AddAllAttributes picks
 * device-type strings from the plugin family name, raw parameter key 45001 and the names of the
 * scanner's parameter groups, and calls AddMatchingAttributes for each one; that method copies
 * matching entries from _Parameters into scanner.DeviceParameterGroups. The two report builders
 * read scanner.RawParameterGroups and DeviceParameterGroups, order them into numbered sections and
 * subsections, and list each subgroup's parameters sorted by numeric ID. The save methods and
 * ShowPluginAttribReport build a report, then write it through a save dialog or to a fixed path
 * opened in Notepad, mapping failures to IOReturnCodes.
 */
using NGScannerCommunication;
using NGSFDManager;
using MeltaLor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NLog;
using DorriLia.Properties;
using NGVendor;


namespace DorriLia
{
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        /// <summary>
        /// subordinate method for AddAllAttributes that creates lists of the device specific parameter
        /// this is only required due to hwproperties.PARA and flpg.PARAreg being in a wrong label
        /// and requires specific string to be used to trigger the device specific selection.
        /// WLAN DIRECT = PARAreg
        /// BLUETOOTH = flpg.PARAreg
        /// SCALE = flpg.PARAreg
        /// RFID = flpg.PARAreg
        /// </summary>
        /// <param name="scanner"></param>
        /// <param name="deviceType"></param>
        private void AddMatchingAttributes(Scanner scanner, string deviceType)
        {
            ParameterCategorySet categorySet;
            RawParameterGroup subParaGroup;
            RawParameterGroup subParaGrp;

            // Each entry of _Parameters is a category whose title is the key into
            // scanner.DeviceParameterGroups, so a later call with another device type extends the
            // same category set instead of creating a second one.
            foreach (var Category in _Parameters)
            {
                bool categorySetExists = false;
                if (scanner.DeviceParameterGroups.ContainsKey(Category.Title))
                {
                    // Subgroups added to this existing set's subCategorySet list are seen through
                    // the scanner without storing the set again.
                    categorySet = scanner.DeviceParameterGroups[Category.Title];
                    categorySetExists = true;
                }
                else
                {
                    // A new set stays detached and is stored only if at least one subgroup
                    // received a parameter, so a device type with no matches leaves no empty
                    // category behind.
                    categorySet = new ParameterCategorySet();
                }
                int subCount = 0;
                foreach (var item in Category.subCategorySet)
                {
                    subParaGroup = item;
                    bool subParaGroupExists = false;
                    if (categorySetExists)
                    {
                        // Subgroups are matched by SubTitle within the existing category; a found
                        // group is flagged so duplicate parameters can be filtered below.
                        if (categorySet.subCategorySet.Exists(x => x.SubTitle.Equals(subParaGroup.SubTitle)))
                        {
                            subParaGrp = categorySet.subCategorySet.Find(x => x.SubTitle.Equals(subParaGroup.SubTitle));
                            subParaGroupExists = true;
                        }
                        else
                        {
                            subParaGrp = new RawParameterGroup();
                        }
                    }
                    else
                    {
                        subParaGrp = new RawParameterGroup();
                    }
                    
                    subCount++;
                    // Only parameters whose DeviceType equals the requested string are taken;
                    // DeviceType must not be null here, since Equals is called on it.
                    foreach (var para in subParaGroup.Parameters)
                    {
                        if (para.DeviceType.Equals(deviceType))
                        {
                            if (subParaGroupExists)
                            {
                                // AddAllAttributes can request the same device type more than once
                                // (once per matching group name), and this Contains check keeps
                                // each parameter from being listed twice in an existing subgroup.
                                if (!subParaGrp.Parameters.Contains(para))
                                {
                                    subParaGrp.Parameters.Add(para);
                                }
                            }
                            else
                            {
                                // A freshly created subgroup cannot hold the parameter yet, so no
                                // duplicate check is needed.
                                subParaGrp.Parameters.Add(para);
                            }
                        }
                    }
                    // A new subgroup gets its title and is attached only when non-empty; an
                    // existing subgroup is already in the list.
                    if (subParaGrp.Parameters.Count > 0)
                    {
                        if (!subParaGroupExists)
                        {
                            subParaGrp.SubTitle = subParaGroup.SubTitle;
                            categorySet.subCategorySet.Add(subParaGrp);
                        }
                    }
                }
                // Same rule one level up: the category is stored under its title only when it is
                // new and non-empty; an existing category already sits in the dictionary.
                if (categorySet.subCategorySet.Count > 0)
                {
                    if (!categorySetExists)
                    {
                        categorySet.Title = Category.Title;
                        scanner.DeviceParameterGroups.Add(categorySet.Title, categorySet);
                    }
                }
            }
        }
        /// <summary>
        /// Adds the common parameters, then those of each device type the scanner qualifies for.
        /// The checks are independent, so one scanner can gain several types, e.g. family "DS7708"
        /// without key 45001 gets CommonForAll, SinglePlanerImagers and, because its fifth
        /// character is '0', CordedScanners.
        /// </summary>
        public void AddAllAttributes(Scanner scanner)
        {
            // Family must be non-null; the prefix tests below are case-sensitive StartsWith calls.
            string familyName  = scanner.Plugin.Family;
            AddMatchingAttributes(scanner, DorriLiaRes.CommonForAll);

            // The imager choice is exclusive: a family matching the single-planar prefixes never
            // gets the multi-planar list.
            if (familyName.StartsWith("DS77") || familyName.StartsWith("SP72"))
            {
                AddMatchingAttributes(scanner, DorriLiaRes.SinglePlanerImagers);
            }
            else if (familyName.StartsWith("MP7") || familyName.StartsWith("7895") || familyName.StartsWith("7896"))
            {
                AddMatchingAttributes(scanner, DorriLiaRes.MultiPlanerImagers);
            }
            
            // Key 45001 in the raw parameters marks the scanner as corded; otherwise the fifth
            // character of the family name decides, which needs a name of at least five characters
            // or Substring throws ArgumentOutOfRangeException.
            if (scanner.RawParameterDictionary.ContainsKey("45001"))
            {
                AddMatchingAttributes(scanner, DorriLiaRes.CordedScanners);
            }
            else if (familyName.Substring(4, 1).Equals("0"))
            {
                AddMatchingAttributes(scanner, DorriLiaRes.CordedScanners);
            }
            
            // Each item's Item must be a ParameterGroup, since the as cast yields null otherwise
            // and Name is then dereferenced. Names are upper-cased before the Contains tests, so
            // they match only where the resource strings are upper case; a name matching several
            // resources triggers several calls.
            foreach (var item in scanner.ScannerParameters)
            {
                var categoryGroup = item.Item as ParameterGroup;

                if (categoryGroup.Name.ToUpper().Contains(DorriLiaRes.RFIDScanners)) /* flpg-RFID */
                {
                    AddMatchingAttributes(scanner, DorriLiaRes.RFIDScanners);
                }
                // The search string and the device type differ here: a group name containing
                // BluetoothScanners adds parameters whose DeviceType is BluetoothAbbrev, and Scale
                // works the same way with ScaleAbbrev.
                if (categoryGroup.Name.ToUpper().Contains(DorriLiaRes.BluetoothScanners)) /* flpg-Bluetooth */
                {
                    AddMatchingAttributes(scanner, DorriLiaRes.BluetoothAbbrev);
                }
                if (categoryGroup.Name.ToUpper().Contains(DorriLiaRes.ScaleDevices)) /* flpg-Scale */
                {
                    AddMatchingAttributes(scanner, DorriLiaRes.ScaleAbbrev);
                }
            }

        }

        /// <summary>
        /// SavePluginAttributeReport is method called on menu option to save a plugin parameter report to a .txt file.
        /// this method will only work if there is a native ssf w21_s7000a.dll file loaded. (Any Valid SSM model will work).
        /// </summary>
        /// <param name="scanner">scanner object that must be native 7000a object.</param>
        public GlobalEnumerations.IOReturnCodes SavePluginAttributeReport(Scanner scanner)
        {
            // The report is built before the try block, so an exception while building it reaches
            // the caller instead of becoming SaveErrorGeneral, and the work is done even if the
            // dialog is then cancelled.
            StringBuilder sb = CreatePluginAttributeReport(scanner);

            // The suggested name joins the report title, the plugin's full name and the Txt
            // resource; the user can change it in the dialog.
            string ReportName = DorriLiaRes.AppDevReportTitle + scanner.Plugin.FullName + DorriLiaRes.Txt;

            SaveFileDialog dialog;
            try
            {
                dialog = new SaveFileDialog();
                dialog.Filter = "(.txt) | *.txt";
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes, so choosing a folder here does not shift relative paths used elsewhere.
                dialog.InitialDirectory = Paths.AppDeveloperReportPath;
                dialog.RestoreDirectory = true;
                dialog.Title = DorriLiaRes.SaveAppDevReport;
                dialog.FileName = ReportName;
                // Any result other than OK, including closing the dialog, returns Cancel without
                // writing or logging.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return GlobalEnumerations.IOReturnCodes.Cancel;
                }
                // An empty file name skips the write but still falls through to the success log
                // and ParameterWriteSuccess.
                if (dialog.FileName != "")
                {
                    // WriteAllText replaces an existing file of the same name; I/O errors land in
                    // the catch below.
                    File.WriteAllText(dialog.FileName, sb.ToString());
                }

                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SavePluginAttributeReport) + DorriLiaRes.SaveAppDeveloperReportAsaTxtFile);
            }
            catch (Exception e)
            {
                // Exceptions from the dialog or the write are logged with their message and mapped
                // to SaveErrorGeneral, so the caller receives a code rather than the exception.
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.SavePluginAttributeReport) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message + GlobalEnumerations.IOReturnCodes.SaveErrorGeneral);
                return GlobalEnumerations.IOReturnCodes.SaveErrorGeneral;
            }
            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SavePluginAttributeReport) + GlobalEnumerations.IOReturnCodes.ParameterWriteSuccess);
            return GlobalEnumerations.IOReturnCodes.ParameterWriteSuccess;
        }

        /// <summary>
        /// SavePluginAttributeReportAsCSV is method called on menu option to save a plugin parameter report to a .csv file.
        /// this method will only work if there is a native ssf w21_s7000a.dll file loaded. (Any Valid SSM model will work).
        /// </summary>
        /// <param name="scanner">scanner object that must be native 7000a object.</param>
        public GlobalEnumerations.IOReturnCodes SavePluginAttributeReportAsCSV(Scanner scanner)
        {
            // Same flow as SavePluginAttributeReport, differing only in the CSV builder, the
            // filter, the extension resource and the log texts.
            StringBuilder sb = CreatePluginAttributeReportForCSV(scanner);

            string ReportName = DorriLiaRes.AppDevReportTitle + scanner.Plugin.FullName + DorriLiaRes.Csv;

            SaveFileDialog dialog;
            try
            {
                dialog = new SaveFileDialog();
                dialog.Filter = "(.csv) | *.csv";
                dialog.InitialDirectory = Paths.AppDeveloperReportPath;
                dialog.RestoreDirectory = true;
                dialog.Title = DorriLiaRes.SaveAppDevReport;
                dialog.FileName = ReportName;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return GlobalEnumerations.IOReturnCodes.Cancel;
                }
                if (dialog.FileName != "")
                {
                    File.WriteAllText(dialog.FileName, sb.ToString());
                }

                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SavePluginAttributeReportAsCSV) + DorriLiaRes.SavetheAppDevReportAsaCSVFile);
            }
            catch (Exception e)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.SavePluginAttributeReportAsCSV) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message + GlobalEnumerations.IOReturnCodes.SaveErrorGeneral);
                return GlobalEnumerations.IOReturnCodes.SaveErrorGeneral;
            }
            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SavePluginAttributeReportAsCSV) + GlobalEnumerations.IOReturnCodes.ParameterWriteSuccess);
            return GlobalEnumerations.IOReturnCodes.ParameterWriteSuccess;
        }
        /// <summary>
        ///  ShowPluginAttribReport is method called on menu option to save and then display in notepad plugin attribute parameter map
        /// this method will only work if there is a native ssf w21_s7000a.dll file loaded. (Any Valid SSM model will work).
        /// this method saves the plugin attribute parameter map and displays it for the user.
        /// </summary>
        /// <param name="scanner">scanner object that must be native 7000a object.</param>
        public GlobalEnumerations.IOReturnCodes ShowPluginAttribReport(Scanner scanner)
        {
            // Builds the text report, then writes it to a fixed name under AppDeveloperReportPath
            // without asking the user, so each call replaces the previous report for the same
            // plugin.
            StringBuilder sb = CreatePluginAttributeReport(scanner);
            string fileName;

            try
            {
                // Uses the literal ".txt" rather than the Txt resource of the save dialog, so the
                // two names agree only while that resource is ".txt".
                fileName = DorriLiaRes.AppDevReportTitle + scanner.Plugin.FullName + ".txt";
                // WriteAllText would replace the file anyway; deleting first adds a log entry for
                // the removal.
                if (File.Exists(Paths.AppDeveloperReportPath + "\\" + fileName))
                {
                    File.Delete(Paths.AppDeveloperReportPath + "\\" + fileName);
                    logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.ShowPluginAttribReport) + DorriLiaRes.FileDeleted);
                }
                File.WriteAllText(Paths.AppDeveloperReportPath + "\\" + fileName, sb.ToString());
                // Process.Start returns once Notepad is launched without waiting for it to close,
                // so success is reported as soon as the editor starts; a failure to launch is
                // caught like a write error.
                System.Diagnostics.Process.Start("notepad.exe", Paths.AppDeveloperReportPath + "\\" + fileName);
            }
            catch (Exception e)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.ShowPluginAttribReport) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message + GlobalEnumerations.IOReturnCodes.SaveErrorGeneral);
                return GlobalEnumerations.IOReturnCodes.SaveErrorGeneral;
            }
            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.ShowPluginAttribReport) + GlobalEnumerations.IOReturnCodes.ParameterWriteSuccess);
            return GlobalEnumerations.IOReturnCodes.ParameterWriteSuccess;
        }
        /// <summary>
        /// Builds the fixed-width text report: a header block with plugin details and type
        /// definitions, then one section per category set in sorted order, with each subgroup's
        /// parameters ordered by numeric ID.
        /// </summary>
        private StringBuilder CreatePluginAttributeReport(Scanner scanner)
        {
            StringBuilder sb = new StringBuilder();
            // A scanner equal to its default gives an empty builder, which the save callers still
            // write out as an empty file.
            if (scanner == default(Scanner))
            {
                return sb;
            }

            sb.AppendLine(DorriLiaRes.AppDevReportHeading);
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine(DorriLiaRes.AppDevReportPluginName + scanner.Plugin.FullName);
            sb.AppendLine(DorriLiaRes.AppDevReportFirmwareVersion +  scanner.Plugin.Firmware);
            sb.AppendLine(DorriLiaRes.AppDevReportReleaseDate + scanner.Plugin.ReleaseDate.ToShortDateString());
            sb.AppendLine();
            sb.Append(DorriLiaRes.AppDevReportSSM);
            foreach (var model in scanner.Plugin.Models)
            {
                // Each model is followed by a newline and 27 spaces, indenting the next model
                // under the first one after the AppDevReportSSM label; the last model leaves an
                // indented empty line that the AppendLine below ends.
                sb.Append(model + Environment.NewLine + "                           ");
            }
            sb.AppendLine();
            // write column headings
            string header = string.Empty;
            // The header's length drives every width below. With each title shorter than its pad
            // it is 14+51+12+12+15+84+108 = 296 characters, giving dash rules of 229, value cells
            // of 77, continuation indents of 109 and a minimum-value cell of 70. A longer title is
            // not truncated, so it lengthens the header and shifts all derived widths.
            header = (DorriLiaRes.AttributeID.PadRight(14)
                + DorriLiaRes.AttributeName.PadRight(51)
                + DorriLiaRes.DeviceType.PadRight(12)
                + DorriLiaRes.DataType.PadRight(12)
                + DorriLiaRes.DefaultValue.PadRight(15)
                + DorriLiaRes.AttributeRange.PadRight(84)
                + DorriLiaRes.Description.PadRight(108));
            sb.AppendLine("".PadRight(header.Length - 67, '-'));

            sb.AppendLine(DorriLiaRes.DataTypeDefinitions); sb.AppendLine();
            sb.AppendLine(DorriLiaRes.AvailableDataTypes1);
            sb.AppendLine(DorriLiaRes.AvailableDataTypes2); sb.AppendLine();

            sb.AppendLine(DorriLiaRes.DeviceTypeDefinitions); sb.AppendLine();
            sb.AppendLine(DorriLiaRes.AvailableDeviceTypes1);
            sb.AppendLine(DorriLiaRes.AvailableDeviceTypes2);
            sb.AppendLine("".PadRight(header.Length - 67, '-'));
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine(header);

            int sectionCounter = 1;
            SortedDictionary<int, ParameterCategorySet> SortedParaCategorySet = new SortedDictionary<int, ParameterCategorySet>();
            // RawParameterGroupOrder is a comma-separated list of group names; a group's 1-based
            // position in it becomes its sort key, and SortedCount starts past the list so
            // unlisted groups sort after all listed ones.
            string[] cats = DorriLiaRes.RawParameterGroupOrder.ToString().Split(',');
            int SortedCount = cats.Length;
            // With no raw groups the report ends after the header, even if DeviceParameterGroups
            // holds entries.
            if (scanner.RawParameterGroups.Count <= 0)
            {
                return sb;
            }
            //build sorted paragroup categories
            foreach (var key in scanner.RawParameterGroups.Keys)
            {
                // The root group is left out. Every other raw group is wrapped in its own category
                // set titled ParameterSettingsTitle, and its SubTitle is overwritten with its
                // Title on the scanner's own group object, a change that persists after the
                // report.
                if (!key.Equals(DorriLiaRes.root, StringComparison.CurrentCultureIgnoreCase))
                {
                    ParameterCategorySet categorySet = new ParameterCategorySet();
                    categorySet.Title = DorriLiaRes.ParameterSettingsTitle;
                    scanner.RawParameterGroups[key].SubTitle = scanner.RawParameterGroups[key].Title;
                    categorySet.subCategorySet.Add(scanner.RawParameterGroups[key]);

                    // FindIndex gives -1 for an absent key, so catId is 0 for unlisted groups.
                    // Example with order "A,B,C": key "b" gets 2 because case is ignored, and
                    // unlisted keys X then Y get 4 and 5 as SortedCount grows. Two keys resolving
                    // to the same sort key make Add throw ArgumentException.
                    int catId = (Array.FindIndex(cats, (string cat) => cat.Equals(key, StringComparison.CurrentCultureIgnoreCase)) + 1);
                    SortedCount = (catId == 0) ? SortedCount + 1 : SortedCount;
                    SortedParaCategorySet.Add((catId == 0) ? SortedCount : catId, categorySet);
                }
            }
            if (scanner.DeviceParameterGroups.Count > 0)
            {
                foreach (var item in scanner.DeviceParameterGroups.Keys)
                {
                    // Device groups are keyed at SortedCount times 100000000 so they sort after
                    // every raw group, in dictionary key order; e.g. SortedCount 5 gives
                    // 500000000, then 600000000. The product fits in an int only for SortedCount
                    // up to 21.
                    SortedParaCategorySet.Add(SortedCount * 100000000, scanner.DeviceParameterGroups[item]);
                    SortedCount++;
                }
            }
            // Reached only when every raw group is root and no device groups exist.
            if (SortedParaCategorySet.Count <= 0)
            {
                return sb;
            }
                // prevTitle starts as a single space and becomes ParameterSettingsTitle once a
                // settings parameter with a Description is written; prevSection carries the next
                // subsection number across consecutive settings category sets.
                string prevTitle = " ";
            int prevSection = 1;
            foreach (var categorySet in SortedParaCategorySet.Values)
            {
                int subSectionCounter = 1;
                // A category set whose title matches the previous one continues that section: the
                // counter steps back to reuse the number and subsections resume from prevSection.
                // Example: the first raw group prints section 1, subsection 1, leaving
                // sectionCounter 2 and prevSection 2; the next raw group prints section 1 again
                // with subsection 2.
                if (prevTitle.Equals(categorySet.Title))
                {
                    subSectionCounter = prevSection;
                    sectionCounter--;
                }
                sb.AppendLine("".PadRight(header.Length - 67, '-'));
                sb.AppendLine(DorriLiaRes.ParameterSection + sectionCounter.ToString() + "    : " + categorySet.Title);
                string attributeDescription = string.Empty;
                int subTotal = categorySet.subCategorySet.Count;
                foreach (var subPara in categorySet.subCategorySet)
                {
                    // A subgroup whose SubTitle contains the None resource gets no subsection
                    // heading, though the subsection counter still advances.
                    if (!subPara.SubTitle.Contains(DorriLiaRes.None))
                    {
                        sb.AppendLine();
                        sb.AppendLine(DorriLiaRes.ParameterSubsection + subSectionCounter.ToString() + " : " + subPara.SubTitle); 
                    }
                    sb.AppendLine("".PadRight(header.Length - 67, '-'));
                    // prevSection advances only for settings category sets, so device sections,
                    // which carry other titles, leave the running subsection number alone.
                    if (categorySet.Title.Equals(DorriLiaRes.ParameterSettingsTitle))
                    {
                        prevSection++;
                    }
                    subSectionCounter++;
                    int parameterid;
                    StringBuilder paraValues = new StringBuilder();
                    // Rows for one subgroup are collected here keyed by numeric ID; a duplicate ID
                    // within a subgroup makes Add throw ArgumentException.
                    SortedDictionary<int, string> paraValuesReport = new SortedDictionary<int, string>();

                    //final build for each parameter item
                    foreach (var para in subPara.Parameters)
                    {
                        // For settings groups the Name fills the description column, but only when
                        // Description is non-null; other categories show Description.
                        // attributeDescription is set anew for each parameter.
                        if (para.Description != null)
                        {
                            if (categorySet.Title.Equals(DorriLiaRes.ParameterSettingsTitle))
                            {
                                attributeDescription = para.Name;
                                prevTitle = categorySet.Title;
                            }
                            else
                            {
                                attributeDescription = para.Description;
                            }
                        }
                        else
                        {
                            attributeDescription = string.Empty;
                        }

                        // Parameters whose ID does not parse as an int are skipped entirely; the
                        // parsed value is the row's sort key.
                        if (Int32.TryParse(para.ID, out parameterid))
                        {
                            // IDs starting with 45 and longer than four characters, such as 45001,
                            // are shown as NotApplicable yet still sorted by their number, while
                            // 4500 is shown as is. parameterID is a class member, not a local, so
                            // its value outlives this call.
                            if (para.ID.StartsWith("45") && para.ID.Length > 4)
                            {
                                parameterID = DorriLiaRes.NotApplicable;
                            }
                            else
                            {
                                parameterID = para.ID;
                            }
                            paraValues.Clear();
                            // A null DeviceType leaves the device column blank. The fixed columns
                            // take 15+56+13+11+16 = 111 characters, each field preceded by a
                            // space; longer values are not cut and push later columns right, and
                            // ValueType and DefaultValue.Value must be non-null for PadRight.
                            if (para.DeviceType != null)
                            {
                                paraValues.Append(
                                    " " + parameterID.PadRight(14) +
                                    " " + para.Name.PadRight(55) +
                                    " " + para.DeviceType.PadRight(12) +
                                    " " + para.ValueType.PadRight(10) +
                                    " " + para.DefaultValue.Value.PadRight(15));
                            }
                            else
                            {
                                paraValues.Append(
                                    " " + parameterID.PadRight(14) + 
                                    " " + para.Name.PadRight(55) +
                                    " " + "".PadRight(12) +
                                    " " + para.ValueType.PadRight(10) +
                                    " " + para.DefaultValue.Value.PadRight(15));
                            }
                            // Range parameters get three lines: the minimum with the description,
                            // then maximum and step indented by header.Length - 187, which is 109
                            // for a 296-wide header.
                            if (para.UIType == DorriLiaRes.Range1)
                            {
                                string outputType = string.Empty;
                                outputType = DorriLiaRes.MinRangeValue + para.SpinnerMin.ToString().PadRight(header.Length - 226) + attributeDescription;

                                paraValues.AppendLine(outputType);
                                paraValues.AppendLine("".PadRight(header.Length - 187) + DorriLiaRes.MaxRangeValue + para.SpinnerMax.ToString());
                                paraValues.AppendLine("".PadRight(header.Length - 187) + DorriLiaRes.RangeStepValue + para.SpinnerStep.ToString());
                            }
                            else
                            {
                                int noOfTimes = 0;
                                // Otherwise one line per entry of ParaValues: the first carries
                                // the description, later ones only the value, and an empty Value
                                // prints a blank cell. An indent follows each line so the next
                                // value lines up, leaving trailing spaces before the closing
                                // newline; with no entries the row ends at the default value with
                                // no description.
                                foreach (var pKey in para.ParaValues.Values)
                                {
                                    noOfTimes++;
                                    string outputType = string.Empty;
                                    if (pKey.Value.Equals(""))
                                    {
                                        if (noOfTimes == 1)
                                        {
                                            outputType = "".PadRight(header.Length - 219) + attributeDescription;
                                            paraValues.AppendLine(outputType);
                                        }
                                        else
                                        {
                                            outputType = "".PadRight(header.Length - 219);
                                            paraValues.AppendLine(outputType);
                                        }
                                    }
                                    else
                                    {
                                        if (noOfTimes == 1)
                                        {
                                            outputType = ("[" + pKey.Value + "] - " + pKey.Caption).PadRight(header.Length - 219) + attributeDescription;
                                            paraValues.AppendLine(outputType);
                                        }
                                        else
                                        {
                                            outputType = ("[" + pKey.Value + "] - " + pKey.Caption).PadRight(header.Length - 219);
                                            paraValues.AppendLine(outputType);
                                        }
                                    }
                                    paraValues.Append("".PadRight(header.Length - 187));
                                }
                            }
                            // Ends the row, or the trailing indent, and leaves a blank line
                            // between parameters.
                            paraValues.Append(Environment.NewLine);
                            paraValuesReport.Add(parameterid, paraValues.ToString());
                        }
                    }
                    
                    // Rows leave the sorted dictionary in ascending ID order, whatever order
                    // Parameters had.
                    foreach(var value in paraValuesReport.Values)
                    {
                        sb.Append(value);
                    }

                    // When more subgroups remain, a rule and the same section heading are repeated
                    // before the next one; after the last subgroup the section number advances.
                    subTotal--;
                    if (subTotal > 0)
                    {
                        sb.AppendLine("".PadRight(header.Length - 67, '-'));
                        sb.AppendLine(DorriLiaRes.ParameterSection + sectionCounter.ToString() + "    : " + categorySet.Title);
                    }
                    else sectionCounter++;
                }
            }
            // Two closing rules; PadLeft on an empty string yields the same dashes as PadRight.
            sb.AppendLine("".PadLeft(header.Length - 67, '-'));
            sb.AppendLine("".PadLeft(header.Length - 67, '-'));
            sb.AppendLine();
            return sb;
        }
        /// <summary>
        /// Builds the same report as CreatePluginAttributeReport, with the same sorting and section
        /// numbering, but each parameter becomes one comma-separated row, rules match the header
        /// length, and the value list and range are folded into single cells.
        /// </summary>
        private StringBuilder CreatePluginAttributeReportForCSV(Scanner scanner)
        {
            StringBuilder sb = new StringBuilder();
            if (scanner == default(Scanner))
            {
                return sb;
            }

            sb.AppendLine(DorriLiaRes.AppDevReportHeading);
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine(DorriLiaRes.AppDevReportPluginName + scanner.Plugin.FullName);
            sb.AppendLine(DorriLiaRes.AppDevReportFirmwareVersion + scanner.Plugin.Firmware);
            sb.AppendLine(DorriLiaRes.AppDevReportReleaseDate + scanner.Plugin.ReleaseDate.ToShortDateString());
            sb.AppendLine();
            sb.Append(DorriLiaRes.AppDevReportSSM);
            foreach (var model in scanner.Plugin.Models)
            {
                sb.Append(model + Environment.NewLine + "                           ");
            }
            sb.AppendLine();
            // write column headings
            string header = string.Empty;
            // Columns are joined by commas, so the header length is the sum of the titles plus six
            // commas, and the rules below are exactly that long.
            header = (DorriLiaRes.AttributeID + ","
                + DorriLiaRes.AttributeName + ","
                + DorriLiaRes.DeviceType + ","
                + DorriLiaRes.DataType + ","
                + DorriLiaRes.DefaultValue + ","
                + DorriLiaRes.AttributeRange + ","
                + DorriLiaRes.Description);
            sb.AppendLine("".PadRight(header.Length, '-'));

            sb.AppendLine(DorriLiaRes.DataTypeDefinitions); sb.AppendLine();
            sb.AppendLine(DorriLiaRes.AvailableDataTypes1);
            sb.AppendLine(DorriLiaRes.AvailableDataTypes2); sb.AppendLine();

            sb.AppendLine(DorriLiaRes.DeviceTypeDefinitions); sb.AppendLine();
            sb.AppendLine(DorriLiaRes.AvailableDeviceTypes1);
            sb.AppendLine(DorriLiaRes.AvailableDeviceTypes2);
            sb.AppendLine("".PadRight(header.Length, '-'));
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine(header);

            int sectionCounter = 1;
            SortedDictionary<int, ParameterCategorySet> SortedParaCategorySet = new SortedDictionary<int, ParameterCategorySet>();
            string[] cats = DorriLiaRes.RawParameterGroupOrder.ToString().Split(',');
            int SortedCount = cats.Length;
            if (scanner.RawParameterGroups.Count <= 0)
            {
                return sb;
            }
            //build sorted paragroup categories
            foreach (var key in scanner.RawParameterGroups.Keys)
            {
                if (!key.Equals(DorriLiaRes.root, StringComparison.CurrentCultureIgnoreCase))
                {
                    ParameterCategorySet categorySet = new ParameterCategorySet();
                    categorySet.Title = DorriLiaRes.ParameterSettingsTitle;
                    scanner.RawParameterGroups[key].SubTitle = scanner.RawParameterGroups[key].Title;
                    categorySet.subCategorySet.Add(scanner.RawParameterGroups[key]);

                    int catId = (Array.FindIndex(cats, (string cat) => cat.Equals(key, StringComparison.CurrentCultureIgnoreCase)) + 1);
                    SortedCount = (catId == 0) ? SortedCount + 1 : SortedCount;
                    SortedParaCategorySet.Add((catId == 0) ? SortedCount : catId, categorySet);
                }
            }
            if (scanner.DeviceParameterGroups.Count > 0)
            {
                foreach (var item in scanner.DeviceParameterGroups.Keys)
                {
                    SortedParaCategorySet.Add(SortedCount * 100000000, scanner.DeviceParameterGroups[item]);
                    SortedCount++;
                }
            }
            if (SortedParaCategorySet.Count <= 0)
            {
                return sb;
            }
            string prevTitle = " ";
            int prevSection = 1;
            foreach (var categorySet in SortedParaCategorySet.Values)
            {
                int subSectionCounter = 1;
                if (prevTitle.Equals(categorySet.Title))
                {
                    subSectionCounter = prevSection;
                    sectionCounter--;
                }
                sb.AppendLine("".PadRight(header.Length, '-'));
                sb.AppendLine(DorriLiaRes.ParameterSection + sectionCounter.ToString() + "    : " + categorySet.Title);
                string attributeDescription = string.Empty;
                int subTotal = categorySet.subCategorySet.Count;
                foreach (var subPara in categorySet.subCategorySet)
                {
                    if (!subPara.SubTitle.Contains(DorriLiaRes.None))
                    {
                        sb.AppendLine();
                        sb.AppendLine(DorriLiaRes.ParameterSubsection + subSectionCounter.ToString() + " : " + subPara.SubTitle); 
                    }
                    sb.AppendLine("".PadRight(header.Length, '-'));
                    if (categorySet.Title.Equals(DorriLiaRes.ParameterSettingsTitle))
                    {
                        prevSection++;
                    }
                    subSectionCounter++;
                    int parameterid;
                    StringBuilder paraValues = new StringBuilder();
                    SortedDictionary<int, string> paraValuesReport = new SortedDictionary<int, string>();

                    //final build for each parameter item
                    foreach (var para in subPara.Parameters)
                    {
                        if (para.Description != null)
                        {
                            if (categorySet.Title.Equals(DorriLiaRes.ParameterSettingsTitle))
                            {
                                attributeDescription = para.Name;
                                prevTitle = categorySet.Title;
                            }
                            else
                            {
                                attributeDescription = para.Description;
                            }
                        }
                        else
                        {
                            attributeDescription = string.Empty;
                        }
                        // Commas in the description become spaces so it stays one CSV cell; the
                        // other fields are written unchanged.
                        attributeDescription = attributeDescription.Replace(",", " ");
                        if (Int32.TryParse(para.ID, out parameterid))
                        {
                            if (para.ID.StartsWith("45") && para.ID.Length > 4)
                            {
                                parameterID = DorriLiaRes.NotApplicable;
                            }
                            else
                            {
                                parameterID = para.ID;
                            }
                            paraValues.Clear();
                            if (para.DeviceType != null)
                            {
                                paraValues.Append(
                                    parameterID + ","
                                    + para.Name + ","
                                    + para.DeviceType + ","
                                    + para.ValueType + ","
                                    + para.DefaultValue.Value + ",");
                            }
                            else
                            {
                                // A null DeviceType still emits its separator, so later columns
                                // keep their positions.
                                paraValues.Append(
                                    parameterID + ","
                                    + para.Name + ","
                                    + "," 
                                    + para.ValueType + ","
                                    + para.DefaultValue.Value + ",");
                            }
                            // The whole range is one cell: e.g. min 0, max 10, step 1 gives the
                            // three labelled values joined by " / ", followed by the description
                            // cell.
                            if (para.UIType == DorriLiaRes.Range1)
                            {
                                paraValues.AppendLine(DorriLiaRes.MinRangeValue + para.SpinnerMin.ToString() + " / "
                                    + DorriLiaRes.MaxRangeValue + para.SpinnerMax.ToString() + " / "
                                    + DorriLiaRes.RangeStepValue + para.SpinnerStep.ToString() + "," 
                                    + attributeDescription);
                            }
                            else
                            {
                                string outputType = string.Empty;
                                // Only non-empty values are kept, all concatenated into one cell
                                // as "[value] - caption " pairs; with none the cell is empty and
                                // the row ends with a comma and the description.
                                foreach (var pKey in para.ParaValues.Values)
                                {
                                    if (!pKey.Value.Equals(""))
                                    {
                                        // Commas in the value become spaces in the report only;
                                        // the parameter's own value entry keeps them.
                                        outputType = outputType + "[" + pKey.Value.Replace(",", " ") + "] - " + pKey.Caption + " ";
                                    }
                                }
                                paraValues.AppendLine(outputType + "," + attributeDescription);
                            }
                            // AppendLine has already ended the row, so this newline leaves a blank
                            // line between rows.
                            paraValues.Append(Environment.NewLine);
                            paraValuesReport.Add(parameterid, paraValues.ToString());
                        }
                    }
                    
                    foreach(var value in paraValuesReport.Values)
                    {
                        sb.Append(value);
                    }

                    subTotal--;
                    if (subTotal > 0)
                    {
                        sb.AppendLine("".PadRight(header.Length, '-'));
                        sb.AppendLine(DorriLiaRes.ParameterSection + sectionCounter.ToString() + "    : " + categorySet.Title);
                    }
                    else sectionCounter++;
                }
            }
            // One closing rule here, against two in the text report.
            sb.AppendLine("".PadLeft(header.Length, '-'));
            sb.AppendLine();
            return sb;
        }        
    }
}
