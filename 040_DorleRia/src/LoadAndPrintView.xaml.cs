/*
 * Provides buttons for saving, printing, flash-drive export and loading instructions for a staging
 * package. Each handler passes the click on to the SFDMasterView given to the constructor, which
 * does the actual work.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace DorleRia
{
    public partial class LoadAndPrintView : UserControl
    {
    
        
        private SFDMasterView staging_master_view_ui;


        /// <summary>
        /// Leaves staging_master_view_ui null, so the buttons can work only when the control is
        /// built through the master-view constructor.
        /// </summary>
        public LoadAndPrintView()
        {
            InitializeComponent();

        }


        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the master
        /// view is stored.
        /// </summary>
        public LoadAndPrintView(SFDMasterView staging_master_view)
            : this()
        {

            staging_master_view_ui = staging_master_view;


        }
        private void btnSaveToPC_Click(object sender, RoutedEventArgs e)
        {
            staging_master_view_ui.SaveStagingFile_Click();
        }

        private void btnPrintSMSReport_Click(object sender, RoutedEventArgs e)
        {
            staging_master_view_ui.PrintSTAGING_Click();
        }

        private void btnLoadingInstructions_Click(object sender, RoutedEventArgs e)
        {
            staging_master_view_ui.StagLoadingInstructions_Clicked();
        }

        private void btnSaveToFlashDrive_Click(object sender, RoutedEventArgs e)
        {
            staging_master_view_ui.SaveSTAGINGtoFlashDriveFile_Click();
        }
    }
}
