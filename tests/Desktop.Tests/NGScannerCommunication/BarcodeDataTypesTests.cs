using NGScannerCommunication;
using Xunit;

namespace Desktop.Tests.NGScannerCommunicationTests
{
    // The symbology names (with BelveDex's) need no WPF.
    public class BarcodeDataTypesTests
    {
        [Fact]
        public void SymbologyIdsMapToTheirNamesAndUnknownIdsToEmpty()
        {
            // Negative ids are mapped too.
            Assert.Equal(global::NGScannerCommunication.Properties.NGScannerCommunicationRes.Image, BarcodeDataTypes.GetDataType(-2));
            Assert.Equal(BelveDex.Properties.PluginRes.K_64, BarcodeDataTypes.GetDataType(2));
            // An id with no name gives an empty string, not null or an exception.
            Assert.Equal(string.Empty, BarcodeDataTypes.GetDataType(42));
        }
    }
}
