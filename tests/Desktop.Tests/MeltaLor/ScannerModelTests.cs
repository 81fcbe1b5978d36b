/*
 * Checks that ScannerModel.Add accepts a plug-in only when one of its versions lists the model's
 * name, and that a model built from a plug-in takes its family.
 */
using System.Collections.Generic;
using MeltaLor;
using Xunit;

namespace Desktop.Tests.MeltaLorTests
{
    public class ScannerModelTests
    {
        [Fact]
        public void PlugInMatchesTheModelsItListsAndOneWithoutVersionsMatchesNone()
        {
            var plugIn = new ScannerPlugIn("DS", "DS4308");
            var model = new ScannerModel("DS", "DS4308-SR");
            // Before any version is added, the plug-in matches no model, even one of its own
            // family.
            Assert.False(model.Add(plugIn));
            Assert.Equal("DS", new ScannerModel(plugIn).Family);

            plugIn.AddPluginVersion(new ScannerPlugInVersion { Models = new List<string> { "DS4308-HD", "DS4308-SR" } });
            Assert.True(model.Add(plugIn));
            Assert.False(new ScannerModel("DS", "DS8178").Add(plugIn));
        }
    }
}
