/*
 * Tracks one scanner plug-in, identified by family and name, together with the versions of it
 * collected through AddPluginVersion in a SortedDictionary keyed by each version's Key. Most
 * descriptive properties (Models, Description, Picture, ReleaseNotes, FullName, Key, Type) read
 * from LatestPlugIn, the stored version whose key sorts first. IsAvailable (at least one version
 * stored) decides whether they read that version or fall back to null, a stored field or a
 * generated value. ScannerFamily.AddPluginVersion sets Type on a new probe plug-in, finds a
 * matching stored one through Equals, and then hands it the version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using MeltaLor;

namespace MeltaLor
{
    /// <summary>
    /// This class collects all information about a ScannerPlugIn.
    /// </summary>
    public class ScannerPlugIn : MultiCodePlugIn
    {
        private GlobalEnumerations.ScannerPluginStatuses _Status;
        /// <param name="Family"></param>
        /// <param name="PlugInName"></param>
        public ScannerPlugIn(string Family, string PlugInName)
        {
            _Family = Family;
            _Name = PlugInName;
            // Fixed at construction from the case-sensitive concatenation, so later changes to
            // Name or Family do not alter GetHashCode.
            _HashCode = Family + PlugInName;
        }

        public override int GetHashCode()
        {
            return _HashCode.GetHashCode();
        }
        public override string ToString()
        {
            return _Name;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
                return false;

            ScannerPlugIn plugIn = (ScannerPlugIn)obj;
            // Name and Family match ignoring case under the current culture, and Type must also
            // match; Type reflects the latest stored version once one exists, otherwise the value
            // set before any version was added.
            return (String.Compare(Name, plugIn.Name, StringComparison.CurrentCultureIgnoreCase) == 0) && (String.Compare(Family, plugIn.Family, StringComparison.CurrentCultureIgnoreCase) == 0) && (Type == plugIn.Type);
        }
        /// <summary>
        /// Keeps at most one version per Key. For an existing key the newer build replaces the
        /// stored one: stored build 5, incoming 7 gives replacement and true; incoming 5 or lower
        /// leaves it and gives false. A new key is always added and returns true.
        /// </summary>
        public bool AddPluginVersion(ScannerPlugInVersion PluginVersion)
        {
            if (this._ScannerPluginVersionList.Keys.Contains(PluginVersion.Key))
                if (this._ScannerPluginVersionList[PluginVersion.Key].Build < PluginVersion.Build)
                {
                    this._ScannerPluginVersionList.Remove(PluginVersion.Key);
                    this._ScannerPluginVersionList.Add(PluginVersion.Key, PluginVersion);
                    return true;
                }
                else
                    return false;
            else
            {
                this._ScannerPluginVersionList.Add(PluginVersion.Key, PluginVersion);
                return true;
            }
        }
        #region Properties
        public GlobalEnumerations.ScannerPluginStatuses Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public SortedDictionary<string, ScannerPlugInVersion> ScannerPlugInVersionList
        {
            get
            {
                // Returns a fresh empty dictionary rather than null when the field is null; that
                // copy is not stored.
                if (this._ScannerPluginVersionList == null)
                    return new SortedDictionary<string, ScannerPlugInVersion>();
                return _ScannerPluginVersionList;
            }
            // Replacement is accepted only while no version is stored, so an existing list is
            // never overwritten.
            set { if (_ScannerPluginVersionList.Count == 0) this._ScannerPluginVersionList = value; }
        }

        /// <summary>
        /// With the default string comparer, the first value is the one whose Key sorts lowest,
        /// which is not necessarily the highest build; null when no version is stored.
        /// </summary>
        public ScannerPlugInVersion LatestPlugIn
        {
            get
            {
                if (this.IsAvailable)
                    return _ScannerPluginVersionList.Values.First<ScannerPlugInVersion>();
                else
                    return null;
            }
        }

        public string Name
        {
            get { return _Name; }
            // Assignment takes effect only when a name is already present; the constructor writes
            // the field directly.
            set { if (this._Name != "") _Name = value; }
        }
        private bool _IsFirmwareDownloadSupported = true;
        public bool IsFirmwareDownloadSupported
        {
            get { return _IsFirmwareDownloadSupported; }
            set { _IsFirmwareDownloadSupported = value; }
        }
        public string Family
        {
            get { return _Family; }
            set { if (this._Family != "") _Family = value; }
        }
        /// <summary>
        /// Null when no version is stored; ScannerModel.Add treats that null as the model not being
        /// listed.
        /// </summary>
        public List<string> Models
        {
            get
            {
                if (!this.IsAvailable)
                    return null;

                return LatestPlugIn.Models;
            }
        }
        public string Description
        {
            get
            {
                if (!this.IsAvailable)
                    return null;

                return LatestPlugIn.Description;
            }
        }

        // derived properties
        public bool IsAvailable
        {
            get { return _ScannerPluginVersionList.Count > 0; }
        }
        public string Picture
        {
            get
            {
                string result = "";
                // Without a version, the image is looked up under FullName, which is then just
                // "Family-Name".
                if (this.IsAvailable)
                    result = LatestPlugIn.Picture;
                else
                    result = Images.GetImage(GlobalEnumerations.NGImageType.SCANNER, FullName);
                return result;
            }
        }
        public string ReleaseNotes
        {
            get
            {
                if (this.IsAvailable)
                {
                    string result = "";
                    try
                    {
                        // Any failure, including a version without a release-notes entry in
                        // FilePaths or an unreadable file, falls to the catch.
                        result = System.IO.File.ReadAllText(LatestPlugIn.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.RELEASE_NOTES]);
                    }
                    catch
                    {
                        // Shows the localized file-not-found text instead of raising.
                        result = LocaleDictionary.GetLocaleText(Properties.MeltaLorRes.FileNotFound, 10000000);
                    }
                    return result;
                }
                else
                    return null;
            }
        }

        public ScannerPlugInVersion CompatiblePluginVersion
        {
            get { return _CompatiblePluginVersion; }
            set { _CompatiblePluginVersion = value; }
        }

        private GlobalEnumerations.CompatiblePluginVersionStates _CompatiblePluginVersionState;
        public GlobalEnumerations.CompatiblePluginVersionStates CompatiblePluginVersionState
        {
            get
            {
                // Without a compatible version the stored state is ignored and NOT_FOUND is
                // reported.
                if (_CompatiblePluginVersion == null)
                    return GlobalEnumerations.CompatiblePluginVersionStates.NOT_FOUND;
                else
                    return _CompatiblePluginVersionState;
            }
            set { _CompatiblePluginVersionState = value; }
        }

        public string FullName
        {
            get
            {
                if (this.IsAvailable)
                {
                    // For family "F" and name "N", a CUSTOM latest version yields "F-N" followed
                    // by the Custom resource text; STANDARD adds nothing, UNKNOWN adds "
                    // (UNKNOWN)".
                    string result = this._Family + "-" + this._Name;
                    switch (this.LatestPlugIn.Type)
                    {
                        case GlobalEnumerations.NGPluginTypes.UNKNOWN:
                            result += " (UNKNOWN)";
                            break;
                        case GlobalEnumerations.NGPluginTypes.CUSTOM:
                            result += Properties.MeltaLorRes.Custom;
                            break;
                        case GlobalEnumerations.NGPluginTypes.BETA:
                            result += Properties.MeltaLorRes.Beta;
                            break;
                        case GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA:
                            result += Properties.MeltaLorRes.BetaCustom;
                            break;
                    }
                    return result;
                }
                else
                    return this._Family + "-" + this._Name;
            }
        }

        /// <summary>
        /// In order to create an alpha sorted list view we need a identification text, that sorts alphabetically.
        /// </summary>
        public string Key
        {
            get
            {
                // Prefixes rank types for alphabetic sorting: a STANDARD plug-in "F"/"N" gives
                // "5-F-N", while unlisted types get "1-" and sort first. Without a version a new
                // GUID is returned, so the key differs on every call.
                if (this.IsAvailable)
                {
                    string key = "";
                    switch (this.LatestPlugIn.Type)
                    {
                        case GlobalEnumerations.NGPluginTypes.STANDARD:
                            key = "5-";
                            break;
                        case GlobalEnumerations.NGPluginTypes.CUSTOM:
                            key = "4-";
                            break;
                        case GlobalEnumerations.NGPluginTypes.BETA:
                            key = "3-";
                            break;
                        case GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA:
                            key = "2-";
                            break;
                        default:
                            key = "1-";
                            break;
                    }
                    return key + this.FullName;
                }
                else
                    return Guid.NewGuid().ToString();
            }
        }

        private GlobalEnumerations.NGPluginTypes pluginType = GlobalEnumerations.NGPluginTypes.UNKNOWN;

        public GlobalEnumerations.NGPluginTypes Type
        {
            get
            {
                // Before any version is stored, the value given through the setter is returned;
                // afterwards the latest version's type wins.
                if (!this.IsAvailable)
                    return pluginType;
                return LatestPlugIn.Type;
            }
            set
            {
                // Ignored once a version exists, so Type can only be preset on an empty plug-in,
                // as ScannerFamily does before its Equals lookup.
                if (!this.IsAvailable)
                    pluginType = value;
            }
        }
        #endregion // Properties

        #region Membervariables
        private string _Name = "";
        private string _Family = "";
        private readonly string _HashCode;
        private ScannerPlugInVersion _CompatiblePluginVersion = null;
        private SortedDictionary<string, ScannerPlugInVersion> _ScannerPluginVersionList = new SortedDictionary<string, ScannerPlugInVersion>();
        #endregion
    }
}
