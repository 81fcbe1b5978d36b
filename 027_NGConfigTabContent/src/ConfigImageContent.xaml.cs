/*
 * User control whose constructor does nothing beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ZalvoFen;
using MeltaLor;


namespace NGConfigTabContent
{
    public partial class ConfigImageContent : UserControl
    {
        public ConfigImageContent()
        {
            InitializeComponent();

        }

    }
}
