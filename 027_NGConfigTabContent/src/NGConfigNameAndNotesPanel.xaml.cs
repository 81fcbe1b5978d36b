/*
 * Shows a configuration's name, Windows file name, notes and version. A button click or a single
 * press in the panel raises ConfigStartContentItem's change-item event with the ConfigChangeNames
 * action. setText fills the fields: a null argument keeps the current text, and long multi-line
 * notes are cut to fourteen lines, with the full text kept in the tooltip.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    /// Control element for the configuration name and Notes
    /// </summary>
    public partial class NGConfigNameAndNotesPanel : UserControl
    {
        #region Events
        #endregion
        #region UI Event Handlers
        /// <summary>
        /// Constructor for the control
        /// </summary>
        public NGConfigNameAndNotesPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Applies the caller's visibility as given to the status marker.
        /// </summary>
        public void setStatus(Visibility vis)
        {
			this.tbkNameNotesStatus.Visibility = vis;
			return;    
        }
        /// <summary>
        /// Raised when the user wants to change the file name and notes
        /// </summary> 
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Routed Event Arguments for this event</param>
        private void btnChangeFileNameNotes_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.ConfigChangeNames);

        }
        /// <summary>
        /// Private method to Raise the Change Item Event
        /// </summary>
        /// <param name="AreaChoice">The area the change has been raised for</param>
        private void RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions AreaChoice)
        {
            NGConfigChangeItemRoutedEventArgs ChangeFileEventArgs = new NGConfigChangeItemRoutedEventArgs();
            ChangeFileEventArgs.ChangeItem = AreaChoice;

            // Uses ConfigStartContentItem's event, so this panel's requests reach the same
            // handlers as the cable panel that uses that event.
            ChangeFileEventArgs.RoutedEvent = ConfigStartContentItem.ChangeItemSelectedEvent;
            ChangeFileEventArgs.Source = this;
            this.RaiseEvent(ChangeFileEventArgs);
        }
        /// <summary>
        /// sets the text in the run elements fileName, WindowsName, Notes and version
        /// </summary>
        public void setText(string FileName, string WindowsFileName, string Notes, string version)
        {
           
            // Any exception is swallowed, and fields written before it keep their new text.
            try
            {
                // Null leaves the previous text; an empty string clears it.
                if (FileName != null)
                {
                    this.spnConfigName.Text = FileName;
                }
                if (WindowsFileName != null)
                {
                    this.spnWindowsName.Text = WindowsFileName;
                }
                if (Notes != null)
                {
                    // Only CRLF line breaks are counted, so notes separated by bare LF are shown
                    // in full.
                    if (Notes.Contains("\r\n"))
                    {
                        int count = 0;
                        string newNotes = "";
                        string[] MultiLine = { "\r\n" };
                        string[] holding = Notes.Split(MultiLine, StringSplitOptions.None);
                        // Example: 20 lines split into 20 parts. Part 13 becomes "...", the loop
                        // stops after parts 0 to 13, and the result is 13 note lines then "...".
                        // Exactly 14 parts is not more than 14 and is shown untouched, and a
                        // trailing CRLF adds an empty part.
                        if (holding.Length > 14)
                        {
                            holding[13] = "...";
                            foreach (string x in holding)
                            {
                                if (count >= 14)
                                { break;}
                                newNotes += x + Environment.NewLine;
                                count++;
                            }
                            this.spnNotes.Text = newNotes;
                            // The tooltip keeps the untruncated notes.
                            this.spnNotes.ToolTip = Notes;
                            // Set here because the return below skips the version step at the end.
                            if (version != null)
                            {
                                this.spnVersion.Text = version;
                            }
                            return;
                        }
                    }
                    
                    // Notes with no CRLF or at most 14 parts are shown as they are.
                    this.spnNotes.Text = Notes;
                    this.spnNotes.ToolTip = Notes;
                }
                if (version != null)
                {
                    this.spnVersion.Text = version;
                }

            }
            catch (Exception)
            {

            }
			return;    
        }

        private void spFileNameNotes_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double click's second press is marked handled and raises nothing, so the first
            // press alone raises the event.
            if (e.ClickCount > 1)
            {
                e.Handled = true;
            }
            else
            {
                this.RaiseChangeItemEvent(GlobalEnumerations.ConfigurationGenericActions.ConfigChangeNames);
            }
        }

        #endregion

    }
}
