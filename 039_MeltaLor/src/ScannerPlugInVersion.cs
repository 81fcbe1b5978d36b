/*
 * Models one scanner plug-in release: its identity (family, name, revision, plug-in type), its
 * firmware strings, the paths of its files, and a tree of capabilities grouped by category and
 * protocol. Display names, image lookup and a sort key are built from the identity fields.
 * ReleaseNotes and FirmwareDownloadCapability are worked out on first read from FilePaths and
 * Capabilities and then cached, so those two should be filled in before either is read. Equals
 * matches identity fields without regard to case, and CompareTo plus the operator overloads order
 * releases by family, then name, then type, then revision. SelectFirmwareItem pairs a firmware
 * name and URI with a selection flag and an optional plug-in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MeltaLor.Properties;
using System.IO;
using NGVendor;

namespace MeltaLor {
    public class ScannerPlugInVersion : IComparable {
        /// <summary>
        /// A Dictionary that contains a Capability Category(category of capabilities).
        /// If a capability category does not exist in a scanner configuration it will not show up in the dictionary
        /// 
        /// Each capability category can have one or more protocols that are supported. The set of capabilities are based on the protocol.
        /// Different protocols will support different features.
        /// 
        /// For any Capability category display the UI to select the protocol from the set of protocols pointed by the CapabilityCategory.
        /// Once the Protocol is selected check the Capability Object to enable and say which features are supported
        ///  
        /// </summary>
        private Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> _Capabilities = new Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory>();
        /// <summary>
        /// RSMAttributeBatchSize and FirmwareDownloadCapability read the CAP_PROGRAMMING entry
        /// here. When that entry is missing, they fall back to 0 and NO_FIRMWARE. Replacing this
        /// dictionary does not reset a firmware capability that has already been cached.
        /// </summary>
        public Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> Capabilities {
            get { return _Capabilities; }
            set { _Capabilities = value; }
        }

        private string _ReleaseNotes = @"empty";  //Assume Release Notes is NOT empty; showing "empty" here to make sure the file is loaded,if it is there.
        /// <summary>
        /// Contains HTML content of the Release Note
        /// </summary>
        public string ReleaseNotes {
            get {
                if (_ReleaseNotes != "empty")  //Meaning Release Notes content is nonempty; simply return the stored value
                    return _ReleaseNotes;
                else                           //Release Notes were not previously read; try to load it from the file
                    if (FilePaths.ContainsKey(GlobalEnumerations.ScannerPluginFileTypes.RELEASE_NOTES) && System.IO.File.Exists(FilePaths[GlobalEnumerations.ScannerPluginFileTypes.RELEASE_NOTES]))
                        // If it exists, else assume an empty set of Release Notes
                        _ReleaseNotes = System.IO.File.ReadAllText(FilePaths[GlobalEnumerations.ScannerPluginFileTypes.RELEASE_NOTES]);
                    else
                        _ReleaseNotes = "";

                // When the RELEASE_NOTES path is missing or the file does not exist, an empty
                // string is stored, so later reads return it without touching the disk. Adding the
                // path afterwards therefore has no effect.
                return _ReleaseNotes;
            }
        }

        private readonly string _HashCode = @"hashcode";
        /// <summary>
        /// Hashes a constant field, so every instance gets the same hash. This stays consistent
        /// with Equals, which compares mutable fields, and hash-based collections then tell
        /// instances apart through Equals alone.
        /// </summary>
        public override int GetHashCode() {
            return _HashCode.GetHashCode();
        }

        private DateTime _ReleaseDate = DateTime.MinValue;
        public DateTime ReleaseDate {
            get { return _ReleaseDate; }
            set { _ReleaseDate = value; }
        }


        private bool _IsConnected = false;
        private bool _IsLatest = false;
        public bool IsConnected {
            get { return _IsConnected; }
            set { _IsConnected = value; }
        }

        private GlobalEnumerations.CompatiblePluginVersionStates _CompatiblePluginState = GlobalEnumerations.CompatiblePluginVersionStates.SAME;

        public GlobalEnumerations.CompatiblePluginVersionStates CompatiblePluginState {
            get { return _CompatiblePluginState; }
            set { _CompatiblePluginState = value; }
        }

        public bool IsLatest {
            get { return _IsLatest; }
            set { _IsLatest = value; }
        }

        /// <summary>
        /// Looks through the capabilities of the plugin to find the batch size for adding attributes to the
        /// RSM version of the scanner. This is always "Protocol XUA/BTR" -> "SCN-PARAM-PROG" -> "RSM-BATCH-SIZE"
        /// </summary>
        public int RSMAttributeBatchSize {
            get {
                int iBatchSize = 0;
                try {
                    // Indexing throws KeyNotFoundException when CAP_PROGRAMMING is absent, and the
                    // catch below turns that into 0.
                    foreach (Protocol p in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols) {
                        // Only protocols whose ID starts with XUA or BTR are searched, and they
                        // are visited in collection order.
                        if ((p.ID.StartsWith(@"XUA") || p.ID.StartsWith(@"BTR"))) {
                            foreach (Capability cap in p.CapabilityList) {
                                if (cap.ID == "SCN-PARAM-PROG") {
                                    foreach (Attribute attrib in cap.Attributes) {
                                        if (attrib.ID == "RSM-BATCH-SIZE") {
                                            // A non-numeric value leaves TryParse's result at 0,
                                            // so the batch size is then 0.
                                            int.TryParse(attrib.Value, out iBatchSize);
                                            return iBatchSize;
                                        }
                                    }
                                    // The first SCN-PARAM-PROG capability ends the search even
                                    // when it has no RSM-BATCH-SIZE attribute, so later protocols
                                    // are never checked.
                                    return iBatchSize;
                                }
                            }
                        }
                    }
                    return iBatchSize;
                }
                catch (Exception) {
                    return 0;
                }
            }
        }

        private double _RSMVersion = 0;
        /// <summary>
        /// The Firmware getter switches to CombinedFirmware once this reaches 2.0 and
        /// CombinedFirmware is not blank.
        /// </summary>
        public double RSMVersion {
            get { return _RSMVersion; }
            set { _RSMVersion = value; }
        }

        public String FirmwareDisplayName {
            get {
                // Available releases show the resource word, the three-digit revision, ReleaseDate
                // formatted as yyyy.MM.dd, and Firmware in parentheses. Otherwise only the
                // resource prefix, Firmware and a closing parenthesis are shown.
                if (IsAvailable) {
                    return MeltaLorRes.Release + " " + Revision + " - " + ReleaseDate.ToString(@"yyyy.MM.dd") + " (" + Firmware + ")";
                }
                return MeltaLorRes.ReleaseXxxYyyyMmDd + Firmware + ")";
            }
        }

        private Version _FirmwareDownloadDriverVersion = new Version("2.0.0.1");
        public Version FirmwareDownloadDriverVersion {
            get {
                Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> capabilities = Capabilities;
                return _FirmwareDownloadDriverVersion;
            }
            set {
                _FirmwareDownloadDriverVersion = value;
            }
        }

        /// <summary>
        /// AUTO means the value has not been resolved yet. The getter resolves it on first read and
        /// caches the result in this field.
        /// </summary>
        private GlobalEnumerations.FirmwareDownloadCapabilities _FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.AUTO;
        public GlobalEnumerations.FirmwareDownloadCapabilities FirmwareDownloadCapability {
            get {
                if (_FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.AUTO) {
                    // A null dictionary gives NO_FIRMWARE without caching it, so assigning
                    // Capabilities later still lets the scan run.
                    if (Capabilities == null) {
                        return GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE;
                    }

                    // With no FIRMWARE file listed, nothing can be downloaded, so NO_FIRMWARE is
                    // cached whatever the capabilities say.
                    if (!FilePaths.ContainsKey(GlobalEnumerations.ScannerPluginFileTypes.FIRMWARE)) {
                        _FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE;
                        return GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE;
                    }
                    try {
                        foreach (Protocol p in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols) {
                            if ((p.ID.StartsWith(@"XUA") || p.ID.StartsWith(@"BTR"))) {
                                foreach (Capability cap in p.CapabilityList) {
                                    if (cap.ID == "SCN-FW-DWLD") {
                                        // Within one protocol, the loop keeps going after the
                                        // unsafe capability, so a later SCN-FW-DWLD-SAFE still
                                        // upgrades the result to SAFE_DOWNLOAD.
                                        _FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.UNSAFE_DOWNLOAD;
                                    }
                                    if (cap.ID == "SCN-FW-DWLD-SAFE") {
                                        _FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.SAFE_DOWNLOAD;
                                        break;
                                    }
                                }
                                // The first XUA/BTR protocol that yields either capability decides
                                // the result, and later protocols are ignored.
                                if (_FirmwareDownloadCapability != GlobalEnumerations.FirmwareDownloadCapabilities.AUTO) {
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception) {
                        // Resetting to AUTO means a failed lookup, such as a missing
                        // CAP_PROGRAMMING key, is retried on the next read instead of being
                        // cached.
                        _FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.AUTO;
                        return GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE;
                    }
                }
                // Reached when protocols were scanned without a match, so NO_FIRMWARE is cached.
                // Assigning AUTO through the setter forces a new scan.
                if (_FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.AUTO) { //There was no specific match, set as NO_FIRMWARE
                    _FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE;
                }
                return _FirmwareDownloadCapability;
            }
            set {
                _FirmwareDownloadCapability = value;
            }
        }

        public override string ToString() {
            // List and combo box displays therefore show FullName, such as F-N-007 plus any type
            // suffix.
            return FullName;
        }

        public override bool Equals(object obj) {
            // Requires the exact same runtime type, so an instance of a derived type is never
            // equal to a base instance.
            if (obj == null || GetType() != obj.GetType()) return false;
            ScannerPlugInVersion spv = (ScannerPlugInVersion)obj;

            // Revision is compared as its padded string form. Firmware, build, paths and
            // capabilities play no part in equality.
            if (
                ((string.Compare(Name, spv.Name, true) == 0) &&
                (string.Compare(Family, spv.Family, true) == 0) &&
                (string.Compare(Revision, spv.Revision, true) == 0) &&
                this.Type == spv.Type)
                )
                return true;
            else
                return false;
        }

        private long _Size = 0;
        public long Size {
            get { return _Size; }
            set { _Size = value; }
        }

        private String _Description = @"";
        public String Description {
            get { return _Description; }
            set { _Description = value; }
        }

        private String _Family = @"";
        public String Family {
            get { return _Family; }
            set { _Family = value; }
        }

        private String _Name = @"";
        public String Name {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Raised only by the Picture setter. The value assigned is not stored.
        /// </summary>
        public event EventHandler PictureChanged;
        public String Picture {
            get {
                //If it has the specific plug-in image due difference in switch position; offer the Family-Name-Rev version
                string sKey;
                // A plug-in with its own IMAGE file is looked up by PluginName, such as F-N or
                // F-N-B, and one without it by Family, so all members of a family share one
                // picture.
                if (_FilePaths.ContainsKey(GlobalEnumerations.ScannerPluginFileTypes.IMAGE))
                    sKey = PluginName;
                else  //Offer the generic Family-Name version
                    sKey = Family;

                // Images.LocalImageRepository acts as a cache keyed by the same key, so
                // Images.GetImage runs once per key.
                if (Images.LocalImageRepository.ContainsKey(sKey)) {
                    return Images.LocalImageRepository[sKey];
                }
                else {
                    //Try to get the image from the ImageXPs file
                    string sImagePath = Images.GetImage(GlobalEnumerations.NGImageType.SCANNER, sKey);
                    // Whatever GetImage returns is cached under the key, and later reads return it
                    // without calling GetImage again.
                    Images.LocalImageRepository[sKey] = sImagePath; //Save the image path
                    return sImagePath;
                }
            }
            set {
                // Only notifies listeners, and only for a non-null value. Reads still recompute
                // the path through the getter.
                if (value != null && this.PictureChanged != null) {
                    this.PictureChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Stored as an int so it can be compared numerically. Callers see it as a zero-padded
        /// string.
        /// </summary>
        private int _Revision = 0;
        public String Revision {
            get {
                // For example, 7 becomes "007" and 12 becomes "012". Values of 1000 or more keep
                // all their digits.
                return _Revision.ToString().Trim().PadLeft(3, '0');
            }
            set {
                // Convert.ToInt32 throws FormatException on non-numeric text. Zero, negative
                // values and null (which converts to 0) are ignored, so the previous revision
                // stays.
                if (Convert.ToInt32(value) > 0)
                    _Revision = Convert.ToInt32(value);
            }
        }

        public String FullName {
            get {
                string type = "";
                // Standard plug-ins get no suffix, so Family F, Name N and revision 7 give
                // F-N-007. Other types append their resource text.
                switch (this._PluginType) {
                    case GlobalEnumerations.NGPluginTypes.UNKNOWN:
                        type = " (UNKNOWN)";
                        break;
                    case GlobalEnumerations.NGPluginTypes.CUSTOM:
                        type = MeltaLorRes.Custom;
                        break;
                    case GlobalEnumerations.NGPluginTypes.BETA:
                        type = MeltaLorRes.Beta;
                        break;
                    case GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA:
                        type = MeltaLorRes.BetaCustom;
                        break;
                    case GlobalEnumerations.NGPluginTypes.NONE:
                    default:
                        break;
                }
                return _Family + "-" + _Name + "-" + Revision + type;
            }
        }

        public String FullNameEx {
            get {
                // Adds the first letter of the type's enum name. For example, Family F, Name N,
                // type STANDARD and revision 7 give F-N-S-007. Key relies on this to keep sort
                // keys distinct.
                return _Family + "-" + _Name + "-" + this._PluginType.ToString().Substring(0, 1) + "-" + Revision;
            }
        }

        /// <summary>
        /// Leaves out the revision, so all revisions of a release line share one name. Non-standard
        /// types add their first letter, such as F-N-B for BETA or F-N-U for UNKNOWN.
        /// </summary>
        public String PluginName {
            get {
                //As per the new requirement; keep the plugin name and family name consistent across product releases.
                if (this._PluginType != GlobalEnumerations.NGPluginTypes.STANDARD)
                    return _Family + "-" + _Name + "-" + this._PluginType.ToString().Substring(0, 1);
                else
                    return _Family + "-" + _Name;
            }
        }

        /// <summary>
        /// Always just Family-Name, without a type letter.
        /// </summary>
        public string PluginNameEx {
            get {
                return _Family + "-" + _Name;
            }
        }

        private List<string> _Models = new List<string>();
        public List<string> Models {
            get { return _Models; }
            set { _Models = value; }
        }

        /// <summary>
        /// Selects how FirmwareVersion and Key take apart the firmware string: 1 for the
        /// eight-character form, 2 for the form of at least sixteen characters. Other values make
        /// FirmwareVersion return "U".
        /// </summary>
        private int _FirmwareNameStyleVersion = 1;
        public int FirmwareNameStyleVersion {
            get { return _FirmwareNameStyleVersion; }
            set { 
                // Zero and negative values are ignored.
                if (value > 0) { 
                    _FirmwareNameStyleVersion = value; 
                    Firmware = _Firmware; //Call the setter which de-references the firmware. 
                } 
            }
        }

        private string _Firmware = "";
        public String Firmware {
            get {
                // Below RSM 2.0 the plain firmware string is always used. From 2.0 on,
                // CombinedFirmware wins unless it is blank.
                if (this.RSMVersion < 2.0) {
                    return this._Firmware;
                }
                else {
                    if (this._CombinedFirmware.Trim() == "") {
                        return this._Firmware;
                    }
                    else {
                        return this._CombinedFirmware;
                    }
                }
            }
            set {
                _Firmware = value;
            }
        }

        public string FirmwareEx {
            get {
                return Firmware;
            }
        }

        private string connectedScannerFirmware = @"";
        public String ConnectedScannerFirmware {
            // The getter wraps the stored value in the resource prefix and a closing parenthesis,
            // but the setter stores the raw value. Assigning a value read from here back to it
            // would wrap the text twice.
            get { return MeltaLorRes.ReleaseXxxYyyyMmDd + connectedScannerFirmware + ")"; }
            set { connectedScannerFirmware = value; }
        }

        private string connectedScannerModel = @"";
        public String ConnectedScannerModel {
            get { return connectedScannerModel; }
            set { connectedScannerModel = value; }
        }

        private string _CombinedFirmware = "";
        public string CombinedFirmware {
            get { return _CombinedFirmware; }
            set { _CombinedFirmware = value; }
        }

        private Dictionary<string, string> _FirmwareComponents = new Dictionary<string, string>();
        public Dictionary<string, string> FirmwareComponents {
            get { return _FirmwareComponents; }
            set {
                _FirmwareComponents = value;
            }
        }

        /// <summary>
        /// Reads the raw _Firmware, not the Firmware property. For example, style 1 with "ABCDEFGH"
        /// gives "H" for standard plug-ins and "GH" for beta ones. Style 2 with "0123456789ABCDEF"
        /// gives "9AB" + "EF" = "9ABEF".
        /// </summary>
        public String FirmwareVersion {
            get {
                if (_FirmwareNameStyleVersion == 1) {
                    if (this.Type == GlobalEnumerations.NGPluginTypes.BETA || this.Type == GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA) {
                        if (_Firmware.Length != 8) //The Firmware length should always be 8
                            return "AA";
                        else
                            return _Firmware.Substring(6, 2); //The 7th and 8th characters are the variable Fwr version
                    }
                    else {
                        if (_Firmware.Length != 8) //The Firmware length should always be 8
                            return "A";
                        else
                            return _Firmware.Substring(7, 1); //The 8th character is the variable Fwr version
                    }
                }
                else if (_FirmwareNameStyleVersion == 2) {
                    if (_Firmware.Length < 16) //The Firmware length should be at least 16
                        return "0100";
                    else
                        return _Firmware.Substring(9, 3) + _Firmware.Substring(14, 2); //The 10th to 12th and 15th and 16th characters are the variable Fwr version
                }
                else
                    return "U";
            }
        }

        private int _Build = 0;
        public int Build {
            get { return _Build; }
            set { _Build = value; }
        }

        private GlobalEnumerations.NGPluginTypes _PluginType = GlobalEnumerations.NGPluginTypes.UNKNOWN;
        public GlobalEnumerations.NGPluginTypes Type {
            get { return _PluginType; }
            set { _PluginType = value; }
        }

        private double _SchemaVersion = (double)1.00;
        public double SchemaVersion {
            get { return _SchemaVersion; }
            set { _SchemaVersion = value; }
        }

        /// <summary>
        /// Used for sorting purpose to intialize; used in ScannerPlugInVersionCollection Constructor
        /// </summary>
        public String Key {
            // The sort key is built as type rank, then inverted revision, then a five-digit
            // firmware number, then FullNameEx. Sorting these strings in ascending order groups
            // plug-ins by type and puts higher revisions first.
            get {
                String key = "";

                // STANDARD gets rank 1 and sorts first. NONE, UNKNOWN and other types share rank
                // 5.
                switch (_PluginType) {
                    case GlobalEnumerations.NGPluginTypes.STANDARD:
                        key = "1-";
                        break;
                    case GlobalEnumerations.NGPluginTypes.CUSTOM:
                        key = "2-";
                        break;
                    case GlobalEnumerations.NGPluginTypes.BETA:
                        key = "3-";
                        break;
                    case GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA:
                        key = "4-";
                        break;
                    case GlobalEnumerations.NGPluginTypes.NONE:
                    default:
                        key = "5-";
                        break;
                }

                int iNumeralsnn = 0;
                if (FirmwareNameStyleVersion == 1) {
                    if (this.Type == GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA || this.Type == GlobalEnumerations.NGPluginTypes.BETA) {
                        if (FirmwareVersion.Length == 2)
                            iNumeralsnn = (256 ^ 128 - ((char)FirmwareVersion.Substring(0, 1)[0] - 1) + (128 - (char)FirmwareVersion.Substring(1, 1)[0]));
                        else
                            iNumeralsnn = (FirmwareVersion.Length > 0) ? (128 - (char)FirmwareVersion.Substring(0, 1)[0]) : 0;
                    }
                    else {
                        // The firmware letter is inverted so that earlier letters give larger
                        // numbers. For example, 'A' (code 65) gives 128 - 65 = 63.
                        iNumeralsnn = (FirmwareVersion.Length > 0) ? (128 - (char)FirmwareVersion.Substring(0, 1)[0]) : 0;
                    }
                }
                else if (FirmwareNameStyleVersion == 2) {
                    iNumeralsnn = 101;
                    // The parsed version is flipped against 99999. For example, the fallback
                    // "0100" parses to 100 and gives 99999 - 100 = 99899 for a standard plug-in. A
                    // failed parse yields 0, and so 99999.
                    int.TryParse(FirmwareVersion, out iNumeralsnn);
                    if (this.Type == GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA || this.Type == GlobalEnumerations.NGPluginTypes.BETA) {
                        iNumeralsnn = iNumeralsnn - 100;
                    }
                    iNumeralsnn = 99999 - iNumeralsnn;
                }

                // Inverting the revision makes higher revisions sort earlier as strings. For
                // example, revision 12 becomes "987" and revision 13 becomes "986".
                String iRevisionnn = (999 - _Revision).ToString().PadLeft(3, '0');

                // Worked examples: style 1 with 63 gives 100 - 1 + 63 = 162. Style 2 with 99899
                // gives 100 - 2 + 99899 = 99997.
                iNumeralsnn = 100 - FirmwareNameStyleVersion + iNumeralsnn;

                // For a standard style-1 plug-in F-N at revision 12 with firmware letter A, the
                // key is 1-98700162-F-N-S-012.
                return key + iRevisionnn + iNumeralsnn.ToString(@"00000") + @"-" + FullNameEx;
            }
        }

        private bool _IsAvailable = false;
        public bool IsAvailable {
            get { return _IsAvailable; }
            set { _IsAvailable = value; }
        }

        /// <summary>
        /// Collection of Files(Plugin, Image, Library, Release Notes) present for this
        /// </summary>
        private Dictionary<GlobalEnumerations.ScannerPluginFileTypes, string> _FilePaths = new Dictionary<GlobalEnumerations.ScannerPluginFileTypes, string>();
        /// <summary>
        /// The IMAGE, FIRMWARE and RELEASE_NOTES entries here drive Picture,
        /// FirmwareDownloadCapability and ReleaseNotes.
        /// </summary>
        public Dictionary<GlobalEnumerations.ScannerPluginFileTypes, string> FilePaths {
            get { return _FilePaths; }
            set { _FilePaths = value; }
        }

        /// <summary>
        /// Points to the Url to Download this Plugin. Available based on the Internet Connectivity
        /// </summary>
        private string _DownloadURL = @"";
        public String DownloadURL {
            get { return _DownloadURL; }
            set { _DownloadURL = value; }
        }

        #region IComparable Members

        /// <summary>
        /// Orders by family, then name, then type, then revision. The comparison is
        /// case-insensitive, and the result is scaled by 1000, 100 or 10 so that its size shows
        /// which field decided it.
        /// </summary>
        public int CompareTo(object obj) {
            // Both operands have the static type object here, so this is a plain reference check
            // and does not call the overloaded == operator.
            if (this == obj)
                return 0;

            if (obj is ScannerPlugInVersion) {
                ScannerPlugInVersion plug = (ScannerPlugInVersion)obj;
                // Equal identity fields, including the revision text, give 0 before any ordering
                // is worked out.
                if (Equals(obj)) {
                    return 0;
                }

                // The same line and type differ only by revision here, so the numeric revisions
                // decide. For example, 7 against 12 gives a negative result.
                if (string.Equals(Name, plug.Name, StringComparison.InvariantCultureIgnoreCase)
                    && string.Equals(Family, plug.Family, StringComparison.InvariantCultureIgnoreCase)
                    && this.Type == plug.Type
                )
                    return this._Revision.CompareTo(plug._Revision);
                else {
                    if (string.Compare(Family, plug.Family, true) == 0) {
                        if (string.Compare(Name, plug.Name, true) == 0) {
                            if (this.Type == plug.Type)
                                return this._Revision.CompareTo(plug._Revision);
                            else
                                return this.Type.CompareTo(plug.Type) * 10;
                        }
                        else
                            return string.Compare(Name, plug.Name, true) * 100;
                    }
                    else
                        return string.Compare(Family, plug.Family, true) * 1000;
                }
            }
            else {
                // Every instance sorts after null, because int.CompareTo(null) returns 1. Any
                // other type is rejected with ArgumentException.
                if (obj == null)
                    return this._Revision.CompareTo(null);
                else
                    throw new ArgumentException(@"Not a ScannerPluginVersion Object");
            }
        }
        #endregion

        public static bool operator ==(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV) {
            // A null operand equals only null, so "plugin == null" tests can run.
            if (ReferenceEquals(leftSPV, null) || ReferenceEquals(rightSPV, null))
                return ReferenceEquals(leftSPV, rightSPV);
            // Non-null operands count as equal exactly when CompareTo returns 0, which follows
            // Equals: same family, name, type and revision.
            return (leftSPV.CompareTo(rightSPV) == 0);
        }

        public static bool operator !=(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV) {
            return !(leftSPV == rightSPV);
        }

        /// <summary>
        /// The left operand is dereferenced, so it must not be null. A null right operand compares
        /// as smaller.
        /// </summary>
        public static bool operator <(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV) {
            return (leftSPV.CompareTo(rightSPV) < 0);
        }

        public static bool operator >(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV) {
            return (leftSPV.CompareTo(rightSPV) > 0);
        }

        public static bool operator <=(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV) {
            return (leftSPV.CompareTo(rightSPV) <= 0);
        }

        public static bool operator >=(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV) {
            return (leftSPV.CompareTo(rightSPV) >= 0);
        }

    }
    /// <summary>
    /// Class SelectFirmwareItem holds whether an firmware item is selected and firmware item.
    /// </summary>
    public class SelectFirmwareItem {

        /// <summary>
        /// Leaves FirmwareUri at its empty default and PlugInVersion at null.
        /// </summary>
        public SelectFirmwareItem() {
            _Firmware = "";
            _IsSelected = false;
        }

        /// <summary>
        /// Takes the firmware name, its URI and the initial selection state. PlugInVersion is not
        /// set here.
        /// </summary>
        public SelectFirmwareItem(string firmwareName, string URI, bool isSelected) {
            _Firmware = firmwareName;
            _IsSelected = isSelected;
            _FirmwareUri = URI;
        }

        private string _Firmware = string.Empty;
        public string Firmware {
            get { return _Firmware; }
            set { _Firmware = value; }
        }

        private bool _IsSelected;
        public bool IsSelected {
            get { return _IsSelected; }
            set { _IsSelected = value; }
        }

        private string _FirmwareUri = string.Empty;
        public string FirmwareUri {
            get { return _FirmwareUri; }
            set { _FirmwareUri = value; }
        }

        /// <summary>
        /// Neither constructor sets this, so it stays null until a caller assigns the owning
        /// plug-in.
        /// </summary>
        private ScannerPlugInVersion _PlugInVersion;
        public ScannerPlugInVersion PlugInVersion {
            get { return _PlugInVersion; }
            set { _PlugInVersion = value; }
        }

    }
}
