/*
 * Five protocol slots giving the polling order from first to fifth; nothing in this view stops the
 * same protocol from filling more than one slot.
 */
using System.Text.Json;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class PollingSearchOrderView : BaseView
    {
        #region Public Properties

        public PollingProtocol FirstProtocol { get; set; }

        public PollingProtocol SecondProtocol { get; set; }

        public PollingProtocol ThirdProtocol { get; set; }

        public PollingProtocol FourthProtocol { get; set; }

        public PollingProtocol FifthProtocol { get; set; }
        #endregion
    }
}
