/*
 * Extends the contactless card settings with nullable FeliCa and ISO 15693 enables and a single
 * rate set that FeliCa uses for both receive and transmit.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class Ok5022CardSettingsView : CommonAviatorContactlessCardSettingsView
    {
        #region Public Properties

        public bool? IsFelicaEnabled { get; set; }

        public bool? IsIso15693Enabled { get; set; }

        public BaudRatesView FelicaRxTxBaudRates { get; set; }

        #endregion
    }
}
