/*
 * Groups capabilities from a scanner definition under a category name, keeping protocols and
 * capabilities in two separate lists. The name is fixed by the internal constructor. AddProtocol
 * and AddCapability append in call order, with no check for duplicates.
 */
using System.Collections;

namespace MeltaLor
{
    public class CapabilityCategory
    {
        public ArrayList Protocols
        {
            get { return protocollist; }
        }

        public ArrayList Capabilities
        {
            get { return capabilitylist; }
        }

        private ArrayList protocollist = new ArrayList();
        private ArrayList capabilitylist = new ArrayList();

        private string name;
        public string Name
        {
            get { return name; }
        }

        public void AddProtocol(Protocol protocol)
        {
            protocollist.Add(protocol);
        }

        public void AddCapability(Capability capability)
        {
            capabilitylist.Add(capability);
        }

        internal CapabilityCategory(string categoryname)
        {
            name = categoryname;
        }


    }
}
