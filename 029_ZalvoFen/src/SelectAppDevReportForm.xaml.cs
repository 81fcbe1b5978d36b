/*
 * Lets the user choose among three ways to open a file and reports the choice to a host. Clicking
 * or double-clicking a header raises SelectedForm with the matching OpenFileAs value and then
 * raises CloseDialog, while Cancel only raises CloseDialog. When the control loads, it sends its
 * title through LoadDialogTitleValue.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for SelectAppDevReportForm.xaml
    /// </summary>
    public partial class SelectAppDevReportForm : UserControl
    {
        /// <summary>
        /// The host must subscribe to SelectedForm and CloseDialog before the user clicks anything,
        /// because the handlers invoke both events directly.
        /// </summary>
        public event SelectedAppDevReportForm SelectedForm;

        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public delegate void CloseDialogDelegate();
        public delegate void SelectedAppDevReportForm(GlobalEnumerations.OpenFileAs FormValue);

        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;
        public event CloseDialogDelegate CloseDialog;

       /// <summary>
       /// The title is read from resources once, when the control is constructed, and is sent to
       /// the host on Loaded.
       /// </summary>
       string DialogTitleValue = ZalvoFen.Properties.ZalvoFenRes.AppDevOptionsTitle;

        #region Initialization
        public SelectAppDevReportForm()
        {
            InitializeComponent();

            // No subscribers of the event so we need to trap this or it will crash.
            LoadDialogTitleValue += (string TitleValue) => { };
        }

        /// <summary>
        /// SelectedForm is raised before CloseDialog, so the host receives the choice while the
        /// dialog is still open.
        /// </summary>
        private void BrHeader3_Click(object sender, RoutedEventArgs e)
        {
            SelectedForm(GlobalEnumerations.OpenFileAs.CSVString);
            CloseDialog();
        }

        private void BrHeader1_Click(object sender, RoutedEventArgs e)
        {
            SelectedForm(GlobalEnumerations.OpenFileAs.ReportString);
            CloseDialog();
        }

        private void BrHeader2_Click(object sender, RoutedEventArgs e)
        {
            SelectedForm(GlobalEnumerations.OpenFileAs.SegString);
            CloseDialog();
        }
        
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            CloseDialog();
        }

        /// <summary>
        /// This call works even with no host subscriber, because the constructor adds an empty
        /// handler.
        /// </summary>
        private void UcStatisticsOpenFile_Loaded(object sender, RoutedEventArgs e)
        {
            LoadDialogTitleValue(DialogTitleValue);
        }
 

        /// <summary>
        /// The double-click handlers use the same mapping as the click handlers: header 1 opens as
        /// a report, header 2 as a segment, and header 3 as CSV.
        /// </summary>
        private void BrHeader1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectedForm(GlobalEnumerations.OpenFileAs.ReportString);
            CloseDialog();
        }

        private void BrHeader2_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectedForm(GlobalEnumerations.OpenFileAs.SegString);
            CloseDialog();
        }

        private void BrHeader3_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectedForm(GlobalEnumerations.OpenFileAs.CSVString);
            CloseDialog();
        }
        #endregion



    }
}
