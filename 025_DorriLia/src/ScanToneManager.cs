using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using MeltaLor;

namespace DorriLia
{
    /// <summary>
    /// Public class to manager the scan tones (a.k.a Music ont Hold) for scanner devices
    /// 
    /// This object will allow in engine generation of code for device commands and print them as well as reset, remove, and some
    /// validation opportunities. 
    /// 
    /// The object is accessed through the classes provided instance method. This method will provide the caller with the instance if already
    /// created. If not it will create one and provide the caller with the new Singleton instance.
    /// </summary>
    public class ScanToneManager
    {
        /// <summary>
        /// The log lines in this class start with the "[Class.Function] " prefix built by
        /// GetFunctionName.
        /// </summary>
        public static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Volatile together with the lock in Instance gives double-checked creation, so only one
        /// instance is ever built even when threads race on first access.
        /// </summary>
        private static volatile ScanToneManager instance;
        private static object syncRoot = new Object();

        /// <summary>
        /// Stays null until Init is called; ResetScanTone then only resets the parameters and sends
        /// no erase command.
        /// </summary>
        private NGScannerCommunication.RSMControl rsmcontrol;
        private ScanToneManager() { }

        /// <summary>
        /// Method to assign the RSMControl class to the Mgr in case it is needed for the private methods used
        /// for thread safety etc.
        /// </summary>
        public void Init(NGScannerCommunication.RSMControl rsmcontrol)
        {
            this.rsmcontrol = rsmcontrol;
        }

        public static ScanToneManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again inside the lock, because another thread may have created
                        // the instance while this one waited.
                        if (instance == null)
                            instance = new ScanToneManager();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// method to set the scan tone into the T/S currently.
        /// 
        /// <para>The parameter group passed in here should be from the NGPRGDefMachine and have the following attribs:</para>
        /// <code>
        /// File Size
        /// Header RegEx
        /// DEVICE_CMD  (this is the address we're setting so the header regex and file size will be parsed into lowercase and 0x AABBCCDDCRCM )
        /// FILE_NAME  (the file name on the device this is where we set the name will also be parsed into device commands)
        /// </code>
        /// </summary>
        public GlobalEnumerations.ScanToneStates SetScanTone(ref ParameterGroup scanToneGroup, Scanner scanner, string Filename)
        {
            // Any unexpected failure, such as a missing option key or an invalid regex, is caught
            // below and reported as ScanToneStates.Exception rather than thrown.
            try
            {
                if (scanToneGroup.UIType != "SCAN-TONE" || !File.Exists(Filename))
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Error.ToString());
                    return GlobalEnumerations.ScanToneStates.Error;
                }

                Parameter scanTone = null;
                Parameter scanToneName = null;

                if (!getScanToneParametersFromGroup(scanToneGroup, ref scanTone, ref scanToneName))
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Error.ToString());
                    return GlobalEnumerations.ScanToneStates.Error;

                }
                if (scanTone == null || scanToneName == null)
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Error.ToString());
                    return GlobalEnumerations.ScanToneStates.Error;
                }


                long maxFileSize = 0;
                // FILE_SIZE must parse as a whole number; otherwise the tone is rejected before
                // the file is opened.
                if (!Int64.TryParse(scanTone.ParaValues[GlobalEnumerations.ScanToneParameterOptions.FILE_SIZE].Caption, out maxFileSize))
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Error.ToString());
                    return GlobalEnumerations.ScanToneStates.Error;
                }

                FileInfo fi = new FileInfo(Filename);

                // Two bytes are kept back for the checksum appended after the data, so a 1000-byte
                // limit allows a file of at most 998 bytes.
                if (fi.Length > maxFileSize - 2)
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.ExceedsMaxSize.ToString());
                    return GlobalEnumerations.ScanToneStates.ExceedsMaxSize;
                }

                // The header check runs on lowercase hex text with no separators, so the
                // configured pattern must be written against that form.
                Regex matcherHeader = new Regex(scanTone.ParaValues[GlobalEnumerations.ScanToneParameterOptions.FILE_HEADER_REGEX].Caption);


                string HEADER = scanTone.ParaValues[GlobalEnumerations.ScanToneParameterOptions.FILE_HEADER_REGEX].Caption;
                string tempHEADER = "";

                int currentByte = 0;
                // Each header pattern character counts as one hex digit, and a byte gives two, so
                // the length is doubled and capped at the file length. For a 4-character pattern
                // and a 100-byte file, Size is 8.
                long Size = ((long)HEADER.Length) * 2 < fi.Length ? ((long)HEADER.Length) * 2 : fi.Length;
                UInt16 crc = 0;

                // About five characters per byte are reserved, matching the " 0xNN" written for
                // each byte.
                StringBuilder Value = new StringBuilder((int)fi.Length * 5);

                using (FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read))
                {
                    for (int i = 0; i < fs.Length; i++)
                    {
                        currentByte = fs.ReadByte();
                        // The checksum is the plain byte sum kept to 16 bits; bytes 0xFF and 0x02
                        // give 0x0101.
                        crc = (UInt16)((crc + currentByte) & ushort.MaxValue);
                        Value.Append(" 0x" + currentByte.ToString("x2"));
                        // Header bytes are gathered through index Size, but the match is tested
                        // once, when index Size - 1 is reached.
                        if (i <= Size)
                        {
                            tempHEADER += currentByte.ToString("x2");

                            if (i == Size - 1)
                            {
                                if (!matcherHeader.IsMatch(tempHEADER))
                                {
                                    logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.HeaderFormatErrors.ToString());
                                    return GlobalEnumerations.ScanToneStates.HeaderFormatErrors;
                                }
                            }
                        }
                    }
                }

                //lastly append the crc
                crc = (UInt16)(UInt16.MaxValue - crc);
                // Taking 0xFFFF minus the sum and adding 1 gives its two's complement, so the data
                // sum plus this value is 0 modulo 65536. A sum of 0x0101 gives 0xFEFF.
                crc = (UInt16)((crc + 1) & ushort.MaxValue);


                // The checksum goes out high byte first as two more " 0xNN" entries;
                // SaveScanToneToFile drops these last four hex digits again when writing the file.
                Value.Append(" 0x" + crc.ToString("x4").Substring(0, 2) + " 0x" + crc.ToString("x4").Substring(2, 2));


                //write device command for scan tone
                scanTone.SetCurrentValue(Value.ToString());

                //lastly set the file name in device commands
                string filenameOnScanner = Path.GetFileNameWithoutExtension(Filename);

                // The name stored on the scanner is at most 31 characters and has no extension, so
                // longer names are cut and two files may end up with the same name.
                if (filenameOnScanner.Length > 31)
                {
                    filenameOnScanner = filenameOnScanner.Substring(0, 31);
                }
                scanToneName.SetCurrentValue(filenameOnScanner);

                // if we have made it this far then we are clear and have set the scan tone property appropriately
                logger.Info(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetScanTone) + GlobalEnumerations.ScanToneStates.Success.ToString());
                return GlobalEnumerations.ScanToneStates.Success;
            }
            catch (Exception e)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + e.Message + GlobalEnumerations.ScanToneStates.Exception.ToString());
                return GlobalEnumerations.ScanToneStates.Exception;
            }
        }

        /// <summary>
        /// Some T/S require we also set some parameters to enable reading or other things. This method will set those up
        /// based on the objects passed to the class instance member and the parameter group passed.
        /// 
        /// Tons of error testing and such are in this method as well.
        /// </summary>
        public GlobalEnumerations.ScanToneStates SetDependentParametersForScanTone(ParameterGroup scanToneGroup, Scanner scanner)
        {
            if (scanToneGroup.UIType != "SCAN-TONE")
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetDependentParametersForScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Error.ToString());
                return GlobalEnumerations.ScanToneStates.Error;
            }
            Parameter scanTone = null;
            Parameter scanToneName = null;

            if (!getScanToneParametersFromGroup(scanToneGroup, ref scanTone, ref scanToneName))
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetDependentParametersForScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Error.ToString());
                return GlobalEnumerations.ScanToneStates.Error;
            }
            if (scanTone == null || scanToneName == null)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetDependentParametersForScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Error.ToString());
                return GlobalEnumerations.ScanToneStates.Error;
            }

            // DEPENDENT_PARAMETER names a key in RawParameterDictionary, and
            // DEPENDENT_PARAMETER_VALUE is written to it as given.
            if (scanner.RawParameterDictionary.ContainsKey(scanTone.ParaValues[GlobalEnumerations.ScanToneParameterOptions.DEPENDENT_PARAMETER].Caption))
            {
                scanner.RawParameterDictionary[scanTone.ParaValues[GlobalEnumerations.ScanToneParameterOptions.DEPENDENT_PARAMETER].Caption].SetCurrentValue(scanTone.ParaValues[GlobalEnumerations.ScanToneParameterOptions.DEPENDENT_PARAMETER_VALUE].Caption);
            }
            logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SetDependentParametersForScanTone) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Success.ToString());
            return GlobalEnumerations.ScanToneStates.Success;

        }

        /// <summary>
        /// Private method to dig the scan tone option paremeters out of the parameter group passed in. Those parameters map
        /// to the devcies scan tone "device command" in a stateless way that is hardcoded within the method. 
        /// </summary>
        private bool getScanToneParametersFromGroup(ParameterGroup scanToneGroup, ref Parameter scanTone, ref Parameter scanToneName)
        {
            foreach (ParameterItem pi in scanToneGroup.Items)
            {
                if (pi.ItemType == GlobalEnumerations.NGItemTypes.Parameter)
                {
                    Parameter p = pi.Item as Parameter;
                    if (p != null)
                    {
                        // A parameter with UIType TONE is taken as the tone even when its data
                        // type is STRING, since that branch is tested first.
                        if (p.UIType == "TONE")
                        {
                            scanTone = p;
                        }
                        else if (p.DataType == "STRING")
                        {
                            scanToneName = p;
                        }
                    }
                }
            }

            if (scanToneName == null || scanTone == null)
            {
                return false;
            }

            foreach (string key in GlobalEnumerations.ScanToneParameterOptions.ALL_VALUES)
            {
                if (!scanTone.ParaValues.ContainsKey(key))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// When the user wants to save the scan tone from the object to a file this method
        /// is used.
        /// 
        /// The parameter object to get the device command from should be CURRENT and will yield the device commands that would set the 
        /// scanner version of the scan tone. These values can be written to the file.
        /// </summary>
        public GlobalEnumerations.IOReturnCodes SaveScanToneToFile(ParameterGroup scanToneGroup, string Filename, bool overwrite)
        {
            if (scanToneGroup.UIType != "SCAN-TONE")
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.IOReturnCodes.UnknownError.ToString());
                return GlobalEnumerations.IOReturnCodes.UnknownError;
            }
            Parameter scanTone = null;
            Parameter scanToneName = null;

            if (!getScanToneParametersFromGroup(scanToneGroup, ref scanTone, ref scanToneName))
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.IOReturnCodes.UnknownError.ToString());
                return GlobalEnumerations.IOReturnCodes.UnknownError;

            }

            if (scanTone == null || scanToneName == null)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.IOReturnCodes.UnknownError.ToString());
                return GlobalEnumerations.IOReturnCodes.UnknownError;
            }

            if (scanTone.DefaultValue.Value == scanTone.CurrentValue.Value)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.IOReturnCodes.UnknownError.ToString());
                return GlobalEnumerations.IOReturnCodes.UnknownError;
            }


            // With overwrite set, an existing file is deleted before anything is validated or
            // written, so a later failure leaves no file at all.
            if (File.Exists(Filename))
            {
                if (overwrite)
                {
                    try
                    {
                        File.Delete(Filename);
                        logger.Info(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + Filename + DorriLia.Properties.DorriLiaRes.FileDeleted);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message + GlobalEnumerations.IOReturnCodes.FileDeletionFailed.ToString());
                        return GlobalEnumerations.IOReturnCodes.FileDeletionFailed;
                    }
                }
                else
                {
                    logger.Info(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + GlobalEnumerations.IOReturnCodes.FileExists.ToString());
                    return GlobalEnumerations.IOReturnCodes.FileExists;
                }
            }

            try
            {
                // Values under 10 characters are refused before a file is created.
                if (scanTone.CurrentValue.Value.Trim().Length < 10)
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.IOReturnCodes.UnknownError.ToString());
                    return GlobalEnumerations.IOReturnCodes.UnknownError;
                }

                // start with the first string to parse the command and make single byte delimited hex (no - or 0x)
                using (FileStream fs = new FileStream(Filename, FileMode.Create, FileAccess.Write))
                {
                    byte temp = 0;
                    // This turns " 0xab 0xcd" into "abcd". Cutting the last four hex digits drops
                    // the two checksum bytes added by SetScanTone, so only the original tone data
                    // is written.
                    string tempValue = scanTone.CurrentValue.Value.Replace(" 0x", "").Trim();
                    tempValue = tempValue.Substring(0, tempValue.Length - 4);
                    for (int i = 0; i < tempValue.Length; i += 2)
                    {

                        // Pairs that do not parse as hex are skipped without an error, so the
                        // output can be shorter than the stored value.
                        if (byte.TryParse(tempValue.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, null, out temp))
                        {
                            fs.WriteByte(temp);
                        }
                    }
                }
                logger.Info(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.SavedaScanToneFromScannerObjectBackToaFile);
            }
            catch (Exception ex1)
            {
                // On a failed write, the partly written file is removed so that no truncated tone
                // is left on disk.
                try
                {
                    File.Delete(Filename);
                    logger.Info(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + Filename + DorriLia.Properties.DorriLiaRes.FileDeleted);
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message + GlobalEnumerations.IOReturnCodes.FileSaveFailed.ToString());
                    return GlobalEnumerations.IOReturnCodes.FileSaveFailed;
                }


                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex1.Message + GlobalEnumerations.IOReturnCodes.FileSaveFailed.ToString());
                return GlobalEnumerations.IOReturnCodes.FileSaveFailed;

            }
            logger.Info(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + GlobalEnumerations.IOReturnCodes.ParameterFileSaved.ToString());
            return GlobalEnumerations.IOReturnCodes.ParameterFileSaved;
        }

        /// <summary>
        /// When there is a need to reset the scan tone in a T/S or get rid of it this is the method to do it.
        /// 
        /// The device commands associated with the scan tone will be reset in the object, and an erase command for the
        /// scan tone is also sent to the scanner through RSMControl.
        /// </summary>
        public GlobalEnumerations.ScanToneStates ResetScanTone(ref ParameterGroup scanToneGroup, RSMScanner scanner)
        {
            if (scanToneGroup.UIType != "SCAN-TONE")
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Error.ToString());
                return GlobalEnumerations.ScanToneStates.Error;
            }

            Parameter scanTone = null;
            Parameter scanToneName = null;

            if (!getScanToneParametersFromGroup(scanToneGroup, ref scanTone, ref scanToneName))
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Error.ToString());
                return GlobalEnumerations.ScanToneStates.Error;
            }
            if (scanTone == null || scanToneName == null)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + GlobalEnumerations.ScanToneStates.Error.ToString());
                return GlobalEnumerations.ScanToneStates.Error;
            }

            scanTone.SetCurrentValue(scanTone.DefaultValue.Value);
            scanToneName.SetCurrentValue(scanToneName.DefaultValue.Value);

            if (scanner != null && rsmcontrol != null)
            {
                // ERASE_PARAMETER holds the attribute id; the scanner gets it with datatype X and
                // value 1.
                string ERASE = "<attrib_list><attribute><id>" + scanTone.ParaValues[GlobalEnumerations.ScanToneParameterOptions.ERASE_PARAMETER].Caption + "</id><datatype>X</datatype><value>1</value></attribute></attrib_list>";
                rsmcontrol.SetAttributes(scanner, ERASE, false);
                }

   
            logger.Info(GetFunctionName(GetType().Name, DorriLia.Properties.DorriLiaRes.SaveScanToneToFile) +  GlobalEnumerations.ScanToneStates.Success.ToString());
            return GlobalEnumerations.ScanToneStates.Success;

        }

        public static string GetFunctionName(string className, string FuncName)
        {   
            return "[" + className + "." + FuncName + "] ";
        }
    }
}
