/*
 * Static informational control whose overview-help button opens the feature matrix through
 * NGHelp.NGHelpProvider.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NGSMSView
{
    public partial class WhatIsSMS : UserControl
    {
        public WhatIsSMS()
        {
            InitializeComponent();
        }

        private void btnOverviewHelp_Click(object sender, RoutedEventArgs e)
        {
            NGHelp.NGHelpProvider.ShowFeatureMatrix();
        }  
    }
}
