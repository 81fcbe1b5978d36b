using System.Windows;
using DorriLia;
using MeltaLor;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for ConfigPopupDialog.xaml
    /// </summary>
    public partial class ConfigPopupDialog : Window
    {
        #region "Structures"
        #endregion
        #region "Declarations"
        #endregion
        #region "Control Events"
        #endregion
        #region "Methods"
       
        #endregion

    }
}
