/*
 * Describes one file for display, such as a configuration, package or statistics file, by its
 * path, type, name, version, model and modification time. Most properties are simple stores; the
 * read-only ones turn the stored values into display text: a bare file name, a name cut to fit a
 * column, a localized type label, a formatted date and a zero-padded version. The parameterized
 * constructor replaces null strings with empty ones, so these display getters can work on the
 * values it supplies.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using System.IO;
using MeltaLor.Properties;
using System.Windows;

namespace MeltaLor
{
    public class FileItem
    {
        private string _FilenameWithPath = string.Empty;
        private GlobalEnumerations.FileTypes _FileType = GlobalEnumerations.FileTypes.UNKNOWN;
        private DateTime _ModifiedDate;
        private string _Version = "0";
        private string _Model = string.Empty;
        private string _Name = string.Empty;
        /// <summary>
        /// Longest name FilenameFormatted returns, counting the three-dot suffix it adds to
        /// shortened names.
        /// </summary>
        const	short 	MAX_DISPLAY_FILENAME_LENGTH = 35;

        public FileItem(GlobalEnumerations.FileTypes FileType, string Name, string Version, string FilenameWithPath, string Model, DateTime ModifiedDate)
        {
            _FileType = FileType;
            _Name = Name == null ? "" : Name;
            _Version = Version == null ? "" : Version;
            _FilenameWithPath = FilenameWithPath == null ? "" : FilenameWithPath; ;
            _ModifiedDate = ModifiedDate;
            _Model = Model == null ? "" : Model;
        }

        public FileItem()
        {

            // DateTime.MinValue marks "no date"; ModifiedDateDisplay shows an empty string for it.
            this._ModifiedDate = DateTime.MinValue;
        }

        public override string ToString()
        {

            return _Name.ToString();
        }

        public bool FileExist()
        {
            // File.Exists returns false rather than throwing for an empty or invalid path, which
            // is what an item built with the parameterless constructor holds.
            return File.Exists(_FilenameWithPath);
        }

        public string Filename
        {
            get
            {
                // Path.GetFileName drops the directory part; an empty path gives an empty name.
                return Path.GetFileName(this._FilenameWithPath);
            }
        }

        public string FilenameFormatted
        {
            get
            {
                string strFilename = Filename;
                if (strFilename.Length > MAX_DISPLAY_FILENAME_LENGTH)
                {
                    // Keeps the first 32 characters and adds "...", so the result is exactly 35
                    // long; a 40-character name loses its last 8 characters, and names of 35 or
                    // fewer pass through unchanged.
                    return strFilename.Substring(0, MAX_DISPLAY_FILENAME_LENGTH - 3) + "...";
                }
                else
                    return strFilename;
            }
        }

        public string FilenameWithPath
        {
            get { return _FilenameWithPath; }
            set { _FilenameWithPath = value; }
        }

        public string FileType
        {
            get
            {
                // Maps the known types to localized resource labels; UNKNOWN shows as blank and
                // any other value falls back to its enum name.
                switch (_FileType)
                {
                    case GlobalEnumerations.FileTypes.CONFIG:
                        return MeltaLorRes.ConfigFile;
                    case GlobalEnumerations.FileTypes.SMS:
                        return MeltaLorRes.SmsPackage;
                    case GlobalEnumerations.FileTypes.STATISTICS:
                        return MeltaLorRes.StatisticsFile;
                    case GlobalEnumerations.FileTypes.STAGING_CONFIG:
                        return MeltaLorRes.StagingConfigFile; 
                    case GlobalEnumerations.FileTypes.STAGING_PACKAGE:
                        return MeltaLorRes.StagingPackage;
                    case GlobalEnumerations.FileTypes.UNKNOWN:
                        return "";
                    default:
                        return _FileType.ToString();

                }
            }
        }

        public GlobalEnumerations.FileTypes FileTypeCode
        {
            get { return _FileType; }
        }

        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; }
        }

        public string ModifiedDateDisplay
        {
            get
            {
                // The "yyy" pattern pads the year to at least three digits, so ordinary four-digit
                // years print in full.
                if (_ModifiedDate != DateTime.MinValue)
                    return _ModifiedDate.ToString("dd-MMM-yyy");
                else
                    return "";
            }
        }


        public string Version
        {
            get
            {
                // Empty versions stay empty instead of being padded into "000".
                if (_Version == "")
                    return "";
                // Pads to at least three digits, so "7" shows as "007" and "12" as "012", while
                // longer values such as "1234" are returned unchanged.
                return _Version.PadLeft(3, '0');

            }
            set
            {
                _Version = value;
            }
        }

        public string Model
        {
            get
            {
                return _Model;
            }
            set
            {
                _Model = value;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
    }
}
