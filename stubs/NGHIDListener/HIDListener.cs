// Stand-in for NGHIDListener's HIDListener (not in the repository): the listener of the keystrokes a scanner in
// keyboard-wedge mode types, which hands on each barcode read as HidData. The keyboard hook it needs is a Windows host
// service that doesn't exist here, so a started listener receives no keystrokes and raises no HidData.
using System;

namespace NGHIDListener
{
    public class HIDEventArgs : EventArgs
    {
        public HIDEventArgs(string barcodeData)
        {
            BarcodeData = barcodeData;
        }

        /// <summary>The characters typed for one barcode, without the closing Enter.</summary>
        public string BarcodeData { get; }
    }

    public class HIDListener
    {
        private static readonly object syncObject = new object();
        private static HIDListener instance;

        private HIDListener()
        {
        }

        public static HIDListener Instance()
        {
            lock (syncObject)
            {
                if (instance == null)
                {
                    instance = new HIDListener();
                }
            }
            return instance;
        }

        public event EventHandler<HIDEventArgs> HidData;

        public bool IsStartListener { get; private set; }

        public void StartListener()
        {
            IsStartListener = true;
        }

        public void StopListener()
        {
            IsStartListener = false;
        }
    }
}
