/*
 * Base settings view that holds a DeviceMode as its operating mode; the Apollo reader settings
 * view extends it.
 */
using QuaroFen.Tortenix.Workbench.Server.Core;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class CommonKeyboardWedgeSettingsView : BaseView
    {
        #region Public Properties

        public DeviceMode OperatingMode { get; set; }

        #endregion
    }
}
