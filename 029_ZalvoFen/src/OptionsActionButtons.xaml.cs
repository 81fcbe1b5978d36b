/*
 * Code-behind for an options dialog's OK, Cancel and Help buttons, each of which only forwards its
 * click to a matching parameterless event for the host to handle.
 */
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;

using MeltaLor;

namespace ZalvoFen
{
    public partial class optionsActionButtons : UserControl
    {
        public optionsActionButtons()
        {
            InitializeComponent();
        }

        public delegate void CancelDelegate();
        public delegate void HelpDelegate();
        public delegate void SaveDelegate();

        public event SaveDelegate SaveOptions;
        public event CancelDelegate Cancel;
        public event HelpDelegate Help;

        private void btnOptionsActionButtonsOK_Click(object sender, RoutedEventArgs e)
        {
            // The event is invoked without a null check, so a click with no subscriber throws
            // NullReferenceException; hosts must subscribe before the buttons are used.
            this.SaveOptions();
        }

        private void btnOptionsActionButtonsCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Cancel();
        }

        private void btnOptionsActionButtonsHelp_Click(object sender, RoutedEventArgs e)
        {
            this.Help();
        }
    }
}
