/*
 * Adds a nullable EEM interface switch to the keyboard wedge settings, so the switch can also be
 * absent.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class CommonApolloReaderSettingsView : CommonKeyboardWedgeSettingsView
    {
        #region Public Properties

        public bool? IsEemInterfaceEnabled { get; set; }

        #endregion
    }
}
