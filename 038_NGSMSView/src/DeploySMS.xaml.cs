/*
 * User control whose only behaviour is a guide button that opens a modal configuration popup in
 * SMS-guide mode, owned by the application's main window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for DeploySMS.xaml
    /// </summary>
    public partial class DeploySMS : UserControl
    {
        public DeploySMS()
        {
            InitializeComponent();
        }

        private void DeploySMSGuide_Click(object sender, RoutedEventArgs e)
        {
            ZalvoFen.ConfigPopupDialog newDialogue = new ZalvoFen.ConfigPopupDialog() { Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window };
            // The dialog type is set before ShowDialog so the popup opens already in guide mode.
            newDialogue.SetReportDialogDisplayType(MeltaLor.GlobalEnumerations.LoadDialogType.OpenSMSGuide, "");
            newDialogue.ShowDialog();
            return;
        }
    }
}
