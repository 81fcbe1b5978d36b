/*
 * Broadcasts the "DeviceSignal" message whenever the core readers service adds or removes a
 * reader, or the keyboard wedge service adds or removes a wedge. The message says only that the
 * device list changed, not which device.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers
{
    internal class DeviceListChangeSignal : ChangeDetectedSignal, IDeviceListChangeSignal
    {
        #region Constructors

        public DeviceListChangeSignal(QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService readersCoreService, IKeyboardWedgeService keyboardWedgesService, ILogger<DeviceListChangeSignal> logger) : base(readersCoreService, keyboardWedgesService, logger)
        {
            ReadersCoreService.ReaderAdded += OnReaderEvent;
            ReadersCoreService.ReaderRemoved += OnReaderEvent;
            KeyboardWedgesService.KeyboardWedgeAdded += OnKeyboardWedgeEvent;
            KeyboardWedgesService.KeyboardWedgeRemoved += OnKeyboardWedgeEvent;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The event arguments are ignored; all four subscriptions lead to the same SignalEvent
        /// call.
        /// </summary>
        void OnReaderEvent(object? sender, QuaroFen.Tortenix.Workbench.Core.Readers.Models.IReaderModel readerModel)
        {
            SignalEvent();
        }

        void OnKeyboardWedgeEvent(object? sender, IKeyboardWedgeViewModel keyboardWedgeViewModel)
        {
            SignalEvent();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Also the label the base class puts in its client connect and disconnect log lines.
        /// </summary>
        protected override string ServerSentEventMessage => "DeviceSignal";

        #endregion Properties
    }
}
