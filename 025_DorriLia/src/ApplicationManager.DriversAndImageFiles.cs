/*
 * Checks whether the installed scanner driver fits the version bounds set in the application
 * config, and handles saving, deleting and dispatching files on behalf of the application manager.
 * The driver check reads the driver section of the settings. It then compares either the file
 * version of each listed driver file in a folder, or a single version string read from the
 * registry, against a minimum and an optional maximum. Both image-save overloads pick a WPF bitmap
 * encoder from the target file's extension. The raw overload copies bytes unchanged when the
 * extension already matches the image's original type. Save and delete turn exceptions into
 * IOReturnCodes values and return them. Files named on the command line are matched by extension,
 * checked with IsValidFile and announced through the manager's FileClickedEventRaiser.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Media.Imaging;
using System.Xml;

namespace DorriLia
{
    public partial class ApplicationManager : MeltaLor.ISFDApplicationManagerHelper, MeltaLor.IScannerDataProvider
    {
        /// <summary>
        /// Works in one of two modes. When both registry-location and registry-key settings are
        /// non-empty, it reads one version from the registry. Otherwise it checks the listed driver
        /// files in the driver folder. The file mode checks every minimum entry before any maximum
        /// entry, and the first failing file decides the result.
        /// </summary>
        private MeltaLor.GlobalEnumerations.DriverStates checkDriverVersions()
        {
            // With no driver section there is nothing to compare against, so the state is reported
            // as Error rather than Ready.
            if (Resources.GetSettingXML("/appconfig/driver") == "")
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.DriverStates.Error.ToString());
                return MeltaLor.GlobalEnumerations.DriverStates.Error;
            }
            string registryLocation = "";
            string registryKey = "";
            registryLocation = Resources.GetSettingNode("/appconfig/driver/registry-location");
            registryKey = Resources.GetSettingNode("/appconfig/driver/registry-key");
            // If either registry setting is empty, the file-based check is used, even when the
            // other setting is filled in.
            if (registryLocation == "" || registryKey == "")
            {
                // Any parse or lookup failure in the file-based mode lands in the catch below and
                // becomes Error. Examples are malformed XML, a file node without a name attribute,
                // or version text that does not parse. The registry branch has no such try.
                try
                {
                    string driverFolder;
                    driverFolder = Resources.GetSettingNode("/appconfig/driver/driver-folder");

                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver set, the parser does not fetch external resources such as
                    // DTDs referenced by the settings text.
                    xmlDoc.XmlResolver = null;
                    // Only the %ProgramFiles% token is expanded. For example,
                    // "%ProgramFiles%\Drivers" becomes the Program Files path followed by
                    // "\Drivers". Other environment tokens stay as literal text.
                    driverFolder = driverFolder.Replace("%ProgramFiles%", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                    // The driver section is loaded as its own document, so the XPath queries below
                    // start at /driver instead of /appconfig/driver.
                    xmlDoc.LoadXml(Resources.GetSettingXML("/appconfig/driver"));

                    // check for minimum version of driver files
                    foreach (XmlNode node in xmlDoc.SelectNodes("/driver/minimum-compatibility/file-versions/file"))
                    {
                        if (node.Name == "file")
                        {
                            // A file listed under the minimum section must exist; if it is absent,
                            // the result is Error. Under the maximum section, an absent file is
                            // skipped.
                            if (File.Exists(driverFolder + "\\" + node.Attributes["name"].Value))
                            {
                                FileVersionInfo driverFile = FileVersionInfo.GetVersionInfo(driverFolder + "\\" + node.Attributes["name"].Value);

                                // The node text must hold two to four dot-separated numbers, or
                                // the Version constructor throws and the catch returns Error.
                                Version minVesion = new Version(node.InnerText);
                                if (new Version(driverFile.FileMajorPart, driverFile.FileMinorPart, driverFile.FileBuildPart, driverFile.FilePrivatePart) < minVesion)
                                {
                                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.DriverStates.NeedUpdate.ToString());
                                    return MeltaLor.GlobalEnumerations.DriverStates.NeedUpdate;
                                }
                            }
                            else
                            {
                                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.DriverStates.Error.ToString());
                                return MeltaLor.GlobalEnumerations.DriverStates.Error;
                            }
                        }
                    }

                    //check for maximum version of driver files
                    foreach (XmlNode node in xmlDoc.SelectNodes("/driver/maximum-compatibility/file-versions/file"))
                    {
                        if (node.Name == "file")
                        {
                            if (File.Exists(driverFolder + "\\" + node.Attributes["name"].Value))
                            {
                                FileVersionInfo driverFile = FileVersionInfo.GetVersionInfo(driverFolder + "\\" + node.Attributes["name"].Value);

                                Version maxVersion = new Version(node.InnerText);
                                if (new Version(driverFile.FileMajorPart, driverFile.FileMinorPart, driverFile.FileBuildPart, driverFile.FilePrivatePart) > maxVersion)
                                {
                                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.DriverStates.Newer.ToString());
                                    return MeltaLor.GlobalEnumerations.DriverStates.Newer;
                                }
                            }
                        }
                    }
                    // Reaching this point means every existing listed file was within its bounds.
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.DriverStates.Ready.ToString());
                    return MeltaLor.GlobalEnumerations.DriverStates.Ready;
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message + MeltaLor.GlobalEnumerations.DriverStates.Error.ToString());
                    return MeltaLor.GlobalEnumerations.DriverStates.Error;
                }
            }
            else
            {
                if (Microsoft.Win32.Registry.GetValue(registryLocation, registryKey, "0.0.0.0") != null)
                {
                    // The value is read a second time and cast to string, so it must be stored as
                    // a string value in dotted version form.
                    Version curDriver = new Version((string)Microsoft.Win32.Registry.GetValue(registryLocation, registryKey, "0.0.0.0"));
                    if (curDriver != new Version("0.0.0.0"))
                    {
                        // The minimum registry-version setting is parsed without a guard, so it
                        // must hold a valid version string.
                        Version minVersion = new Version(Resources.GetSettingNode("/appconfig/driver/minimum-compatibility/registry-version"));
                        if (curDriver < minVersion)
                        {
                            logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.DriverStates.NeedUpdate.ToString());
                            return MeltaLor.GlobalEnumerations.DriverStates.NeedUpdate;
                        }
                        else
                        {
                            // The maximum bound is optional: an empty setting skips the upper
                            // check entirely.
                            string maxVersionSetting = Resources.GetSettingNode("/appconfig/driver/maximum-compatibility/registry-version");

                            if (maxVersionSetting != "")
                            {
                                Version maxVersion = new Version(maxVersionSetting);
                                if (maxVersion > new Version("0.0.0.0"))
                                {
                                    if (curDriver > maxVersion)
                                    {
                                        logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.DriverStates.Newer.ToString());
                                        return MeltaLor.GlobalEnumerations.DriverStates.Newer;
                                    }
                                }
                            }

                            //the version is okay
                            logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + MeltaLor.GlobalEnumerations.DriverStates.Ready.ToString());
                            return MeltaLor.GlobalEnumerations.DriverStates.Ready;
                        }
                    }
                    else
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.DriverStates.Error.ToString());
                        return MeltaLor.GlobalEnumerations.DriverStates.Error;
                    }
                }
                else
                {
                    // A null result means the registry key path itself is missing, which is
                    // reported as Error.
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.checkDriverVersions) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.DriverStates.Error.ToString());
                    return MeltaLor.GlobalEnumerations.DriverStates.Error;
                }
            }
        }

        //public base methods
        public MeltaLor.GlobalEnumerations.IOReturnCodes DeleteImageFile(string path)
        {
            // Deletes the file at path and reports the outcome as an IOReturnCodes value. A
            // missing file gives FailFileNotFound, and failures caught below are classified by
            // exception type. Callers check the returned code.
            try
            {
                //check if the file exists or not
                if (File.Exists(path) != false)
                {
                    //delete the physical file
                    System.IO.File.Delete(path);
                    logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.DeleteImageFile) + DorriLia.Properties.DorriLiaRes.FilePathDeleted);
                }
                else
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.DeleteImageFile) + MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound.ToString());
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound;
                }
            }
            catch (Exception ex)
            {
                // Access denied, for example a read-only file or a folder without delete rights,
                // maps to ErrorNoWriteAccess.
                if (ex is UnauthorizedAccessException)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.DeleteImageFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message + MeltaLor.GlobalEnumerations.IOReturnCodes.ErrorNoWriteAccess.ToString());
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.ErrorNoWriteAccess;
                }
                // Malformed paths, over-long paths and missing folders are all reported as
                // FailFileNotFound, the same as a missing file.
                if (ex is DirectoryNotFoundException || ex is NotSupportedException || ex is PathTooLongException)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.DeleteImageFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message + MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound.ToString());
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound;
                }
                // A locked file is recognised by matching the lower-cased exception text against a
                // resource string. This matches only when that resource text is itself lower case
                // and in the same language as the system message.
                if (ex is IOException && ex.Message.ToLower().Contains(DorriLia.Properties.DorriLiaRes.UsedByAnotherProcess_Message))
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.DeleteImageFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message + MeltaLor.GlobalEnumerations.IOReturnCodes.FileIsBusy.ToString());
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.FileIsBusy;
                }
                // Any exception not matched above falls back to FailFileNotFound.
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.DeleteImageFile) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + ex.Message + MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound.ToString());
                return MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound;
            }
            // Only reached after a successful delete, because the not-found branch and every catch
            // path return earlier.
            logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.DeleteImageFile) + MeltaLor.GlobalEnumerations.IOReturnCodes.OK.ToString());
            return MeltaLor.GlobalEnumerations.IOReturnCodes.OK;
        }

        /// <summary>
        /// Writes a decoded image to filename, choosing the encoder from the extension. If the file
        /// exists and overWrite is false, it returns OKFileNoOverWrite and leaves the file
        /// untouched. Otherwise it replaces the file.
        /// </summary>
        public MeltaLor.GlobalEnumerations.IOReturnCodes SaveImageToPC(string filename, BitmapSource image, bool overWrite)
        {
            try
            {
                // The non-short-circuit & checks existence even when overWrite is true; the result
                // is the same as with &&.
                if (File.Exists(filename) & !overWrite)
                {
                    logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + MeltaLor.GlobalEnumerations.IOReturnCodes.OKFileNoOverWrite.ToString());
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.OKFileNoOverWrite;
                }
                if (File.Exists(filename))
                {
                    // The old file is removed before the new stream opens, so a failure after this
                    // point leaves no file under that name.
                    File.Delete(filename);
                    logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + filename + DorriLia.Properties.DorriLiaRes.FileDeleted);
                }
                using (System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create))
                {
                    // The extension is upper-cased, so ".png" and ".PNG" both pick PNG. Only .PNG,
                    // .JPG and .GIF get their own encoder. A name such as "scan.jpeg" or
                    // "scan.tif" receives BMP data under that extension.
                    switch (Path.GetExtension(filename).ToUpper())
                    {
                        case ".PNG":
                            PngBitmapEncoder pngEncoder = new PngBitmapEncoder { Frames = { BitmapFrame.Create(image) } };
                            pngEncoder.Save(stream);
                            break;

                        case ".JPG":
                            JpegBitmapEncoder jpegEncoder = new JpegBitmapEncoder { Frames = { BitmapFrame.Create(image) } };
                            jpegEncoder.Save(stream);
                            break;

                        case ".GIF":
                            GifBitmapEncoder gifEncoder = new GifBitmapEncoder { Frames = { BitmapFrame.Create(image) } };
                            gifEncoder.Save(stream);
                            break;

                        default:
                            BmpBitmapEncoder bmpEncoder = new BmpBitmapEncoder { Frames = { BitmapFrame.Create(image) } };
                            bmpEncoder.Save(stream);
                            break;
                    }
                }
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + MeltaLor.GlobalEnumerations.IOReturnCodes.OK.ToString());
                return MeltaLor.GlobalEnumerations.IOReturnCodes.OK;
            }
            catch (Exception ex)
            {
                // The using block has already closed the stream when this catch runs, which lets
                // the partial file be deleted in the disk-full case below.
                if (ex is UnauthorizedAccessException)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.IOReturnCodes.ErrorNoWriteAccess.ToString());
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.ErrorNoWriteAccess;
                }
                // Path-shape errors and missing folders are reported as FailFileNotFound, as in
                // DeleteImageFile.
                if (ex is DirectoryNotFoundException || ex is NotSupportedException || ex is PathTooLongException)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound.ToString());
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound;
                }
                if (ex is IOException)
                {
                    // As in DeleteImageFile, the lock check depends on the lower-cased message
                    // containing the resource text.
                    if (ex.Message.ToLower().Contains(DorriLia.Properties.DorriLiaRes.UsedByAnotherProcess_Message))
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.IOReturnCodes.FileIsBusy.ToString());
                        return MeltaLor.GlobalEnumerations.IOReturnCodes.FileIsBusy;
                    }
                    // On a disk-full message, the partly written file is removed. A failure of
                    // that cleanup is ignored, so FailDiskFull is still returned.
                    if (ex.Message.ToLower().Contains(DorriLia.Properties.DorriLiaRes.NotEnoughSpace))
                    {
                        if (File.Exists(filename))
                        {
                            try
                            {
                                File.Delete(filename);
                                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + filename + DorriLia.Properties.DorriLiaRes.FileDeleted);
                            }
                            catch (Exception) { }
                        }

                        logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.IOReturnCodes.FailDiskFull.ToString());
                        return MeltaLor.GlobalEnumerations.IOReturnCodes.FailDiskFull;
                    }
                }
                // Exceptions not matched above, including IOExceptions whose text matches neither
                // resource string, are reported as FailFileNotFound.
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound.ToString());
                return MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound;
            }
        }

        /// <summary>
        /// Saves an encoded image held in a MemoryStream. When the target extension equals the
        /// original format, the bytes are copied as they are; otherwise they are decoded and
        /// re-encoded. The overwrite rules and exception mapping match the BitmapSource overload.
        /// </summary>
        public MeltaLor.GlobalEnumerations.IOReturnCodes SaveImageToPC(string filename, object rawImage, bool overWrite, MeltaLor.GlobalEnumerations.ImageTypes originalImageType)
        {
            try
            {
                // Anything other than a MemoryStream, including null, returns InvalidParameters
                // straight away and writes no log entry.
                if (rawImage is MemoryStream == false)
                {
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.InvalidParameters;
                }
                MemoryStream rawData = (MemoryStream)rawImage;
                // Rewinding lets BitmapFrame.Create decode from the first byte. WriteTo copies the
                // whole buffer whatever the position is.
                rawData.Position = 0;

                if (File.Exists(filename) & !overWrite)
                {
                    logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + MeltaLor.GlobalEnumerations.IOReturnCodes.OKFileNoOverWrite.ToString());
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.OKFileNoOverWrite;
                }
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                    logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + filename + DorriLia.Properties.DorriLiaRes.FileDeleted);
                }
                using (System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create))
                {
                    // The comparison uses "." plus the enum member's name, and the extension is
                    // upper-cased. So a member named JPG matches "photo.jpg", while a member with
                    // lower-case letters never matches and always goes through re-encoding.
                    if (Path.GetExtension(filename).ToUpper() == ("." + originalImageType.ToString()))
                    {
                        // The stored bytes are written without decoding, so the file keeps the
                        // original encoding and any data the encoder would drop.
                        rawData.WriteTo(stream);
                    }
                    else
                    {
                        // Re-encoding follows the same extension table as the other overload;
                        // unlisted extensions get BMP data.
                        switch (Path.GetExtension(filename).ToUpper())
                        {
                            case ".PNG":
                                PngBitmapEncoder pngEncoder = new PngBitmapEncoder { Frames = { BitmapFrame.Create(rawData) } };
                                pngEncoder.Save(stream);
                                break;

                            case ".JPG":
                                JpegBitmapEncoder jpegEncoder = new JpegBitmapEncoder { Frames = { BitmapFrame.Create(rawData) } };
                                jpegEncoder.Save(stream);
                                break;

                            case ".GIF":
                                GifBitmapEncoder gifEncoder = new GifBitmapEncoder { Frames = { BitmapFrame.Create(rawData) } };
                                gifEncoder.Save(stream);
                                break;

                            default:
                                BmpBitmapEncoder bmpEncoder = new BmpBitmapEncoder { Frames = { BitmapFrame.Create(rawData) } };
                                bmpEncoder.Save(stream);
                                break;
                        }
                    }
                }
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + MeltaLor.GlobalEnumerations.IOReturnCodes.OK.ToString());
                return MeltaLor.GlobalEnumerations.IOReturnCodes.OK;
            }
            catch (Exception ex)
            {
                if (ex is UnauthorizedAccessException)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.IOReturnCodes.ErrorNoWriteAccess.ToString());
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.ErrorNoWriteAccess;
                }
                if (ex is DirectoryNotFoundException || ex is NotSupportedException || ex is PathTooLongException)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound.ToString());
                    return MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound;
                }
                if (ex is IOException)
                {
                    if (ex.Message.ToLower().Contains(DorriLia.Properties.DorriLiaRes.UsedByAnotherProcess_Message))
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.IOReturnCodes.FileIsBusy.ToString());
                        return MeltaLor.GlobalEnumerations.IOReturnCodes.FileIsBusy;
                    }
                    // The stream is closed by the time this runs, so the partial file can be
                    // removed; a cleanup failure is ignored.
                    if (ex.Message.ToLower().Contains(DorriLia.Properties.DorriLiaRes.NotEnoughSpace))
                    {
                        if (File.Exists(filename))
                        {
                            try
                            {
                                File.Delete(filename);
                                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + filename + DorriLia.Properties.DorriLiaRes.FileDeleted);
                            }
                            catch (Exception) { }
                        }
                        logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.IOReturnCodes.FailDiskFull.ToString());
                        return MeltaLor.GlobalEnumerations.IOReturnCodes.FailDiskFull;
                    }
                }
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound.ToString());
                return MeltaLor.GlobalEnumerations.IOReturnCodes.FailFileNotFound;
            }
        }

        /// <summary>
        /// Turns a file path handed to the application into a file-clicked event. The lower-cased
        /// extension picks the FileTypes value, and IsValidFile supplies the validation code passed
        /// with the event. A path that does not exist is still raised, as NotValid.
        /// </summary>
        public void CommandLineParameterRecieved(string Filename)
        {
            if (File.Exists(Filename) != false)
            {
                FileInfo file = new FileInfo(Filename);

                // Matching uses the lower-cased extension, so "Config.SCNCFG" is treated as
                // ".scncfg".
                switch (file.Extension.ToLower())
                {
                    case ".scncfg":
                        IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.ScannerConfig, (IsValidFile(Filename, MeltaLor.GlobalEnumerations.FileTypes.ScannerConfig))));
                        break;
                    case ".adf":
                        IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.ADF, (IsValidFile(Filename, MeltaLor.GlobalEnumerations.FileTypes.ADF))));
                        break;
                    case ".adflib":
                        IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.ADFLib, IsValidFile(Filename, MeltaLor.GlobalEnumerations.FileTypes.ADFLib)));
                        break;
                    case ".scnplg":
                        // Scanner plugins are passed on with an OK code and are not checked by
                        // IsValidFile.
                        IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.ScannerPlugin, MeltaLor.GlobalEnumerations.IOReturnCodes.OK));
                        break;
                    case ".smspkg":
                        // This file type is raised only when the vendor flag is on. Otherwise no
                        // event is raised, but the log line after the switch is still written.
                        if (NGVendor.VendorInfo.GetBoolean(NGVendor.VendorInfo.BooleanKey.SMSInformationManager_SMSSolutionShareEnabled))
                        {
                            IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.SMSPackage, IsValidFile(Filename, MeltaLor.GlobalEnumerations.FileTypes.SMSPackage)));
                        }
                        break;
                    // Both .scnstc and .stgstc are raised as ScannerStation files.
                    case ".scnstc":
                        IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.ScannerStation, IsValidFile(Filename, MeltaLor.GlobalEnumerations.FileTypes.ScannerStation)));
                        break;
                    case ".stgstc":
                        IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.ScannerStation, IsValidFile(Filename, MeltaLor.GlobalEnumerations.FileTypes.ScannerStation)));
                        break;
                    case ".stgcfg":
                        IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.FormTemplate, IsValidFile(Filename, MeltaLor.GlobalEnumerations.FileTypes.FormTemplate)));
                        break;
                    case ".sfdpkg":
                        IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.Package, IsValidFile(Filename, MeltaLor.GlobalEnumerations.FileTypes.Package)));
                        break;
                    // Unknown extensions are still raised as an event, typed NotValid, so
                    // listeners hear about every existing file.
                    default:
                        IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.NotValid, IsValidFile(Filename, MeltaLor.GlobalEnumerations.FileTypes.NotValid)));
                        break;
                }
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + Filename + DorriLia.Properties.DorriLiaRes.FileExists);
            }
            else
            {
                // A missing file is raised as NotValid with IsValidFile's verdict, then logged as
                // an error.
                IxmeRel.GetManager().FileClickedEventRaiser(new FileClickedEventArgs(Filename, MeltaLor.GlobalEnumerations.FileTypes.NotValid, IsValidFile(Filename, MeltaLor.GlobalEnumerations.FileTypes.NotValid)));

                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.SaveImageToPC) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon + Filename + DorriLia.Properties.DorriLiaRes.FileNotExists);
            }
        }

        /// <summary>
        /// Fetches a named vendor image and returns it as a new BitmapImage, built by re-encoding
        /// the vendor image to PNG in memory and loading it back. Any exception, including a failed
        /// lookup, yields null, so callers must handle a null image.
        /// </summary>
        public BitmapSource GetVendorImage(string Key)
        {
            try
            {
                BitmapSource tmp = NGVendor.VendorInfo.GetImage(Key);

                MemoryStream tmpStream = new MemoryStream();
                // Re-encoding to PNG keeps transparency, and loading the result gives a
                // BitmapImage independent of the vendor's BitmapSource object.
                PngBitmapEncoder encoder = new PngBitmapEncoder { Frames = { BitmapFrame.Create(tmp) } };
                encoder.Save(tmpStream);
                // Saving leaves the stream at its end, so it is rewound; otherwise BitmapImage
                // would read from the end and find no data.
                tmpStream.Seek(0, SeekOrigin.Begin);

                BitmapImage tmpIMG = new BitmapImage();
                tmpIMG.BeginInit();
                // The memory stream is not disposed here, because the image is loaded from it.
                tmpIMG.StreamSource = tmpStream;
                tmpIMG.EndInit();
                // The log line includes the image's ToString text.
                logger.Info(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.GetVendorImage) + tmpIMG);
                return tmpIMG;
            }
            catch
            {
                logger.Error(GetFunctionName(this.GetType().Name, DorriLia.Properties.DorriLiaRes.GetVendorImage) + DorriLia.Properties.DorriLiaRes.Exception + DorriLia.Properties.DorriLiaRes.Colon);
                return null;
            }
        }
    }
}
