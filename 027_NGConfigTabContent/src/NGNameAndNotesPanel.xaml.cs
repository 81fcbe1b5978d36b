/*
 * Shows a file name and a shortened notes preview, and raises the bubbling NameAndNotes routed
 * event when the button is clicked or the panel area is pressed. The host updates the panel
 * through setText, EnableItems, InLines, setStatus and ToggleNameAndNotesArrow, each of which
 * writes straight to named XAML elements. Disabling also shows the arrow and bolds the link, while
 * enabling leaves the arrow as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using NGScannerCommunication;
using System.Windows.Documents;
 



namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for NGNameAndNotesPanel.xaml
    /// </summary>
    public partial class NGNameAndNotesPanel : System.Windows.Controls.UserControl
    {
        
        /// <summary>
        /// Bubbling routed event, so ancestor elements can handle it by registering for
        /// ChangeItemSelectedNAN; the arguments carry the chosen action in ChangeItem.
        /// </summary>
        public static readonly RoutedEvent ChangeItemSelectedEventNAN = EventManager.RegisterRoutedEvent("ChangeItemSelectedNAN", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NGNameAndNotesPanel));

        public event RoutedEventHandler ChangeItemSelectedNAN
        {
            add { AddHandler(ChangeItemSelectedEventNAN, value); }

            remove { RemoveHandler(ChangeItemSelectedEventNAN, value); }

        }



        public NGNameAndNotesPanel()
        {
            InitializeComponent();
        }



        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }



        private void btnChangeFileNameNotes_Click(object sender, RoutedEventArgs e)
        {

            // Raise a routed event.
            RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.NameAndNotes);


        }

        /// <summary>
        /// The RoutedEvent is set to this class's own event, so only handlers registered for
        /// ChangeItemSelectedNAN receive it, and Source identifies this panel to the handler.
        /// </summary>
        private void RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions AreaChoice)
        {

            MeltaLor.NGConfigChangeItemRoutedEventArgs eventArg = new MeltaLor.NGConfigChangeItemRoutedEventArgs();

            eventArg.ChangeItem = AreaChoice;

            // Set the RoutedEvent property of the event arguments  
            // so that it knows the type of event its reporting.
            // Set the Source property of the event arguments  
            // so that it knows who raised the event  
            eventArg.RoutedEvent = ChangeItemSelectedEventNAN;
            eventArg.Source = this;

            // Raise the event, which will bubble up through the  
            // element tree.
            this.RaiseEvent(eventArg);

        }


        /// <summary>
        /// Any exception from the element updates is caught and discarded, so a failure leaves the
        /// panel partly updated without notice.
        /// </summary>
        public void EnableItems(bool value)
        {
            try
            {
                if (value)
                {
                    btnChangeFileNameNotes.IsEnabled = true;
                    tbkNameNotesLink.FontWeight = FontWeights.Normal;
                }
                else
                {
                    // The disable path makes the arrow visible; the enable path does not hide it
                    // again, so a caller that wants it gone must call
                    // ToggleNameAndNotesArrow(false).
                    ToggleNameAndNotesArrow(true);

                    btnChangeFileNameNotes.IsEnabled = false;
                    tbkNameNotesLink.FontWeight = FontWeights.Bold;





                }


            }
            catch (Exception)
            {

            }


        }


        public void ToggleNameAndNotesArrow(bool show)
        {
            if (show)
            {
                ArrowNameAndNotes.Visibility = Visibility.Visible;
            }
            else
            {
                // Hidden keeps the arrow's layout space, so the surrounding content does not shift
                // when it toggles.
                ArrowNameAndNotes.Visibility = Visibility.Hidden;
            }

        }



        public void setText(string FileName, string NotesLabel, string Notes)
        {

            try
            {
                // A null or empty FileName keeps the text already shown, and a null Notes leaves
                // the notes span unchanged.
                if (FileName != String.Empty && FileName != null)
                {
                    tbkFileName.Text = FileName;
                }

                if (Notes != null)
                {
                    // Only a CRLF pair triggers the preview logic; notes without one are shown in
                    // full, however long.
                    if (Notes.Contains("\r\n")) //zeilenumbruch im text finden!
                    {
                        var cnt = 0;

                        String strNotes = "";

                        string[] separators = { "\r\n" }; //spaces zeilenumbruch wird gesucht


                        string[] word = Notes.Split(separators, StringSplitOptions.None);


                        List<string> Liste = new List<String>();


                        foreach (string temp in word)
                        {

                            // A line longer than 35 characters is split once into its first 35
                            // characters and the rest, which is not split again, so an
                            // 80-character line becomes pieces of 35 and 45.
                            if (temp.Length > 35)
                            {
                                var head = temp.Substring(0, 35);

                                var rest = temp.Substring(35);


                                Liste.Add(head);
                                Liste.Add(rest);


                            }
                            else
                            {
                                Liste.Add(temp);
                            }



                        }

                        // With more than three pieces, the third becomes "..." and only the first
                        // three are joined, each followed by a newline. For example,
                        // "a\r\nb\r\nc\r\nd" gives a, b, "..." and a trailing newline, while the
                        // tooltip keeps the full notes.
                        if (Liste.Count > 3)
                        {


                            Liste[2] = "...";

                            foreach (string temp in Liste)
                            {
                                if (cnt >= 3) break;

                                strNotes = strNotes + temp + Environment.NewLine;

                                cnt++;

                            }

                            spnNotes.Text = strNotes;
                            spnNotes.ToolTip = Notes;
                        }
                        else
                        {
                            // Three or fewer pieces show the original notes unchanged, so any
                            // split long line is not wrapped in the text.
                            spnNotes.Text = Notes;
                            spnNotes.ToolTip = Notes;
                        }

                    }
                    else
                    {
                        spnNotes.Text = Notes;
                        spnNotes.ToolTip = Notes;

                    }

                }




            }
            catch (Exception)
            {
            }
        }


        public void setStatus(Visibility vis)
        {
            tbkNameNotesStatus.Visibility = vis;
        }



        /// <summary>
        /// With value true the index span shows text; with false it is cleared whatever text is
        /// passed.
        /// </summary>
        public void InLines(string text, bool value)
        {

            if (value)
            {

                spnNameAndNotesIndex.Text = text;


            }
            else
            {
                spnNameAndNotesIndex.Text = string.Empty;
            }
        }



        /// <summary>
        /// Fires on every mouse press over the panel, in the tunneling phase before child elements
        /// see it, and raises the same action as the button click.
        /// </summary>
        private void spFileNameNotes_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            RaiseChangeItemEvent(MeltaLor.GlobalEnumerations.ConfigurationGenericActions.NameAndNotes);
        }
    }
}
