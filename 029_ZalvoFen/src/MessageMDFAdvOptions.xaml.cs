/*
 * Edits the advanced settings of one MDF group: its name, prefix and suffix. Text-change handlers
 * write each edit straight into the settings object passed to the constructor. A pop-up panel of
 * special-character buttons is built from the global special keys, and each button inserts its
 * character into the prefix or the suffix box. Which box gets it depends on the button used to
 * open the panel. Save first hands the edited settings to SaveChanges subscribers and then reports
 * OK. Cancel reports only the Cancel action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using MeltaLor;
using System.Windows.Controls.Primitives;
using DorriLia;
using NGCompositeControls;

namespace ZalvoFen
{
    public partial class MessageMDFAdvOptions : UserControl
    {
        /// <summary>
        /// Subscribers get the same settings object the handlers have been editing, and only when
        /// Save is pressed.
        /// </summary>
        public delegate void SaveChangesDelegate(MDFAdvSettingsData AdvSettingsUpdated);
        public event SaveChangesDelegate SaveChanges;

        /// <summary>
        /// The object from the constructor. The TextChanged handlers change it while the user
        /// types, before Save or Cancel.
        /// </summary>
        private MDFAdvSettingsData AdvData;
        /// <summary>
        /// "PREFIX" sends special characters to the prefix box. Any other value, including empty or
        /// "SUFFIX", sends them to the suffix box.
        /// </summary>
        private string _SpecialCharacterTarget = string.Empty;
        
        public MessageMDFAdvOptions(MDFAdvSettingsData AdvSettings)
        {
            InitializeComponent();
            AdvData = AdvSettings;
            // Loads the prefix and suffix boxes and sets the DataContext before the title and the
            // special-key panel are built from the same settings.
            CreateBinder();
            tbkMessageTitle.Text = tbkMessageTitle.Text.Replace("X", AdvSettings.MDFGroupNumber.ToString());
            InitSpecialCharactersMap();
            txtMDFGroupName.Focus();
        }


        private void CreateBinder()
        {
            // Prefix and suffix are loaded through RawData rather than binding, and the
            // TextChanged handlers copy them back the same way.
            txtPrefix.RawData = AdvData.MDFGroupPrefix;
            txtSuffix.RawData = AdvData.MDFGroupSuffix;
            this.DataContext = AdvData;
            
        }


        /// <summary>
        /// Clears the panel first, so calling this again does not add duplicate buttons. If
        /// GlobalData is null, the panel stays empty.
        /// </summary>
        private void InitSpecialCharactersMap()
        {
            spSpecialCharacters.Children.Clear();

            if (AdvData.GlobalData != null)
            {
                foreach (MDFActionValue mav in AdvData.GlobalData.SpecialKeys)
                {

                    Button btn = new Button();
                    btn.Width = 180;
                    // Shows the key's hex code and caption side by side. The Tag keeps the whole
                    // key so the click handler can read its value.
                    btn.Content = mav.AsciiCodeHex.ToString() + " " + mav.Caption;
                    btn.ToolTip = mav.Description;
                    btn.Tag = mav;
                    btn.Click += new RoutedEventHandler(btnKey_Click);
                    // FindResource throws if no resource has this key, and the "as" cast gives
                    // null if the resource is not a Style.
                    btn.Style = this.FindResource("ADFActionSpecialCharKey") as Style;
                    spSpecialCharacters.Children.Add(btn);
                    btn = null;
                }
            }
        }



        private void btnKey_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {

                MDFActionValue selecedKey = btn.Tag as MDFActionValue;
                if (selecedKey != null)
                {
                    char[] chr = new char[1];
                    // The key's numeric value is cast to a char before it is inserted.
                    chr[0] = (char)selecedKey.Value;
                    if (_SpecialCharacterTarget == "PREFIX")
                    {
                        txtPrefix.InsertSpecialChracter(chr[0], selecedKey.Caption, selecedKey.Description);
                        Keyboard.Focus(txtPrefix);
                    }
                    else
                    {
                        txtSuffix.InsertSpecialChracter(chr[0], selecedKey.Caption, selecedKey.Description);
                        Keyboard.Focus(txtSuffix);
                    }

                }

                // The panel is hidden after every click from a Button, even when its Tag holds no
                // key.
                bdSpecialCharacters.Visibility = System.Windows.Visibility.Hidden;

            }

        }

        /// <summary>
        /// Works as a toggle. If the panel is open, even from the Suffix button, this closes it and
        /// clears the target instead of switching to prefix.
        /// </summary>
        private void btnPrefix_Click(object sender, RoutedEventArgs e)
        {
            if (bdSpecialCharacters.Visibility == System.Windows.Visibility.Visible)
            {
                bdSpecialCharacters.Visibility = System.Windows.Visibility.Hidden;
                _SpecialCharacterTarget = "";
            }
            else
            {
                bdSpecialCharacters.Visibility = System.Windows.Visibility.Visible;
                _SpecialCharacterTarget = "PREFIX";
            }
        }

        private void btnSuffix_Click(object sender, RoutedEventArgs e)
        {
            if (bdSpecialCharacters.Visibility == System.Windows.Visibility.Visible)
            {
                bdSpecialCharacters.Visibility = System.Windows.Visibility.Hidden;
                _SpecialCharacterTarget = "";
            }
            else
            {
                bdSpecialCharacters.Visibility = System.Windows.Visibility.Visible;
                _SpecialCharacterTarget = "SUFFIX";
            }
        }

        /// <summary>
        /// Only hides the panel and leaves the target as it was. The next Prefix or Suffix click
        /// sets the target again before the panel reopens.
        /// </summary>
        private void btnCloseSpecialKeys_Click(object sender, RoutedEventArgs e)
        {
            bdSpecialCharacters.Visibility = System.Windows.Visibility.Hidden;
        }


        private void btnMDFAdvCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// Subscribers are told first, so the settings are handed over before the OK action lets
        /// the host close the dialog.
        /// </summary>
        private void btnMDFAdvSave_Click(object sender, RoutedEventArgs e)
        {
            if (SaveChanges != null)
                SaveChanges(AdvData);
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK);
        }

        private void Prefix_TextChanged(object sender, TextChangedEventArgs e)
        {
            AdvData.MDFGroupPrefix = txtPrefix.RawData;
        }

        private void Suffix_TextChanged(object sender, TextChangedEventArgs e)
        {
            AdvData.MDFGroupSuffix = txtSuffix.RawData;
        }

        private void txtMDFGroupName_TextChanged(object sender, TextChangedEventArgs e)
        {
            AdvData.MDFGroupName = txtMDFGroupName.Text;
        }



        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {

            NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
            eventArg.Action = action;
            eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(eventArg);
        }

        /// <summary>
        /// Opens the advanced-settings help as a modal dialog owned by the main window. ShowDialog
        /// blocks until the user closes it.
        /// </summary>
        private void MDFAvd_Help(object sender, RoutedEventArgs e)
        {
            MessageDialog showAdvdHelp = new MessageDialog();
            showAdvdHelp.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MDFAdvHelp, null);
            showAdvdHelp.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            showAdvdHelp.ShowDialog();
        }

    }
}
