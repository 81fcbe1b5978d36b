using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using DTMXGenerator;
using NGVendor;
using NGVendor.Properties;
using Xunit;

namespace Desktop.Tests.Resources
{
    public class ResourceTests
    {
        [Fact]
        public void ImageAskedBeforeAnyEncodeFailsWithTheGeneratorsMessage()
        {
            // The message comes from DTMXGeneratorRes; without its embedded resources the
            // lookup itself throws MissingManifestResourceException.
            Exception ex = Record.Exception(() => new DataMatrix().SymbolImage);

            Assert.StartsWith("No symbol has been constructed yet!", ex.Message);
        }

        [Fact]
        public void BrandingHoldsEveryKeyVendorInfoAsksFor()
        {
            // VendorInfo answers "" for a missing key, so its key rule is applied here:
            // the member name split into words with "-", lowered.
            var split = new Regex("(?<=[A-Z])(?=[A-Z][a-z])|(?<=[^A-Z])(?=[A-Z])|(?<=[A-Za-z])(?=[^A-Za-z])");
            var doc = new XmlDocument();
            doc.Load(typeof(NGVendorRes).Assembly.GetManifestResourceStream("NGVendor.Resources.VendorInfo.xml"));
            var keys = doc.SelectNodes("vendor-information/*").Cast<XmlNode>().Select(n => n.Attributes["key"].Value).ToList();

            foreach (string name in Enum.GetNames(typeof(VendorInfo.StringKey)).Concat(Enum.GetNames(typeof(VendorInfo.BooleanKey))))
            {
                Assert.Contains(split.Replace(name, "-").ToLower(), keys);
            }
            Assert.NotNull(NGVendorRes.ResourceManager.GetString("K_1900000000"));
        }
    }
}
