/*
 * Holds a protocol's ID and title, fixed at construction, plus a list of capabilities that callers
 * append to through Add.
 */
using System.Collections.Generic; // for the List<> class

namespace MeltaLor
{

    public class Protocol
    {
        #region PUBLIC Properties

        /// <summary>
        /// Returns the live list, so callers can also add or remove capabilities directly without
        /// going through Add.
        /// </summary>
        public List<Capability> CapabilityList
        {
            get { return capabilitylist; }
        }

        #endregion

        #region PUBLIC Methods

        /// <summary>
        /// Adds a new capability
        /// </summary>
        /// <param name="capability">the new capability</param>
        public void Add(Capability capability)
        {
            capabilitylist.Add(capability);
        }

        #endregion

        private string _Title = "";
        private string _ID = "";
        private List<Capability> capabilitylist = new List<Capability>();

        public Protocol(string ID, string Title)
        {
            _ID = ID;
            _Title = Title;
        }

        public string Title
        {
            get { return _Title; }
        }

        public string ID
        {
            get { return _ID; }
        }

    }
}
