using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static MeltaLor.GlobalEnumerations;

namespace Desktop.Tests.NGStatisticsTests
{
    // StatItem, StatScanner and 007's StatisticsManager hold WPF types and don't load under Mono:
    // what they hand each other is checked here by value, and the layout as the file 017 loads.
    public class StatisticsScreenTests
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        [Fact]
        public void TheLayoutsSlowestDecodeButtonsNameWhatTheViewLooksUp()
        {
            // the layout and data dictionary that ship with 007 (copied beside the test assembly)
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Specifications", "STAT");
            XDocument layout = XDocument.Load(Path.Combine(dir, "STATLayoutDef.xaml"));
            XDocument data = XDocument.Load(Path.Combine(dir, "STATDataDef.xml"));
            Func<string, XElement> named = n => layout.Descendants().Single(e => (string)e.Attribute(X + "Name") == n);
            Func<string, XElement> attribute = id => data.Descendants("attribute").Single(e => (string)e.Attribute("id") == id);

            // StatScanner.StatHGCommandActions splits the parameter at commas and raises PRINT for 0,
            // SHOW for 1, SAVE for 2 and HELP for "4"; the view switches on these names
            Assert.Equal(new[] { StatHGActions.PRINT, StatHGActions.SHOW, StatHGActions.SAVE, StatHGActions.HELP },
                new[] { StatHGActions.PrintStat, StatHGActions.GetSlowestImage, StatHGActions.SaveImage, StatHGActions.SlowestImageInfo });
            string[][] parameters = layout.Descendants()
                .Where(e => (string)e.Attribute("Command") == "{Binding ClickCommand}")
                .Select(e => ((string)e.Attribute("CommandParameter")).Split(','))
                .ToArray();
            Assert.Equal(new[] { "0", "1", "2", "4" }, parameters.Select(p => p[0]).Distinct().OrderBy(c => c));

            foreach (string[] p in parameters)
            {
                switch (p[0])
                {
                    case "1": // GetSlowestImage: a statistic whose image 007 can ask for (its id-hex is what 1755 lists)
                        Assert.NotNull(attribute(p[1]).Element("id-hex"));
                        Assert.Contains(layout.Descendants().Where(e => e.Name.LocalName == "Image"),
                            e => (string)e.Attribute("Source") == "{Binding Statistics[" + p[1] + "].SlowestImage}");
                        break;
                    case "2": // SaveImage: the named Image
                        Assert.Equal("Image", named(p[1]).Name.LocalName);
                        break;
                    case "0": // PrintStat: copies of two named borders, the image among them, and the slowest decode data
                        Assert.Equal("Border", named(p[1]).Name.LocalName);
                        Assert.Equal("Border", named(p[2]).Name.LocalName);
                        Assert.Contains(named(p[2]).Descendants(), e => e.Name.LocalName == "Image" && e.Attribute(X + "Name") != null);
                        Assert.Equal("byte-array", (string)attribute(p[3]).Attribute("datatype"));
                        break;
                    default:
                        Assert.Equal(new[] { "4" }, p);
                        break;
                }
            }
        }

        [Fact]
        public void ASlowestDecodeImageIsShownAndSavedInTheStateTheManagerGivesIt()
        {
            // 007 marks a fetched image LoadedImage and one read from a file LoadedFromFile. StatItem
            // shows an image (zoom, Save) for ImageRetrievedFromFile, CurrentImageDiff and
            // ImageRetrievedSlowestDecode (Show too, but for a file's); SaveScannerStatistics embeds
            // the images of AVAILABLE, COMPUTING and LoadedFromFile items.
            Assert.Equal(StatSlowestDecodeImageStates.ImageRetrievedSlowestDecode, StatSlowestDecodeImageStates.LoadedImage);
            Assert.Equal(StatSlowestDecodeImageStates.AVAILABLE, StatSlowestDecodeImageStates.LoadedImage);
            Assert.Equal(StatSlowestDecodeImageStates.ImageRetrievedFromFile, StatSlowestDecodeImageStates.LoadedFromFile);
            // Unknown (no image to ask for) gets StatItem's NoImage placeholder with Show off; Unloaded
            // (one to ask for) its "Click Show Image" placeholder, which is neither shown as an image nor saved
            Assert.Equal(StatSlowestDecodeImageStates.NoImage, StatSlowestDecodeImageStates.Unknown);
            Assert.DoesNotContain(StatSlowestDecodeImageStates.Unloaded, new[] { StatSlowestDecodeImageStates.NoImage,
                StatSlowestDecodeImageStates.ImageRetrievedFromFile, StatSlowestDecodeImageStates.CurrentImageDiff,
                StatSlowestDecodeImageStates.ImageRetrievedSlowestDecode, StatSlowestDecodeImageStates.AVAILABLE, StatSlowestDecodeImageStates.COMPUTING });
        }

        [Fact]
        public void TheResetAndPrintDialogsMeetTheirReceivers()
        {
            // 017 resets on the first of each pair; 029's StatisticsResetAll and StatisticsResetCategory raise the second
            Assert.Equal(MessageActionType.RBHG_STATISTICS_RESET_ALL, MessageActionType.Statistics_ResetAll_Perform);
            Assert.Equal(MessageActionType.RBHG_STATISTICS_RESET_CATEGORY, MessageActionType.STATRESETCATEGORY);
            Assert.NotEqual(MessageActionType.RBHG_STATISTICS_RESET_ALL, MessageActionType.RBHG_STATISTICS_RESET_CATEGORY);
            // 029's ConfigPopupDialog opens the statistics report as StatisticsOfScanner; its
            // BarCodePrintoutContent builds, prints and saves that report for TEST_REPORT
            Assert.Equal(ReportTypes.TEST_REPORT, ReportTypes.StatisticsOfScanner);
        }
    }
}
