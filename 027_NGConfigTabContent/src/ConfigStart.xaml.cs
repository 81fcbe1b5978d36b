using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    /// The configuration start screen of TabConfig: the plugin header, the button that starts the
    /// configuration wizard (ConfigWizardStartEvent) and the summary of the configuration
    /// (ConfigStartContentItem, whose items raise ConfigStartContentItem.ChangeItemSelectedEvent).
    /// </summary>
    public partial class ConfigStart : UserControl
    {
        public static readonly RoutedEvent ConfigWizardStartEvent =
            EventManager.RegisterRoutedEvent("ConfigWizardStart", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigStart));

        public ConfigStart(ref ScannerPlugInVersion plugin, ref Scanner scanner)
        {
            InitializeComponent();
            if (plugin != null)
            {
                ucConfigStartHeader.SetPluginName(plugin.FullName);
                ucConfigStartHeader.SetPluginVersion(plugin.FirmwareDisplayName);
                ucConfigStartHeader.SetPluginType(plugin);
                if (!string.IsNullOrEmpty(plugin.Picture))
                    ucConfigStartHeader.SetPluginImage(plugin.Picture);
            }
            ucConfigStartContentItem.SetScanner(ref scanner);
        }

        public ScannerModel CurrentModel { get; set; }

        public void UpdateConfigurationSummary()
        {
            ucConfigStartContentItem.UpdateConfigurationSummary();
        }

        private void btnStartWizard_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(ConfigWizardStartEvent, this));
        }
    }
}
