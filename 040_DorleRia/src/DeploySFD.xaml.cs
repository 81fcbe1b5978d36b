/*
 * Hosts the button that opens the staging guide dialog. Its click handler shows a modal config
 * popup owned by the main window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using System.Windows.Threading;

using System.Security.Permissions;
using System.Windows.Markup;
using System.Xaml;

using DorriLia;




namespace DorleRia
{
    public partial class DeploySFD : UserControl
    {

   
        public DeploySFD()
        {
            InitializeComponent();
        }

        private void DeploySMSGuide_Click(object sender, RoutedEventArgs e)
        {



            ZalvoFen.ConfigPopupDialog dlg = new ZalvoFen.ConfigPopupDialog();

            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            // The dialog is switched into its update-staging-guide mode with an empty second
            // argument before it is shown, because ShowDialog blocks until the user closes it.
            dlg.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.UPDATE_STAGING_GUIDE, "");
            dlg.ShowDialog();

        }

        
    }
}
