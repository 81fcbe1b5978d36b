/*
 * Describes one item of an application update: its name, version and type, where it is read from
 * and written to, its size, checksum and attributes, and whether a reboot follows. Each value sits
 * in a plain field behind a property with no checks, and every string field starts as empty text
 * or a fixed default, so a new instance holds no null strings. AbsoluteSourcePath and
 * AbsoluteTargetPath pass the matching prefix and URI pair to getAbsolutePath on every read.
 * Nothing is cached, so a changed prefix or URI shows up in the next read.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Concurrent;

namespace MeltaLor
{
    public class ApplicationUpdate
    {
        private string _Name = "";
        private string _Version = "";
        private string _Type = "";
        private string _FileType = "Common";
        private string _SourceURI = "";
        private string _SourceURIPrefix = "";
        private string _TargetURI = "";
        private string _TargetURIPrefix = "";
        private long _SizeInBytes = 0;
        private string _FileAttributes = "R-W-X";
        private string _CheckSum = "";
        private bool _RebootRequired = false;
        /// <summary>
        /// Placeholder prefixes that getAbsolutePath matches regardless of case or surrounding
        /// spaces. Any other non-empty prefix is taken as a literal base path or URI.
        /// </summary>
        public const string URL_PREFIX_APP_ROOT = "%AppRoot%";
        public const string URL_PREFIX_APP_DATA = "%AppData%";
        public const string URL_PREFIX_DRIVER_ROOT = "%DrvRoot%";

        /// <summary>
        /// Name attribute.
        /// </summary>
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

        /// <summary>
        /// Build Num attribute.
        /// </summary>
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }

        /// <summary>
        /// Type
        /// </summary>
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        public string FileType
        {
            get
            {
                return _FileType;
            }
            set
            {
                _FileType = value;
            }
        }

        /// <summary>
        /// Source
        /// </summary>
        public string AbsoluteSourcePath
        {
            get
            {
                return getAbsolutePath(SourceURIPrefix, SourceURI);
            }
        }

        /// <summary>
        /// Source
        /// </summary>
        public string SourceURI
        {
            get
            {
                return _SourceURI;
            }
            set
            {
                _SourceURI = value;
            }
        }

        public string SourceURIPrefix
        {
            get
            {
                return _SourceURIPrefix;
            }
            set
            {
                _SourceURIPrefix = value;
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public string AbsoluteTargetPath
        {
            get
            {
                return getAbsolutePath(TargetURIPrefix, TargetURI);
            }
        }

        /// <summary>
        /// Target
        /// </summary>
        public string TargetURI
        {
            get
            {
                return _TargetURI;
            }
            set
            {
                _TargetURI = value;
            }

        }

        public string TargetURIPrefix
        {
            get
            {
                return _TargetURIPrefix;
            }
            set
            {
                _TargetURIPrefix = value;
            }
        }

        /// <summary>
        /// Size in bytes
        /// </summary>
        public long SizeInBytes
        {
            get
            {
                return _SizeInBytes;
            }
            set
            {
                _SizeInBytes = value;
            }
        }

        /// <summary>
        /// File attributes
        /// </summary>
        public string FileAttributes
        {
            get
            {
                return _FileAttributes;
            }
            set
            {
                _FileAttributes = value;
            }
        }

        /// <summary>
        /// CheckSum
        /// </summary>
        public string CheckSum
        {
            get
            {
                return _CheckSum;
            }
            set
            {
                _CheckSum = value;
            }
        }

        /// <summary>
        /// RebootRequired
        /// </summary>
        public bool RebootRequired
        {
            get
            {
                return _RebootRequired;
            }
            set
            {
                _RebootRequired = value;
            }
        }

        /// <summary>
        /// Builds a full path or URI from a prefix and a relative path. The relative path is
        /// trimmed and loses leading backslashes and then slashes, because a reference starting
        /// with a slash would resolve against the root of the base and drop its folder. Each base
        /// ends in a directory separator, so the relative part is appended under that folder
        /// instead of replacing its last segment. Example: prefix "%AppData%" and "\Plugins\x.dll"
        /// become "Plugins\x.dll", resolved under CommonApplicationData\&lt;ProductName&gt;\ and
        /// returned as a local path.
        /// </summary>
        private string getAbsolutePath(string uRIPrefix, string relativePath)
        {
            Uri uri;
            string path = relativePath.Trim().TrimStart('\\').TrimStart('/');
            if (uRIPrefix.ToLower().Trim() == URL_PREFIX_APP_ROOT.ToLower())
            {
                // App root: the shared application data folder plus the company folder name that
                // NGVendor.VendorInfo supplies.
                uri = new Uri(new Uri(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar.ToString() + NGVendor.VendorInfo.GetString(NGVendor.VendorInfo.StringKey.CompanyFolderName) + Path.DirectorySeparatorChar.ToString()), path);

            }
            else if (uRIPrefix.ToLower().Trim() == URL_PREFIX_APP_DATA.ToLower())
            {
                // App data: the shared application data folder plus the running product's name
                // from Application.ProductName.
                uri = new Uri(new Uri(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar.ToString() + Application.ProductName + Path.DirectorySeparatorChar.ToString()), path);
            }
            else if (uRIPrefix.ToLower().Trim() == URL_PREFIX_DRIVER_ROOT.ToLower())
            {
                // Driver root: the Program Files folder plus the driver folder name that
                // NGVendor.VendorInfo supplies.
                uri = new Uri(new Uri(Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + Path.DirectorySeparatorChar.ToString() + NGVendor.VendorInfo.GetString(NGVendor.VendorInfo.StringKey.DriverFolderName) + Path.DirectorySeparatorChar.ToString()), path);
            }
            else if (uRIPrefix.Trim() != string.Empty)
            {
                // Any other prefix is its own base. Trailing backslashes are cut and one directory
                // separator is added back before resolving.
                string urlPrefix = uRIPrefix.Trim().TrimEnd('\\');
                uri = new Uri(new Uri(urlPrefix + Path.DirectorySeparatorChar.ToString()), path);
            }
            else
            {
                // With no prefix, the trimmed relative path must itself be an absolute URI or full
                // file path, or the Uri constructor throws UriFormatException. Leading slashes are
                // kept in this case.
                uri = new Uri(relativePath.Trim());
            }
            // File URIs come back as local paths with OS separators. Any other scheme, such as
            // http, comes back as its full escaped URI string.
            if (uri.IsFile)
            {
                return uri.LocalPath;
            }
            else
            {
                return uri.AbsoluteUri;
            }
        }
    }
}
