/*
 * Reads and writes the order in which the reader polls card protocols, five slots in all, through
 * the polling search order capability on every access.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules
{
    public class PoolingSearchOrderConfigurationModule : BaseConfigurationModule, IPoolingSearchOrderConfigurationModule
    {
        public PollingSearchOrder PollingSearchOrder
        {
            get
            {
                // Builds a fresh PollingSearchOrder from the five slots rather than returning the
                // capability's own instance, so editing the result does not reach the capability.
                var pollingOrder = ReaderModel.GetCapabilities<IPoolingSearchOrderConfigurationCapabilities>().GetPollingSearchOrder();
                return new PollingSearchOrder
                {
                    FirstProtocol = pollingOrder.FirstProtocol,
                    SecondProtocol = pollingOrder.SecondProtocol,
                    ThirdProtocol = pollingOrder.ThirdProtocol,
                    FourthProtocol = pollingOrder.FourthProtocol,
                    FifthProtocol = pollingOrder.FifthProtocol
                };
            }

            set
            {
                // The caller's object is copied slot by slot into a new instance before it goes to
                // the capability, so the capability never holds the caller's own object.
                var orderToSet = new PollingSearchOrder
                {
                    FirstProtocol = value.FirstProtocol,
                    SecondProtocol = value.SecondProtocol,
                    ThirdProtocol = value.ThirdProtocol,
                    FourthProtocol = value.FourthProtocol,
                    FifthProtocol = value.FifthProtocol
                };
                ReaderModel.GetCapabilities<IPoolingSearchOrderConfigurationCapabilities>().SetPollingSearchOrder(orderToSet);
            }
        }
        public PoolingSearchOrderConfigurationModule(IReaderModel readerModel)
            : base(readerModel)
        {
        }
    }
}
