/*
 * Reads a Synapse buffer metadata XML file into a SynapseBufferMetaData object made of versions,
 * each holding cables, each holding bit-level parameter definitions. The method walks the document
 * top-down with nested loops and switches on element names, ignoring any child it does not
 * recognise. The working variables are declared once, before the loops, so a value read for one
 * version, cable or parameter stays in place for the next one unless that one supplies its own. A
 * missing file yields null, and a wrong root or an absence of versions is reported through
 * SynapseBufferMetaDataLoadingFailedException.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;

namespace NGSynapseCodec
{
    /// <summary>
    /// Class to Deserialize Xml File to create Object Of Type[<see cref="SynapseBufferMetaData"/>]
    /// </summary>
    internal static class XMlDeserializer
    {
        /// <summary>
        /// Method responsible for Deserializing The Meta Data File which is a xml object.
        /// </summary>
        /// <param name="SynapseBufferMetaFile">Path of the meta data xml file.</param>
        /// <returns>The meta data object, or null when the file does not exist.</returns>
        internal static SynapseBufferMetaData Deserializer(string SynapseBufferMetaFile)
        {
            // Stays null unless the file exists and parsing completes, which gives the null result
            // for a missing file.
            SynapseBufferMetaData _synapseMetaData = null;
            try
            {
                string _metaFile = SynapseBufferMetaFile;


                string CableVersion = string.Empty;


                SynapseParameter _parameter;
                SynapseCable _cable;
                SynapseVersion _synVersion;

                // These fields are not reset per parameter or cable, so an omitted element
                // inherits the previous item's value; for example, if one parameter has
                // StartBitOffset 5 and the next has none, the next is also built with offset 5.
                int _parameterID = 0;
                string _parameterName = string.Empty;




                string _cableID = string.Empty;
                string _cableName = string.Empty;
                int _cableBufferSize = 0;


                int _parameterByteIndex = 0;
                int _parameterBitOffset = 0;
                int _lengthinBits = 0;

                // Like the cable and parameter fields, this keeps its last value across versions
                // when a later version has no MaxBufferSize element.
                int _maxBufferSize = 0;


                int _parsedParameterID;

                Collection<SynapseVersion> _versionCollection;
                // These instances are replaced only when a SynapseCables or SynapseParameters
                // element is met, so a version or cable lacking that element receives the same
                // collection object as the one before it.
                Collection<SynapseParameter> _parameterCollection = new Collection<SynapseParameter>();
                Collection<SynapseCable> _cablecollection = new Collection<SynapseCable>();


                XmlDocument doc = new XmlDocument();
                // With no resolver, the loader does not fetch external DTDs or entities referenced
                // by the document.
                doc.XmlResolver = null;
                // A missing file is not treated as an error; the method skips all parsing and
                // returns null.
                if (File.Exists(_metaFile))
                {
                    doc.Load(_metaFile);
                    XmlElement root = doc.DocumentElement;
                    // Only the root's local name is checked, so any namespace prefix on the root
                    // is accepted.
                    if (root.LocalName != "SynapseBufferMetaData")
                    {
                        throw new SynapseBufferMetaDataLoadingFailedException("Invalid Meta File!,Exception Ocurred Because The Xml File Cannot Be Read,Meta File Deserialization Failed,please contact the help desk.");
                    }

                    // GetElementsByTagName searches all descendants, so SynapseVersion elements
                    // nested at any depth are collected, not only direct children of the root.
                    XmlNodeList _synapseVersions = root.GetElementsByTagName("SynapseVersion");

                    if (_synapseVersions.Count < 1)
                    {
                        throw new SynapseBufferMetaDataLoadingFailedException("No Synapse version definitions available!,Exception Ocurred Because The Xml File Cannot Be Read,Meta File Deserialization Failed,please contact the help desk.");
                    }

                    _versionCollection = new Collection<SynapseVersion>();

                    foreach (XmlNode version in _synapseVersions)
                    {
                        // The version text becomes the identifier of the SynapseVersion built
                        // after this node's children are read.
                        CableVersion = string.IsNullOrEmpty(version.Attributes["version"].InnerText) ? string.Empty : version.Attributes["version"].InnerText;
                        foreach (XmlNode settingNode in version.ChildNodes)
                        {
                            switch (settingNode.LocalName)
                            {
                                case "MaxBufferSize":
                                    // A value that is not a valid integer falls back to 80,
                                    // whereas an absent element leaves the earlier value in place.
                                    if (!int.TryParse(settingNode.InnerText, out _maxBufferSize))
                                    {
                                        _maxBufferSize = 80;
                                    }

                                    break;
                                case "SynapseCables":
                                    XmlNodeList _synapseCables = settingNode.ChildNodes;
                                    // Each SynapseCables element starts a fresh list, so if a
                                    // version held two such elements only the cables of the last
                                    // one would be kept.
                                    _cablecollection = new Collection<SynapseCable>();
                                    foreach (XmlNode _synapseCable in _synapseCables)
                                    {
                                        // Comments, text and other elements among the children are
                                        // skipped and create no cable.
                                        if (_synapseCable.LocalName.Equals("SynapseCable"))
                                        {
                                            // The cable ID is kept as a string, unlike the integer
                                            // parameter ID.
                                            _cableID = string.IsNullOrEmpty(_synapseCable.Attributes["ID"].InnerText) ? string.Empty : _synapseCable.Attributes["ID"].InnerText;

                                            foreach (XmlNode cable in _synapseCable.ChildNodes)
                                            {
                                                switch (cable.LocalName)
                                                {
                                                    case "Name":
                                                        _cableName = cable.InnerText;
                                                        break;
                                                    case "BufferSize":
                                                        // An unparsable cable buffer size falls back to 8
                                                        // bytes.
                                                        if (!int.TryParse(cable.InnerText, out _cableBufferSize))
                                                        {
                                                            _cableBufferSize = 8;
                                                        }
                                                        break;
                                                    case "SynapseParameters":


                                                        // Starting a new list here keeps one cable's
                                                        // parameters from being appended to another cable's
                                                        // list.
                                                        _parameterCollection = new Collection<SynapseParameter>();

                                                        foreach (XmlNode _Parameter in cable.ChildNodes)
                                                        {
                                                            if (_Parameter.LocalName.Equals("SynapseParameter"))
                                                            {

                                                                // A non-numeric ID becomes 0, so several parameters
                                                                // can end up sharing ID 0.
                                                                _parameterID = int.TryParse(_Parameter.Attributes["ID"].InnerText, out _parsedParameterID) ? _parsedParameterID : 0;

                                                                foreach (XmlNode parameter in _Parameter.ChildNodes)
                                                                {
                                                                    switch (parameter.LocalName)
                                                                    {
                                                                        case "Name":
                                                                            _parameterName = parameter.InnerText;
                                                                            break;
                                                                        case "StartByteIndex":
                                                                            // Each unparsable position or length value falls
                                                                            // back to 0; for example, StartByteIndex "3",
                                                                            // StartBitOffset "x" and LengthInBits "12" give byte
                                                                            // 3, offset 0, length 12.
                                                                            if (!int.TryParse(parameter.InnerText, out _parameterByteIndex))
                                                                            {
                                                                                _parameterByteIndex = 0;
                                                                            }
                                                                            break;
                                                                        case "StartBitOffset":
                                                                            if (!int.TryParse(parameter.InnerText, out _parameterBitOffset))
                                                                            {
                                                                                _parameterBitOffset = 0;
                                                                            }
                                                                            break;
                                                                        case "LengthInBits":
                                                                            if (!int.TryParse(parameter.InnerText, out _lengthinBits))
                                                                            {
                                                                                _lengthinBits = 0;
                                                                            }
                                                                            break;
                                                                        default:
                                                                            break;
                                                                    }
                                                                }

                                                                // The parameter is built only after all its children
                                                                // are read, from whatever the shared fields hold at
                                                                // that moment.
                                                                _parameter = new SynapseParameter(_parameterName, _parameterByteIndex, _parameterBitOffset, _lengthinBits, _parameterID);

                                                                _parameterCollection.Add(_parameter);

                                                            }
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }



                                            // The cable receives the current parameter list, which
                                            // is the previous cable's list if this cable had no
                                            // SynapseParameters element.
                                            _cable = new SynapseCable(_cableName, _cableID, _cableBufferSize, _parameterCollection);

                                            _cablecollection.Add(_cable);
                                        }
                                    }

                                    break;
                                default:
                                    break;
                            }
                        }

                        // Each version is built from the current cable list and buffer size, so
                        // these may carry over from an earlier version in the same way.
                        _synVersion = new SynapseVersion(CableVersion, _cablecollection, _maxBufferSize);

                        _versionCollection.Add(_synVersion);
                    }

                    //Construct Meta Data Object
                    _synapseMetaData = new SynapseBufferMetaData(_versionCollection);
                }
            }
            catch (SynapseBufferMetaDataLoadingFailedException)
            {
                _synapseMetaData = null;
                // Only this exception type is caught, and it is replaced by a general message; XML
                // parse errors, I/O errors and others pass to the caller unchanged.
                throw new SynapseBufferMetaDataLoadingFailedException("Exception Ocurred Because The Xml File Cannot Be Read,Meta File Deserialization Failed,please contact the help desk.");
            }
            
            // Reached with a built object after a full parse, or with null when the file was not
            // found.
            return _synapseMetaData;
        }//end SynapseBufferMetaData deserializer
    }
}
