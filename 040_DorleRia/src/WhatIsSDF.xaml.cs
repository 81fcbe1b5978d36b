/*
 * Shows an informational panel whose overview help button opens the feature matrix through the
 * NGHelpProvider help library.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using NGHelp;



namespace DorleRia
{
    public partial class WhatIsSDF : UserControl
    {
        public WhatIsSDF()
        {
            InitializeComponent();            
        }

        private void btnOverviewHelp_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.ShowFeatureMatrix();
        }
    }
}
