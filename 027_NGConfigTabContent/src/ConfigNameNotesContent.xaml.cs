/*
 * Holds the name, notes and version fields of a configuration. Every name change is checked, and
 * the name reverts to ConfigurationName when it holds characters not allowed in a file name or
 * outside 32 to 127. The notes box shows how many characters remain, and the version box accepts
 * digits only. Key presses in these boxes queue a Validate action to listeners through
 * NGActionRoutedEvent. The help button builds a text from resources, the scanner family given to
 * the constructor, the typed name and today's date, and shows it in a modal dialog.
 */
#region Using

using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using MeltaLor;
using NGCompositeControls;
using NGVendor;
using ZalvoFen;
using DorriLia;

#endregion Using

namespace NGConfigTabContent
{
    public partial class ConfigNameNotesContent : UserControl
    {
        /// <summary>
        /// Scanner family passed in at construction; used only in the help text's example names.
        /// </summary>
        string scnrFamily;

        #region Constructor

        public ConfigNameNotesContent(string scannerFamily)
        {
            InitializeComponent();

            scnrFamily = scannerFamily;
            
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// The count is MaxLength minus the current length, e.g. 500 with 120 typed gives 380. The
        /// span's inlines are cleared first so the old number is replaced, not appended.
        /// </summary>
        private void txtNotes_TextChanged(object sender, TextChangedEventArgs e)
        {
            spnRemainingSpace.Inlines.Clear();
            spnRemainingSpace.Inlines.Add((txtNotes.MaxLength - txtNotes.Text.Length).ToString());
        }

        /// <summary>
        /// Setting Text on rejection raises this handler again. That inner run collapses the error
        /// if the old name is valid, and the line after it then shows the error again, so the
        /// message stays visible. Valid input does not update ConfigurationName here, so a rejected
        /// edit returns to the value last assigned from outside.
        /// </summary>
        private void txtName_Changed(object sender, TextChangedEventArgs e)
        {
            if (txtName.Text.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1 || !FileNameValidationEx(txtName.Text))
            {
                txtName.Text = ConfigurationName;
                tbkNameValidationError.Visibility = Visibility.Visible;
            }
            else
            {
                tbkNameValidationError.Visibility = Visibility.Collapsed;
            }
        }

        public string ConfigurationName { get; set; }

        /// <summary>
        /// Accepts only character codes 32 to 127 inclusive, so a tab (9) or 'é' (233) fails; an
        /// empty string passes.
        /// </summary>
        private bool FileNameValidationEx(string input)
        {
            foreach (char c in input)
                if (c < 32 || c > 127)
                    return false;
            return true;
        }

        /// <summary>
        /// Setting Handled to true discards the typed text, e.g. '7' passes and 'a' is dropped.
        /// </summary>
        private void txtVersion_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Stops at the first non-digit; an empty string returns true. Char.IsDigit accepts any
        /// Unicode decimal digit, not only 0 to 9.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            bool ret = true;
            int sLength = str.Length;

            for (int i = 0; i < sLength; i++)
            {
                char ch = str[i];
                ret &= Char.IsDigit(ch);
                if (!ret)
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Every key press in the name, notes or version box asks the host to validate again.
        /// The request is queued so that it runs after the key has changed the text.
        /// </summary>
        private void NameNotes_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() => RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.Validate)), DispatcherPriority.Background);
        }

        /// <summary>
        /// Listeners receive the requested action in ConfigMenuAction.
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            NGGlobalActionsRoutedEventArgs args = new NGGlobalActionsRoutedEventArgs();
            args.ConfigMenuAction = GlobalAction;
            args.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Local date as a four-digit year, then two-digit month and day, separated by dots; used
        /// in the help text's example names.
        /// </summary>
        string DateToday()
        {
            return DateTime.Today.ToString("yyyy.MM.dd");
        }

        /// <summary>
        /// The array holds the dialog title and one body text. Example names are built as
        /// family_name_date from the current box text, e.g. family F1 and name Shop give F1_Shop_
        /// followed by today's date, so they follow what is typed. The dialog is modal and owned by
        /// the main window.
        /// </summary>
        private void BtnWhatIsThis_Click(object sender, RoutedEventArgs e)
        {
            string[] arrWhatIsThis = new string[] {
                Properties.NGConfigTabContentRes.ConfigName_whatisThis_Title, 
                Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content1 + 
                    VendorInfo.GetString(VendorInfo.StringKey.CnfgGuideWrkflwDialogHdr) +
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content2 + 
                    Environment.NewLine +
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content3_1 +
                    VendorInfo.GetString(VendorInfo.StringKey.CnfgGuideWrkflwDialogHdr) +
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content3_2 +
                    Environment.NewLine +
                    Environment.NewLine + 
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content4 + 
                    txtName.Text + 
                    Properties.NGConfigTabContentRes.FullStop +
                    Environment.NewLine + 
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content_configName1 + 
                    scnrFamily + 
                    "_" +
                    txtName.Text +
                    "_" +
                    DateToday() +
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content_configName2 +
                    Environment.NewLine + 
                    Environment.NewLine + 
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content5 + 
                    Environment.NewLine + 
                    Environment.NewLine + 
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content6 + 
                    scnrFamily +
                    "_" +
                    txtName.Text + 
                    "_" +
                    DateToday() +
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content7 + 
                    scnrFamily +
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content8 + 
                    DateToday() +
                    Properties.NGConfigTabContentRes.ConfigName_whatisThis_Content9 + 
                    VendorInfo.GetString(VendorInfo.StringKey.CnfgGuideWrkflwDialogHdr) +
                    "."
            };

            MessageDialog md = new MessageDialog();

            md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.WhatIsThis, arrWhatIsThis);

            ((Window)md).Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ((Window)md).ShowDialog();
        }

        #endregion Methods
    }
}
