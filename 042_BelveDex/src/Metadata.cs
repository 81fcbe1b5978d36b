/*
 * Parses a plugin metadata XML file with a forward-only XmlReader from PluginXMLReader. It fills
 * string fields, a component dictionary, a model list and file name/hash pairs with presence
 * flags, then exposes them read-only, except Name. The path constructor stores the path and parses
 * at once; the parameterless one parses nothing. ReadMetadataDatInfo makes a narrower pass over a
 * given file: it writes the firmware and naming-style fields of this instance and returns only the
 * firmware file data. Either parse closes the reader on failure and rethrows the error as a
 * PluginManagerException with METADATA_READ_ERROR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Collections;
using MeltaLor;

namespace BelveDex
{
    /// <summary>
    /// Metadata class to read metadata file and set all members.
    /// </summary>
    internal class Metadata
    {
        #region Member Variables

        /// <summary>
        /// Name attribute of the combined-firmware element. It becomes null when that element has
        /// no such attribute, since GetAttribute returns null for a missing one.
        /// </summary>
        private string combinedFirmware = string.Empty;
        /// <summary>
        /// Maps component name to text value from the combined-firmware block. The first entry for
        /// a name wins and later duplicates are dropped.
        /// </summary>
        private Dictionary<string, string> firmwareComponents = new Dictionary<string, string>();

        /// <summary>
        /// These text fields stay empty strings when their element is absent. A repeated element
        /// overwrites the field, so the last one read wins.
        /// </summary>
        private string rsmVersion = string.Empty;
        private string family = string.Empty;
        private string name = string.Empty;
        private string description = string.Empty;
        /// <summary>
        /// Model names in document order.
        /// </summary>
        private ArrayList models = new ArrayList();
        private string firmware = string.Empty;
        private string firmwareversion = string.Empty;
        private string revision = string.Empty;
        private string build = string.Empty;
        private string releaseType = string.Empty;
        private string releaseDate = string.Empty;
        private string pluginschemaversion = string.Empty;
        private string firmwarenamingstyle = string.Empty;

        /// <summary>
        /// Version naming style text; both ReadMetadata and ReadMetadataDatInfo write it.
        /// </summary>
        private string firmwareNameStyleVersion = string.Empty;
        private string fullName = string.Empty;
        /// <summary>
        /// File names and hashes come from the children of the files element. Each hash is the hash
        /// attribute on the same element, and it is null when that attribute is missing.
        /// </summary>
        private string firmwareFileName = string.Empty;
        private string pictureFileName = string.Empty;
        private string scannerDefFileName = string.Empty;
        private string releaseNotesFileName = string.Empty;
        private string firmwareFileHash = string.Empty;
        private string pictureFileHash = string.Empty;
        private string releaseNoteFileHash = string.Empty;
        /// <summary>
        /// Full path of the metadata file itself; only the path constructor sets it, and
        /// ReadMetadata opens it.
        /// </summary>
        private string pluginPath = string.Empty;
        /// <summary>
        /// Each flag is set when the matching child of files appears, whatever its text. Whether
        /// the named file exists is not checked here.
        /// </summary>
        private bool isFirmwareFile = false;
        private bool isPictureFile = false;
        private bool isScannerDefFile = false;
        private bool isReleaseNotesFile = false;

        #endregion

        #region Properties

        public string CombinedFirmware
        {
            get { return this.combinedFirmware; }
        }

        /// <summary>
        /// Returns the live dictionary, so a caller's changes show up in this object.
        /// </summary>
        public Dictionary<string, string> FirmwareComponents
        {
            get
            {
                return this.firmwareComponents;
            }
        }

        public string RsmVersion
        {
            get
            {
                return this.rsmVersion;
            }
        }

        public string Family
        {
            get { return this.family; }
        }

        /// <summary>
        /// The only settable property; a value assigned here replaces the parsed name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Description
        {
            get { return this.description; }
        }

        /// <summary>
        /// Live list of model names as strings, kept in document order with duplicates.
        /// </summary>
        public ArrayList Models
        {
            get { return this.models; }
        }

        public string Firmware
        {
            get { return this.firmware; }
        }

        public string FirmwareVersion
        {
            get { return this.firmwareversion; }
        }

        public string Revision
        {
            get { return this.revision; }
        }

        public string Build
        {
            get { return this.build; }
        }

        public string ReleaseDate
        {
            get { return this.releaseDate; }
        }

        public string ReleaseType
        {
            get { return this.releaseType; }
        }

        public string PluginSchemaVersion
        {
            get { return this.pluginschemaversion; }
        }

        public string FirmwareNamingStyle
        {
            get { return this.firmwarenamingstyle; }
        }

        public string FirmwareNameStyleVersion
        {
            get { return this.firmwareNameStyleVersion; }
        }

        public string FullName
        {
            get { return this.fullName; }
        }

        public string PluginPath
        {
            get
            {
                return this.pluginPath;
            }
        }

        public string FirmwareFileName
        {
            get
            {
                return this.firmwareFileName;
            }
        }

        public string PictureFileName
        {
            get
            {
                return this.pictureFileName;
            }
        }

        public string ScannerDefFileName
        {
            get
            {
                return this.scannerDefFileName;
            }
        }

        public string ReleaseNotesFileName
        {
            get
            {
                return this.releaseNotesFileName;
            }
        }

        /// <summary>
        /// Null when the firmware element had no hash attribute; empty when no firmware element was
        /// read at all.
        /// </summary>
        public string FirmwareFileHash
        {
            get
            {
                return this.firmwareFileHash;
            }
        }

        public string ReleaseNoteFileHash
        {
            get
            {
                return this.releaseNoteFileHash;
            }
        }

        public string PictureFileHash
        {
            get
            {
                return this.pictureFileHash;
            }
        }

        public bool IsFirmwareFile
        {
            get
            {
                return this.isFirmwareFile;
            }
        }

        public bool IsPictureFile
        {
            get
            {
                return this.isPictureFile;
            }
        }

        public bool IsScannerDefFile
        {
            get
            {
                return this.isScannerDefFile;
            }
        }

        public bool IsReleaseNotesFile
        {
            get
            {
                return this.isReleaseNotesFile;
            }
        }

        #endregion

        /// <summary>
        /// Parses at once, so a read failure surfaces from this constructor as a
        /// PluginManagerException.
        /// </summary>
        internal Metadata(string pluginmetadatapath)
        {
            this.pluginPath = pluginmetadatapath;
            ReadMetadata();
        }

        /// <summary>
        /// Leaves every field at its default and reads no file.
        /// </summary>
        internal Metadata()
        {
        }

        /// <summary>
        /// read metadata properties from metadata file and assign to variables accordingly
        /// </summary>
        private bool ReadMetadata()
        {
            // StartProcessingXMLFile must run before XMLReader is used. EndProcessingXMLFile is
            // called on both the success path and the failure path.
            PluginXMLReader xmlFileHandler = new PluginXMLReader(this.PluginPath);
            try
            {
                xmlFileHandler.StartProcessingXMLFile();

                bool read;
                // True when the reader already sits on a node that has not been examined, so the
                // next pass skips Read.
                bool consumed = false;
                // Read is called before the node check, so the last node seen is handled once more
                // after Read returns false. A node reached by reading a simple element is taken as it
                // stands.
                do
                {
                    read = consumed || xmlFileHandler.XMLReader.Read();
                    // Assumes a simple element that ReadElementString will move past. The subtree
                    // branches and unknown elements set it back to false.
                    consumed = xmlFileHandler.XMLReader.NodeType == XmlNodeType.Element;
                    if (xmlFileHandler.XMLReader.NodeType == XmlNodeType.Element)
                    {
                        // Names are compared with ==, so matching against the resource names is
                        // exact and case-sensitive.
                        if (PluginManagerResource.combinedfirmware == xmlFileHandler.XMLReader.Name)
                        {
                            consumed = false;
                            #region combinedfirmware
                            // The attribute is taken before ReadSubtree, while the reader is still
                            // on this element.
                            combinedFirmware =
                                xmlFileHandler.XMLReader.GetAttribute(PluginManagerResource.combinedfirmwarename);
                            //Read the component tags
                            bool readComponent;
                            bool componentRead = false;
                            // The subtree reader walks only this element and its descendants. Its
                            // first Read lands on the combined-firmware element itself, which the
                            // component test ignores.
                            XmlReader readSubTreeReader = xmlFileHandler.XMLReader.ReadSubtree();
                            string componentkey = string.Empty;
                            string componentVal = string.Empty;
                            do
                            {
                                readComponent = componentRead || readSubTreeReader.Read();
                                componentRead = false;
                                if (readSubTreeReader.NodeType == XmlNodeType.Element
                                   && PluginManagerResource.component == readSubTreeReader.Name)
                                {
                                    componentkey = readSubTreeReader.GetAttribute(PluginManagerResource.componentname);
                                    // ReadElementString moves past the element, so the node it
                                    // reaches is taken as it stands on the next pass.
                                    componentVal = readSubTreeReader.ReadElementString();
                                    componentRead = true;
                                    // Duplicate names keep their first value. For example,
                                    // components a=1 then a=2 leave a mapped to 1.
                                    if (!this.firmwareComponents.ContainsKey(componentkey))
                                    {
                                        this.firmwareComponents.Add(componentkey, componentVal);
                                    }
                                }
                            } while (readComponent);
                            #endregion
                        }
                        else if (PluginManagerResource.rsm_version == xmlFileHandler.XMLReader.Name)
                        {
                            // ReadElementString accepts text-only content. An element with child
                            // elements throws here, and the parse ends as METADATA_READ_ERROR.
                            this.rsmVersion = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.family == xmlFileHandler.XMLReader.Name)
                        {
                            this.family = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.name == xmlFileHandler.XMLReader.Name)
                        {
                            this.name = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.description == xmlFileHandler.XMLReader.Name)
                        {
                            this.description = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.firmware == xmlFileHandler.XMLReader.Name)
                        {
                            this.firmware = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.firmwareversion == xmlFileHandler.XMLReader.Name)
                        {
                            this.firmwareversion = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.revision == xmlFileHandler.XMLReader.Name)
                        {
                            this.revision = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.build == xmlFileHandler.XMLReader.Name)
                        {
                            this.build = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.releasetype == xmlFileHandler.XMLReader.Name)
                        {
                            this.releaseType = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.releasedate == xmlFileHandler.XMLReader.Name)
                        {
                            this.releaseDate = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.pluginschemaversion == xmlFileHandler.XMLReader.Name)
                        {
                            this.pluginschemaversion = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.firmwarenamingstyle == xmlFileHandler.XMLReader.Name)
                        {
                            this.firmwarenamingstyle = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        //Firmware naming style to version naming style
                        else if (PluginManagerResource.firmwarenamingstyleversion == xmlFileHandler.XMLReader.Name)
                        {
                            this.firmwareNameStyleVersion = xmlFileHandler.XMLReader.ReadElementString();
                        }
                        else if (PluginManagerResource.models == xmlFileHandler.XMLReader.Name)
                        {
                            #region models
                            // The whole models block is read through its subtree, and consumed is
                            // cleared so the outer loop calls Read after it.
                            consumed = false;
                            bool readfiles;
                            bool modelRead = false;
                            XmlReader readSubTreeReader = xmlFileHandler.XMLReader.ReadSubtree();
                            do
                            {
                                readfiles = modelRead || readSubTreeReader.Read();
                                modelRead = false;
                                if (readSubTreeReader.NodeType == XmlNodeType.Element
                                   && PluginManagerResource.model == readSubTreeReader.Name)
                                {
                                    // Each model's text is appended in document order. For
                                    // example, model elements A then B give Models [A, B].
                                    string modelname = readSubTreeReader.ReadElementString();
                                    modelRead = true;
                                    this.models.Add(modelname);
                                }
                            } while (readfiles);
                            #endregion
                        }
                        else if (PluginManagerResource.files == xmlFileHandler.XMLReader.Name)
                        {
                            #region files
                            // Reading the files block through a subtree keeps the search for its
                            // children from running past the block's end.
                            consumed = false;
                            XmlReader readfileSubTree = xmlFileHandler.XMLReader.ReadSubtree();
                            bool readList = false;
                            bool fileRead = false;
                            do
                            {
                                readList = fileRead || readfileSubTree.Read();
                                fileRead = false;
                                if (readfileSubTree.NodeType == XmlNodeType.Element && PluginManagerResource.files_firmware == readfileSubTree.Name)
                                {
                                    // The hash attribute must be read before ReadElementString,
                                    // which moves the reader off the element and its attributes.
                                    this.firmwareFileHash = readfileSubTree.GetAttribute(PluginManagerResource.hash);
                                    this.firmwareFileName = readfileSubTree.ReadElementString();
                                    fileRead = true;
                                    this.isFirmwareFile = true;
                                }
                                else if (readfileSubTree.NodeType == XmlNodeType.Element && PluginManagerResource.files_picture == readfileSubTree.Name)
                                {
                                    this.pictureFileHash = readfileSubTree.GetAttribute(PluginManagerResource.hash);
                                    this.pictureFileName = readfileSubTree.ReadElementString();
                                    fileRead = true;
                                    this.isPictureFile = true;
                                }
                                else if (readfileSubTree.NodeType == XmlNodeType.Element && PluginManagerResource.files_release_note == readfileSubTree.Name)
                                {
                                    this.releaseNoteFileHash = readfileSubTree.GetAttribute(PluginManagerResource.hash);
                                    this.releaseNotesFileName = readfileSubTree.ReadElementString();
                                    fileRead = true;
                                    this.isReleaseNotesFile = true;
                                }
                                else if (readfileSubTree.NodeType == XmlNodeType.Element && PluginManagerResource.files_scanner_def == readfileSubTree.Name)
                                {
                                    // No hash is read for the scanner definition file;
                                    // ScannerDefPluginFile checks that file without a metadata
                                    // hash.
                                    this.scannerDefFileName = readfileSubTree.ReadElementString();
                                    fileRead = true;
                                    this.isScannerDefFile = true;
                                }
                            } while (readList);
                            #endregion
                        }
                        else
                        {
                            // An unknown element is not skipped. The next Read steps into its
                            // children, so a wrapper such as the document root is walked through.
                            consumed = false;
                        }
                    }
                } while (read);
                // Reached after the outer loop ends; the reader is closed before returning.
                xmlFileHandler.EndProcessingXMLFile();
                return true;
            }
            catch (Exception e)
            {
                // The reader is closed first, and the original error is kept as the inner
                // exception of the wrapper.
                xmlFileHandler.EndProcessingXMLFile();
                throw new PluginManagerException(ExceptionType.METADATA_READ_ERROR, PluginManagerResource.METADATA_READ_ERROR, e);
            }
        }

        /// <summary>
        /// Reads the file at the given path, not PluginPath. It writes the firmware and
        /// naming-style fields of this instance and returns only the firmware file data.
        /// </summary>
        public MetadataInformation ReadMetadataDatInfo(string PluginPath)
        {
            MetadataInformation mStructure = new MetadataInformation();
            PluginXMLReader xmlFileHandler = new PluginXMLReader(PluginPath);
            try
            {
                xmlFileHandler.StartProcessingXMLFile();
                bool read;
                bool consumed = false;
                do
                {
                    read = consumed || xmlFileHandler.XMLReader.Read();
                    // Unlike ReadMetadata's loop, consumed becomes true only after a simple
                    // element has been read.
                    consumed = false;
                    if (xmlFileHandler.XMLReader.NodeType == XmlNodeType.Element)
                    {
                        // These three elements overwrite this instance's fields, so calling this
                        // on a parsed object replaces those values.
                        if (PluginManagerResource.firmware == xmlFileHandler.XMLReader.Name)
                        {
                            this.firmware = xmlFileHandler.XMLReader.ReadElementString();                            
                            consumed = true;
                        }
                        else if (PluginManagerResource.firmwarenamingstyle == xmlFileHandler.XMLReader.Name)
                        {
                            this.firmwarenamingstyle = xmlFileHandler.XMLReader.ReadElementString();
                            consumed = true;
                        }
                        //Firmware naming style to version naming style
                        else if (PluginManagerResource.firmwarenamingstyleversion == xmlFileHandler.XMLReader.Name)
                        {
                            this.firmwareNameStyleVersion = xmlFileHandler.XMLReader.ReadElementString();
                            consumed = true;
                        }
                        else if (PluginManagerResource.files == xmlFileHandler.XMLReader.Name)
                        {
                            #region files
                            XmlReader readfileSubTree = xmlFileHandler.XMLReader.ReadSubtree();
                            bool readList = false;
                            do
                            {
                                readList = readfileSubTree.Read();
                                // Only the firmware child is taken; the picture, release-note and
                                // scanner-definition entries are passed over.
                                if (readfileSubTree.NodeType == XmlNodeType.Element && PluginManagerResource.files_firmware == readfileSubTree.Name)
                                {
                                    // The hash is read before ReadElementString moves past the
                                    // element.
                                    mStructure.FirmwareFileHash = readfileSubTree.GetAttribute(PluginManagerResource.hash);
                                    mStructure.FirmwareFileName = readfileSubTree.ReadElementString();
                                    mStructure.IsFirmwareFile = true;                                    
                                }
                            } while (readList);
                            #endregion
                        }
                    }
                } while (read);
                xmlFileHandler.EndProcessingXMLFile();                
            }
            catch (Exception e)
            {
                xmlFileHandler.EndProcessingXMLFile();
                throw new PluginManagerException(ExceptionType.METADATA_READ_ERROR, PluginManagerResource.METADATA_READ_ERROR, e);
            }
            // Returned only on success. Its firmware fields keep their defaults when the file
            // lists no firmware entry.
            return mStructure;
        }
    }
}
