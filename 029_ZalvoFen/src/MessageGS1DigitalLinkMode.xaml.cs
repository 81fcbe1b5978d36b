/*
 * Shows help text on three GS1 Digital Link modes and offers two actions, closing and copying.
 * Closing raises the shared NGMessageRoutedEvent with DEFAULT_ACTION_2, so an ancestor element
 * that handles that routed event decides how to dismiss the dialog. Copying builds the full help
 * text from resource strings and places it on the clipboard. The control keeps no state of its own
 * between clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    ///<summary>
    ///A dialog message that displays GS1 DigitalLink mode information.
    ///</summary>
    public partial class MessageGS1DigitalLinkMode : UserControl
    {
        #region Constructor

        ///<summary>
        ///A dialog message that displays GS1 DigitalLink mode information.
        ///</summary>
        public MessageGS1DigitalLinkMode()
        {
            // Loads the XAML markup; the button handlers below depend on the elements it creates.
            this.InitializeComponent();
        }

        #endregion

        #region Control Events

        ///<summary>
        ///Close current dialog.
        ///</summary>
        ///<param name="sender">The object that invoke this event.</param>
        ///<param name="e">Event arguments.</param>
        private void ClearOkButton_Click(object sender, RoutedEventArgs e)
        {
            // This close button reports DEFAULT_ACTION_2 rather than NONE, so the listener can
            // tell this dialog's close apart from the plain cancel used by other message dialogs.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.DEFAULT_ACTION_2);
        }

        #endregion


        #region Methods

        ///<summary>
        ///Method to raise an event from current dialog.
        ///</summary>
        ///<param name="action">Action performed on dialog (i.e. what the button on current dialog represent).</param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // A new args object is built for each raise, and the action chosen by the button
            // travels in it to the listener.
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            // The routed event must be assigned before raising, because WPF's RaiseEvent rejects
            // args whose RoutedEvent is unset.
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            // The event starts at this control and travels through the element tree to whichever
            // ancestor handles NGMessageRoutedEvent.
            this.RaiseEvent(args);
        }

        #endregion

        /// <summary>
        /// The copied text is built only from resource strings, not read from the on-screen
        /// controls, so any edit to the dialog's layout must be repeated here.
        /// </summary>
        private void CopyToClipboardButton_Click(object sender, RoutedEventArgs e)
        {
            // Starts empty and is filled by one long concatenation.
            string outputText = string.Empty;

            // Sections run Mode 1 with two examples and a note, then Mode 2 with one example, then
            // Mode 3 with "together" and "separately" outputs and the same note. Each example
            // repeats the same sample link literal, so changing it means editing all four copies.
            // Paired NewLine calls leave blank lines between blocks.
            outputText += ZalvoFenRes.Mode1Heading + Environment.NewLine + Environment.NewLine +
                           ZalvoFenRes.Mode1MainDescription + Environment.NewLine + Environment.NewLine +

                           ZalvoFenRes.ExampleLabelHeading1 + Environment.NewLine +      ZalvoFenRes.GS1ModesEncodedData + ZalvoFenRes.HyperlinkPrefixNote + "https://hello.com/01/0950600134352/10/ABC?17=231231" + Environment.NewLine +      ZalvoFenRes.OutputLabel + ZalvoFenRes.Mode1Output + " " + ZalvoFenRes.Mode1Part1Suffix + Environment.NewLine + Environment.NewLine +
                           Environment.NewLine + ZalvoFenRes.ExampleLabelHeading2 + Environment.NewLine +  ZalvoFenRes.GS1ModesEncodedData + ZalvoFenRes.HyperlinkPrefixNote + "https://hello.com/01/0950600134352/10/ABC?17=231231" + Environment.NewLine +  ZalvoFenRes.GS1Mode1UPCCode + " " + ZalvoFenRes.Mode1Output1 + Environment.NewLine +  ZalvoFenRes.OutputLabel + ZalvoFenRes.Mode1Output1 + ZalvoFenRes.OrSeparator + ZalvoFenRes.Mode1Output2 + " " + ZalvoFenRes.Mode1OutputPart2  + Environment.NewLine + Environment.NewLine +

                           ZalvoFenRes.DigitalLinkNote + ZalvoFenRes.DigitalLinkNoteText + Environment.NewLine + Environment.NewLine +
                           Environment.NewLine + Environment.NewLine + 
                           ZalvoFenRes.Mode2Heading + Environment.NewLine + Environment.NewLine +
                           ZalvoFenRes.Mode2MainDescription + ZalvoFenRes.Mode2EndDescription + Environment.NewLine + Environment.NewLine + 

                           ZalvoFenRes.ExampleLabelHeading3 + Environment.NewLine +  ZalvoFenRes.GS1ModesEncodedData + ZalvoFenRes.HyperlinkPrefixNote + "https://hello.com/01/0950600134352/10/ABC?17=231231" + Environment.NewLine +  ZalvoFenRes.GS1Mode1UPCCode + " " + ZalvoFenRes.HyperlinkSuffixNote + Environment.NewLine + ZalvoFenRes.OutputLabel + ZalvoFenRes.Mode2BarcodeOutput + Environment.NewLine + Environment.NewLine + 
                           Environment.NewLine + Environment.NewLine + 

                           ZalvoFenRes.Mode3Heading + Environment.NewLine + Environment.NewLine +

                           ZalvoFenRes.Mode3MainDescription + ZalvoFenRes.Mode3MainDescriptionPart2 + Environment.NewLine + Environment.NewLine +

                           ZalvoFenRes.ExampleLabelMode3Heading + Environment.NewLine +  ZalvoFenRes.GS1ModesEncodedData + ZalvoFenRes.HyperlinkPrefixNote + "https://hello.com/01/0950600134352/10/ABC?17=231231" + Environment.NewLine + ZalvoFenRes.GS1Mode1UPCCode + " " + ZalvoFenRes.HyperlinkSuffixNote + Environment.NewLine + ZalvoFenRes.OutputLabel + ZalvoFenRes.ScannerTogether + ZalvoFenRes.Mode3Output + Environment.NewLine +  ZalvoFenRes.OutputLabel + ZalvoFenRes.ScannerSeperately + ZalvoFenRes.Mode3OutputPart2 + Environment.NewLine + Environment.NewLine +

                           ZalvoFenRes.DigitalLinkNote + ZalvoFenRes.DigitalLinkNoteText;

            // Replaces the clipboard's current contents with this one multi-line string.
            Clipboard.SetText(outputText);
        }
    }
}
