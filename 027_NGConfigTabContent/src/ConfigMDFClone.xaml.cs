/*
 * Constructs the MDF clone panel, whose constructor only loads its XAML-defined content.
 */
namespace NGConfigTabContent
{
    public partial class ConfigMDFClone
    {
        public ConfigMDFClone()
        {
            InitializeComponent();
        }
    }
}
