/*
 * Adds a polling search order to the contactless reader settings, as a nested view with its own
 * error fields.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class Ok5022ReaderSettingsView : CommonAviatorContactlessReaderSettingsView
    {
        #region Public Properties

        public PollingSearchOrderView PollingSearchOrderView { get; set; }

        #endregion
    }
}
