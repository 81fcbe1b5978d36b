using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using DorleRia.Properties;
using MeltaLor;
namespace DorleRia
{
    // <summary>
    // class to define summary view for a configuration file view
    // </summary>
    public partial class SFDConfigSummary : UserControl
    {
        #region constructors
        /// <summary>
        /// constructor for SFDConfigSummary
        /// </summary>
        public SFDConfigSummary()
        {
            // The summary item declared in the XAML uses the parameterless constructor, so it
            // never calls Update and has no panel.
            InitializeComponent();
        }
        #endregion
    }
}
