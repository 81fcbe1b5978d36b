/*
 * Reads a scanner definition XML file into capability categories keyed by scanner capability.
 * ReadScandef streams the file with DTD processing off, finds the capabilities element and builds
 * a CapabilityCategory for each known category element beneath it. Programming is read through
 * ReadProtocol into protocols; the other categories go through ReadCapability into capabilities.
 * ReadCapability builds one Capability per cap element, and ReadAttribute adds one Attribute per
 * attribute element. Each helper reads a subtree of its caller's reader, so it stops at the end of
 * its own element and hands control back to the caller's loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Attribute = MeltaLor.Attribute;

namespace MeltaLor
{
    public class CapabilityList
    {
        /// <summary>
        /// Holds the categories passed to Add. ReadScandef neither reads nor fills this list.
        /// </summary>
        private ArrayList capabilitylist = new ArrayList();

        public ArrayList Capabilitylist
        {
           get
           { return capabilitylist; }
        }

        public void Add(CapabilityCategory capabilitycategory)
        {
            capabilitylist.Add(capabilitycategory);
        }

        /// <summary>
        /// Parse scannerdef file and populate classes
        /// </summary>
        /// <param name="scannerdefpath"></param>
        /// <returns></returns>
        public Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> ReadScandef(string scannerdefpath)
        {
            // The file is opened by path, so a missing file makes StreamReader throw before any
            // parsing starts.
            using (StreamReader capabilityreader = new StreamReader(scannerdefpath))
            {
                using (XmlTextReader scandefreader = new XmlTextReader(capabilityreader))
                {
                    // Prohibit DTD processing
                    scandefreader.DtdProcessing = DtdProcessing.Prohibit;

                    bool readable;
                    string checknodetype;
                    CapabilityCategory capoptionList;
                    XmlReader readThisElement;
                    // Maps each recognized category element to its parsed category. Dictionary.Add
                    // throws ArgumentException if the same category element appears twice.
                    Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> retVal = new Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory>();

                    // The loop tests readable only after handling the node, so the state after the
                    // last Read is checked once more. At that point NodeType is None, which
                    // matches no case.
                    do
                    {
                        readable = scandefreader.Read();

                        switch (scandefreader.NodeType)
                        {
                            case XmlNodeType.Element:
                                checknodetype = scandefreader.Name;

                                switch (checknodetype)
                                {
                                    // Only the first capabilities element is handled. The method
                                    // returns from inside its subtree, so anything after it in the
                                    // file is never read.
                                    case "capabilities":
                                        // ReadSubtree limits this reader to the capabilities
                                        // element and its descendants.
                                        using (var capabilitiesreader = scandefreader.ReadSubtree())
                                        {
                                            do
                                            {
                                                // The first Read on a new subtree reader lands on
                                                // the capabilities element itself. Its name matches
                                                // no category, so it is skipped.
                                                readable = capabilitiesreader.Read();
                                                switch (capabilitiesreader.NodeType)
                                                {
                                                    case XmlNodeType.Element:
                                                        checknodetype = capabilitiesreader.Name;
                                                        // An element whose name matches no category is not
                                                        // skipped as a whole. Its children are still read
                                                        // and checked here, so a category element nested
                                                        // under an unknown element is still found.
                                                        switch (checknodetype)
                                                        {
                                                            // Programming is the only category read through
                                                            // ReadProtocol, because its caps sit inside protocol
                                                            // elements. The five other categories pass their
                                                            // subtree straight to ReadCapability.
                                                            case "cap-programming":
                                                                // The helper reads this subtree to its end. The
                                                                // outer reader therefore continues after the
                                                                // category element on its next Read instead of
                                                                // revisiting its children.
                                                                readThisElement = capabilitiesreader.ReadSubtree();
                                                                capoptionList = new CapabilityCategory("cap-programming");
                                                                ReadProtocol(readThisElement, capoptionList);
                                                                retVal.Add(GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING, capoptionList);
                                                                break;

                                                            case "cap-barcode-decoding":
                                                                readThisElement = capabilitiesreader.ReadSubtree();
                                                                capoptionList = new CapabilityCategory("cap-barcode-decoding");
                                                                ReadCapability(readThisElement, capoptionList);
                                                                retVal.Add(GlobalEnumerations.NGScannerCapabilities.CAP_BARCODE_DECODING, capoptionList);
                                                                break;

                                                            case "cap-formatting":
                                                                readThisElement = capabilitiesreader.ReadSubtree();
                                                                capoptionList = new CapabilityCategory("cap-formatting");
                                                                ReadCapability(readThisElement, capoptionList);
                                                                retVal.Add(GlobalEnumerations.NGScannerCapabilities.CAP_FORMATING, capoptionList);
                                                                break;

                                                            case "cap-imaging":
                                                                readThisElement = capabilitiesreader.ReadSubtree();
                                                                capoptionList = new CapabilityCategory("cap-imaging");
                                                                ReadCapability(readThisElement, capoptionList);
                                                                retVal.Add(GlobalEnumerations.NGScannerCapabilities.CAP_IMAGERING, capoptionList);
                                                                break;

                                                            case "cap-statistics":
                                                                readThisElement = capabilitiesreader.ReadSubtree();
                                                                capoptionList = new CapabilityCategory("cap-statistics");
                                                                ReadCapability(readThisElement, capoptionList);
                                                                retVal.Add(GlobalEnumerations.NGScannerCapabilities.CAP_STATISTICS, capoptionList);
                                                                break;

                                                            case "cap-triggers":
                                                                readThisElement = capabilitiesreader.ReadSubtree();
                                                                capoptionList = new CapabilityCategory("cap-triggers");
                                                                ReadCapability(readThisElement, capoptionList);
                                                                retVal.Add(GlobalEnumerations.NGScannerCapabilities.CAP_TRIGGERS, capoptionList);
                                                                break;
                                                        }
                                                        break;
                                                }
                                            } while (readable);
                                            return retVal;
                                        }

                                }
                                break;
                        }
                    } while (readable);
                    // Reached only when the document ends without a capabilities element, so the
                    // dictionary returned is empty.
                    return retVal;
                }
            }
        }

        /// <summary>
        /// Parse scannerdef file get protocol id and title and pass on to capability
        /// </summary>
        /// <param name="protocolreader"></param>
        /// <param name="capabilitycategory"></param>
        private void ReadProtocol(XmlReader protocolreader, CapabilityCategory capabilitycategory)
        {
            // Walks the programming category's subtree and turns each protocol element into a
            // Protocol carrying its id and title. The Protocol overload of ReadCapability fills in
            // the caps, and then the protocol is added to the category.
            bool readable;
            string checknodetype;
            string id = "";
            string title = "";

            do
            {
                readable = protocolreader.Read();

                switch (protocolreader.NodeType)
                {
                    case XmlNodeType.Element:
                        checknodetype = protocolreader.Name;

                        // Attributes are read for every element before its name is checked.
                        // GetAttribute returns null for a missing id or title, and that null
                        // reaches the Protocol constructor.
                        id = protocolreader.GetAttribute("id");
                        title = protocolreader.GetAttribute("title");

                        switch (checknodetype)
                        {
                            case "protocol":
                                // The protocol's subtree is handed on and read to its end. This
                                // moves the reader past the protocol, so its caps are not visited
                                // again in this loop.
                                var Capabilitiesreader = protocolreader.ReadSubtree();
                                var protocol = new Protocol(id, title);
                                ReadCapability(Capabilitiesreader, protocol);
                                capabilitycategory.AddProtocol(protocol);
                                break;
                        }
                        break;
                }
            } while (readable);
        }

        /// <summary>
        /// Parse scannerdef file for cap in parent protocol nodes
        /// </summary>
        /// <param name="Capabilitiesreader"></param>
        /// <param name="protocol"></param>
        private void ReadCapability(XmlReader Capabilitiesreader, Protocol protocol)
        {
            // Finds each cap element among the protocol's descendants and adds one Capability per
            // cap to the protocol. The first Read of the cap's subtree lands on the cap itself,
            // and its id and title attributes are copied. Later element nodes named attribute are
            // each handed to ReadAttribute.
            bool readable;
            do
            {
                readable = Capabilitiesreader.Read();
                switch (Capabilitiesreader.NodeType)
                {
                    case XmlNodeType.Element:
                        string checknodetype = Capabilitiesreader.Name;

                        switch (checknodetype)
                        {
                            case "cap":

                                // Disposing the cap reader when the block ends leaves the outer
                                // reader on the cap's end, ready to move to the next sibling.
                                using (var capreader = Capabilitiesreader.ReadSubtree())
                                {
                                    bool canCheckMoreCaps = true;
                                    var cap = new Capability();
                                    do
                                    {
                                        canCheckMoreCaps = capreader.Read();
                                        // This name test also matches the cap's end tag, but an
                                        // end tag has no attributes, so only the start tag's
                                        // attributes are copied. Attributes other than id and
                                        // title are ignored, and a missing one leaves its property
                                        // null.
                                        if ((capreader.Name == "cap") && capreader.HasAttributes)
                                        {
                                            capreader.MoveToFirstAttribute();
                                            do
                                            {
                                                switch (capreader.Name)
                                                {
                                                    case "id":
                                                        cap.ID = capreader.Value;
                                                        break;

                                                    case "title":
                                                        cap.Title = capreader.Value;
                                                        break;
                                                }
                                            }
                                            while (capreader.MoveToNextAttribute());
                                        }
                                        else
                                        {
                                            switch (capreader.NodeType)
                                            {
                                                case XmlNodeType.Element:
                                                    checknodetype = capreader.Name;
                                                    switch (checknodetype)
                                                    {
                                                        case "attribute":
                                                            var attributereader = capreader.ReadSubtree();
                                                            ReadAttribute(attributereader, cap);
                                                            break;
                                                    }
                                                    break;
                                            }
                                        }
                                    } while (canCheckMoreCaps);
                                    // One Capability is added per cap element, even a cap with no
                                    // id, title or attributes.
                                    protocol.Add(cap);
                                }

                                break;

                        }
                        break;
                }
            } while (readable);
        }

        /// <summary>
        /// Parse scannerdef file for cap in non protocol nodes
        /// </summary>
        /// <param name="Capabilitiesreader"></param>
        /// <param name="capabilitycategory"></param>
        private void ReadCapability(XmlReader Capabilitiesreader, CapabilityCategory capabilitycategory)
        {
            // Does the same walk as the Protocol overload, but adds each Capability straight to
            // the category. Used for every category except programming.
            bool readable;
            do
            {
                readable = Capabilitiesreader.Read();
                switch (Capabilitiesreader.NodeType)
                {
                    case XmlNodeType.Element:
                        string checknodetype = Capabilitiesreader.Name;

                        switch (checknodetype)
                        {
                            case "cap":
                                var capreader = Capabilitiesreader.ReadSubtree();
                                bool canCheckMoreCaps = false;
                                var cap = new Capability();
                                do
                                {
                                    canCheckMoreCaps = capreader.Read();
                                    if ((capreader.Name == "cap") && capreader.HasAttributes)
                                    {
                                        capreader.MoveToFirstAttribute();
                                        do
                                        {
                                            switch (capreader.Name)
                                            {
                                                case "id":
                                                    cap.ID = capreader.Value;
                                                    break;

                                                case "title":
                                                    cap.Title = capreader.Value;
                                                    break;
                                            }
                                        }
                                        while (capreader.MoveToNextAttribute());
                                    }
                                    else
                                    {
                                        switch (capreader.NodeType)
                                        {
                                            case XmlNodeType.Element:
                                                checknodetype = capreader.Name;
                                                switch (checknodetype)
                                                {
                                                    case "attribute":
                                                        var attributereader = capreader.ReadSubtree();
                                                        ReadAttribute(attributereader, cap);
                                                        break;
                                                }
                                                break;
                                        }
                                    }
                                } while (canCheckMoreCaps);
                                capabilitycategory.AddCapability(cap);
                                break;
                        }
                        break;
                }
            } while (readable);
        }

        /// <summary>
        /// Parse scannerdef file for attribute data
        /// </summary>
        /// <param name="attributeReader"></param>
        /// <param name="cap"></param>
        private void ReadAttribute(XmlReader attributeReader, Capability cap)
        {
            // Builds a single Attribute from one attribute element's subtree, copying its id,
            // value and data-type attributes, and adds it to the cap. Attribute names other than
            // these three are ignored, and a missing one leaves its property null.
            bool readable;
            var attribute = new Attribute();
            do
            {
                readable = attributeReader.Read();
                if ((attributeReader.Name == "attribute") && attributeReader.HasAttributes)
                {
                    // After moving onto the attribute nodes, the next Read moves on to the node
                    // after the element, so the outer loop carries on normally.
                    attributeReader.MoveToFirstAttribute();
                    do
                    {
                        switch (attributeReader.Name)
                        {
                            case "id":
                                attribute.ID = attributeReader.Value;
                                break;

                            case "value":
                                attribute.Value = attributeReader.Value;
                                break;

                            case "data-type":
                                attribute.DataType = attributeReader.Value;
                                break;
                        }
                    }
                    while (attributeReader.MoveToNextAttribute());
                }
            } while (readable);
            // The Attribute is added even when the element had none of the three attributes.
            cap.Add(attribute);
        }
    }
}
