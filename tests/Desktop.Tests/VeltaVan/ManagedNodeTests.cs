using System.Collections.Generic;
using System.Linq;
using System.Net;
using VeltaVan;
using Xunit;

namespace Desktop.Tests.VeltaVan
{
    public class ManagedNodeTests
    {
        [Fact]
        public void BluetoothScannersWhoseCradleIsGoneAreRemoved()
        {
            var node = new ManagedNode(IPAddress.Loopback);
            foreach (string model in new[] { "LS4278-SR", "STB3578-C0", "DS3578-SR", "DS8178-SR" })
            {
                node.AddScanner(new Scanner(IPAddress.Loopback, "S" + model, model));
            }

            var removed = new List<IScanner>();
            // Of the four models, only the LS4278-SR is dropped; the other three stay, in the
            // order they were added.
            node.RemoveUncoupledBluetoothScanners(ref removed);

            Assert.Equal(new[] { "LS4278-SR" }, removed.Select(s => s.Model));
            Assert.Equal(new[] { "STB3578-C0", "DS3578-SR", "DS8178-SR" }, node.GetScanners().Select(s => s.Model));
        }
    }
}
