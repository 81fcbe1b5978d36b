using System.Windows.Controls;
using System.Windows.Input;
using MeltaLor;

namespace NGStartTabContent
{
    /// <summary>
    /// Right-hand side of the start tab: the update-check panel, the recent files list and the
    /// how-to videos. A recent file is opened by the main window, which handles the F_1..F_4
    /// actions raised here with the FileItem as DataObject.
    /// </summary>
    public partial class StartContent : UserControl
    {
        public StartContent()
        {
            InitializeComponent();
            RefreshRecentFiles();
        }

        /// <summary>
        /// Reloads the recent files list from the application manager.
        /// </summary>
        public void RefreshRecentFiles()
        {
            lvRecentFiles.ItemsSource = new RecentFilesBINDER();
        }

        private void lvRecentFiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FileItem item = lvRecentFiles.SelectedItem as FileItem;
            if (item == null)
                return;

            GlobalEnumerations.GlobalActions action;
            switch (item.FileTypeCode)
            {
                case GlobalEnumerations.FileTypes.CONFIG:
                    action = GlobalEnumerations.GlobalActions.F_1;
                    break;
                case GlobalEnumerations.FileTypes.SMS:
                    action = GlobalEnumerations.GlobalActions.F_2;
                    break;
                case GlobalEnumerations.FileTypes.STAGING_PACKAGE:
                    action = GlobalEnumerations.GlobalActions.F_3;
                    break;
                case GlobalEnumerations.FileTypes.STATISTICS:
                    action = GlobalEnumerations.GlobalActions.F_4;
                    break;
                default:
                    // The blank padding rows open nothing.
                    return;
            }

            NGGlobalActionsRoutedEventArgs args = new NGGlobalActionsRoutedEventArgs();
            args.ConfigMenuAction = action;
            args.DataObject = item;
            args.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            RaiseEvent(args);
        }
    }
}
