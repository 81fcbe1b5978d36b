/*
 * Checks that ReadersService hands out a wedge list that is not upset by a wedge plugged in
 * mid-loop. Devices plays the core readers service, the wedge service and the view model factory
 * all at once. It starts with wedge "1" and no readers, and Plug raises KeyboardWedgeAdded to add
 * wedge "2".
 */
using QuaroFen.Tortenix.Workbench.Core.Cards.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using Xunit;
using CoreReadersService = QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService;

namespace Workbench.Tests.Server
{
    public class ReadersServiceTests
    {
        // A wedge plugged in while a caller goes through the list of wedges: the caller goes on
        // with the list it took, and the next one holds both.
        [Fact]
        public void WedgeListCanBeGoneThroughWhileAWedgeIsPluggedIn()
        {
            var devices = new Devices();
            var service = new ReadersService(devices, devices, devices);

            var seen = new List<IKeyboardWedgeViewModel>();
            foreach (var wedge in service.KeyboardWedges)
            {
                // The start list holds one wedge, so this runs once. Plug invokes the event with
                // no null check, so it throws unless the service has subscribed to
                // KeyboardWedgeAdded.
                devices.Plug(new Wedge("2"));
                seen.Add(wedge);
            }

            // Only "1" is seen, because the loop keeps the list it took even though "2" arrives
            // during it.
            Assert.Equal(new[] { "1" }, seen.Select(w => w.Id));
            Assert.Equal(new[] { "1", "2" }, service.KeyboardWedges.Select(w => w.Id));
        }

        // One wedge at first and no readers.
        private class Devices : CoreReadersService, IKeyboardWedgeService, IReaderViewModelFactory
        {
            /// <summary>
            /// Reader events are declared but never raised, and Start, Stop and Restart do nothing.
            /// </summary>
            public IReadOnlyList<IReaderModel> Readers => Array.Empty<IReaderModel>();
            public event EventHandler<IReaderModel> ReaderAdded, ReaderRemoved;
            public event EventHandler<ICardModel> SmartCardPresented, SmartCardWithdrawn;
            public void Start() { }
            public void Stop() { }
            public void Restart() { }

            /// <summary>
            /// Each call builds a new array holding a fresh wedge "1".
            /// </summary>
            public IEnumerable<IKeyboardWedgeViewModel> GetKeyboardWedges() => new[] { new Wedge("1") };
            public event EventHandler<IKeyboardWedgeViewModel> KeyboardWedgeAdded, KeyboardWedgeRemoved;
            public void Plug(IKeyboardWedgeViewModel wedge) => KeyboardWedgeAdded(this, wedge);

            /// <summary>
            /// No readers ever exist, so the factory is never given a model to build, and null is
            /// enough.
            /// </summary>
            public IReaderViewModel CreateReaderViewModel(IReaderModel readerModel) => null;
        }

        /// <summary>
        /// The id doubles as the serial number and the name, and every other value is fixed.
        /// </summary>
        private class Wedge : IKeyboardWedgeViewModel
        {
            public Wedge(string id) => Id = id;
            public string Id { get; }
            public string SerialNumber => Id;
            public string Type => "OK5127Kbw";
            public string Name => Id;
            public string Manufacturer => "test";
            public string ProductName => "test";
            public int ProductID => 0;
            public int VendorID => 0;
            public Version ReleseNumber => new Version(1, 0);
        }
    }
}
