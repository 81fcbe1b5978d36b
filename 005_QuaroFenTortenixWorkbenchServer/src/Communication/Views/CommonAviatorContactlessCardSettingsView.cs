/*
 * Card handling switches for a contactless reader; the three protocol enables are nullable, while
 * the two MIFARE flags always hold a value.
 */
using System.Net.NetworkInformation;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class CommonAviatorContactlessCardSettingsView : BaseView
    {
        #region Public Properties

        public bool? IsiClass15693Enabled { get; set; }

        public bool? IsIso14443AEnabled { get; set; }

        public bool? IsIso14443BEnabled { get; set; }

        public bool IsMifareEmulationEnabled { get; set; }

        public bool IsMifareKeyCacheEnabled { get; set; }

        /// <summary>
        /// Each of the four rate sets is its own object for one protocol and one direction, receive
        /// or transmit.
        /// </summary>
        public BaudRatesView Iso14443ARxBaudRates { get; set; }

        public BaudRatesView Iso14443ATxBaudRates { get; set; }

        public BaudRatesView Iso14443BRxBaudRates { get; set; }

        public BaudRatesView Iso14443BTxBaudRates { get; set; }

        #endregion
    }
}
