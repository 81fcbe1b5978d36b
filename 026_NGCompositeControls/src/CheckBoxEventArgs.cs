/*
 * Event data that pairs a checkbox's checked state with an item ID string, carried by
 * UIElementEventManager's CheckBoxEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MeltaLor;
using System.Windows.Media.Effects;

namespace NGCompositeControls
{
    class CheckBoxEventArgs : EventArgs
    {
        public CheckBoxEventArgs(bool isChecked, string itemID)
        {
            this.isChecked = isChecked;
            this.itemID = itemID;
        }
        public bool isChecked { get; set; }
        public string itemID { get; set; }
    } 
}
