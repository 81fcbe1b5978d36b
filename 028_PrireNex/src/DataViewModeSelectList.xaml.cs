/*
 * Turns the mode entries' click events into one OnItemClick event carrying a
 * ScannerCommunicationMode, which the containing DataViewMode handles. It can also collapse or
 * expand a text-mode panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace PrireNex
{
    public partial class DataViewModeSelectList : UserControl
    {
        public delegate void OnItemClickDelegate(object sender, ListEventArgs e);

        public event OnItemClickDelegate OnItemClick;

        public DataViewModeSelectList()
        {
            InitializeComponent();


            // A single args object is reused for every click; each handler overwrites
            // CommunicationMode before raising, so a listener that keeps the object sees later
            // picks.
            EventParams = new ListEventArgs();
        }

        private ListEventArgs EventParams;

        private void modUSBHID_OnListItemClick(object sender, EventArgs e)
        {
            EventParams.CommunicationMode = GlobalEnumerations.ScannerCommunicationMode.USBHID;
            OnItemClick(this, EventParams);
        }

        private void modUSBOPOS_OnListItemClick(object sender, EventArgs e)
        {
            EventParams.CommunicationMode = GlobalEnumerations.ScannerCommunicationMode.USBOPOS;
            OnItemClick(this, EventParams);
        }

        private void modUSBSNAPI_OnListItemClick(object sender, EventArgs e)
        {
            EventParams.CommunicationMode = GlobalEnumerations.ScannerCommunicationMode.USBSNAPI;
            OnItemClick(this, EventParams);
        }

        private void smodSNAPIImage_OnListItemClick(object sender, EventArgs e)
        {
            EventParams.CommunicationMode = GlobalEnumerations.ScannerCommunicationMode.USBSNAPIImage;
            OnItemClick(this, EventParams);
        }

        /// <summary>
        /// Clicks on this entry raise nothing.
        /// </summary>
        private void smodText_OnListItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>Updates container according to passed value
        /// 
        /// </summary>
        public void SetTextModePanelBehavior(bool isexpanded)
        {
            if (isexpanded == true)
            {
                // In WPF a NaN height means auto-size, so the panel grows to fit its content;
                // collapsed, it is fixed at 72 units.
                grdTextModeList.Height = Double.NaN; 
            }
            else
            {
                grdTextModeList.Height = 72; 
            }
        }

    }

    public class ListEventArgs : EventArgs
    {
        /// <summary>
        /// Set by the list's click handlers just before OnItemClick is raised.
        /// </summary>
        public GlobalEnumerations.ScannerCommunicationMode CommunicationMode;
    }
}
