/*
 * Holds a network address range as four start octets and four end octets, plus a category label
 * and a selection flag. The class only stores values: it has no validation, so nothing checks that
 * the start is at or below the end.
 */
namespace MeltaLor
{
    public class NGNetworkIP
    {
        #region private

        private string _Category = null;
        private bool _IsSelected = false;
        private byte _StartOctet1 = 0;
        private byte _StartOctet2 = 0;
        private byte _StartOctet3 = 0;
        private byte _StartOctet4 = 0;

        /// <summary>
        /// End octets are stored separately from the start ones and are never compared with them
        /// here.
        /// </summary>
        private byte _EndOctet1 = 0;
        private byte _EndOctet2 = 0;
        private byte _EndOctet3 = 0;
        private byte _EndOctet4 = 0;


        #endregion

        public NGNetworkIP()
        {
            
        }
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        /// <summary>
        /// A plain flag with no change notification, so a bound view will not see updates made from
        /// code.
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; }
        }
        public byte StartOctet1
        {
            get { return _StartOctet1; }
            set { _StartOctet1 = value; }
        }
        public byte StartOctet2
        {
            get { return _StartOctet2; }
            set { _StartOctet2 = value; }
        }
        public byte StartOctet3
        {
            get { return _StartOctet3; }
            set { _StartOctet3 = value; }
        }
        public byte StartOctet4
        {
            get { return _StartOctet4; }
            set { _StartOctet4 = value; }
        }

        public byte EndOctet1
        {
            get { return _EndOctet1; }
            set { _EndOctet1 = value; }
        }
        public byte EndOctet2
        {
            get { return _EndOctet2; }
            set { _EndOctet2 = value; }
        }
        public byte EndOctet3
        {
            get { return _EndOctet3; }
            set { _EndOctet3 = value; }
        }
        public byte EndOctet4
        {
            get { return _EndOctet4; }
            set { _EndOctet4 = value; }
        }

    }
}
