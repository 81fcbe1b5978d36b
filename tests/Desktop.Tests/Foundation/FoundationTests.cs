using System.IO;
using DTMXGenerator;
using GarnoBex;
using NGPRGDefMachine;
using Xunit;

namespace Desktop.Tests.Foundation
{
    /// <summary>
    /// Tests in the DataMatrix collection run one at a time.
    /// </summary>
    [Collection("DataMatrix")]
    public class FoundationTests
    {
        [Fact]
        public void SelfHashIsAddedCheckedAndBrokenByAnEdit()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<plugin><name>Demo</name></plugin>");

            // The hash is written into the file itself, so every later write needs a new one.
            Assert.True(Validator.AddSelfHash(path));
            Assert.Contains("self-hash", File.ReadAllText(path));
            Assert.True(Validator.CheckValidity(path));

            // A single changed character is enough to fail the check.
            File.WriteAllText(path, File.ReadAllText(path).Replace("Demo", "Dem0"));
            Assert.False(Validator.CheckValidity(path));
        }

        [Fact]
        public void DataMatrixTakesTheSmallestSizeThatHoldsTheText()
        {
            var symbol = new DataMatrix();
            symbol.Encode("HELLO");

            // 5 ASCII codewords: 10x10 holds 3, 12x12 holds 5.
            Assert.Equal(12, symbol.Width);
            Assert.Equal(12, symbol.Height);
            byte[,] pixels = symbol.PixelArray;
            for (int i = 0; i < 12; i++)
            {
                Assert.Equal(1, pixels[i, 0]);   // solid bottom edge of the finder pattern
                Assert.Equal(1, pixels[0, i]);   // solid left edge
            }
        }

        [Fact]
        public void DefinitionFileDescribesAParameterPerProduct()
        {
            // Init loads static data shared by later GetParaDescription calls.
            PRGDefMachine.Init(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Specifications", "PRGDefinitions", "PRGParameterDetails.xml"));

            var descriptions = PRGDefMachine.GetParaDescription(834);
            // Parameter 834 has two descriptions. The second applies to no listed model, hence the
            // empty string.
            Assert.Equal(2, descriptions.Count);
            Assert.Equal("DS8178, DS3578", descriptions[0].GetSupportedModels());
            Assert.Equal("Multicode data formatting rules.", descriptions[1].GetDescription());
            Assert.Equal(string.Empty, descriptions[1].GetSupportedModels());
            // An unknown id gives null, not an empty list.
            Assert.Null(PRGDefMachine.GetParaDescription(4712));
        }
    }
}
