using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using DorriLia;
using MeltaLor;
using NGUDIParsingCodec;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    public class UDICodecTests
    {
        /// <summary>
        /// The UDI codec definition, copied into the test output folder.
        /// </summary>
        private static readonly string CodecFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Specifications", "UDI", "UDI_CODEC_DEF_1_0.xml");

        private static UDIParsingParaCat NewParaCat()
        {
            // as ApplicationManager.GetScanner makes it for a UDI 1.00 scanner with 881 to 883
            IUDIParsingGlobalData globalData = UDICodec.LoadUDIDataSetVersions(CodecFile).Values.Single(o => o.UDIVersionInfo.Version == "1.00");
            // Standards are keyed by their Index. 4096 matches the definition's UDI-BUFF-SIZE.
            return new UDIParsingParaCat(globalData, globalData.UDIStandards.ToDictionary(o => o.Index), 4096);
        }

        private static Scanner NewScanner(UDIParsingParaCat paraCat)
        {
            var scanner = new Scanner();
            // Seeded with the empty buffer "0x00 ", which RefreshScannerHexBuffers overwrites once
            // a standard is enabled.
            scanner.RawParameterDictionary["834"] = new Parameter
            {
                ID = "834",
                DataType = "STRING",
                CurrentValue = new ParameterValue("0x00 ", "0x00 "),
                DefaultValue = new ParameterValue("0x00 ", "0x00 "),
                ScannerParameterGroup = new RawParameterGroup(),
            };
            scanner.SetUDIParaCat(paraCat);
            return scanner;
        }

        [Fact]
        public void AStandardAndTwoSettingsAreWrittenToBuffer834AndReadBackAndABrokenBufferIsRefused()
        {
            UDIParsingParaCat written = NewParaCat();
            Assert.True(written.IsSupported);
            written.UDISetting = GlobalEnumerations.DataFormattingSettings.UDI;
            written.SelectedParsingStandardIndex = 0;
            written.SelectedParsingStandard.IsEnabled = true;
            written.IncludeParanthesisInAI = true;
            written.ChangeDataTransmissionOption = true;
            Scanner scanner = NewScanner(written);
            // RefreshScannerHexBuffers needs none of the fields Init fills, so a facade with no
            // constructor run is enough.
            var manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));

            manager.RefreshScannerHexBuffers(scanner);
            string buffer = scanner.RawParameterDictionary["834"].CurrentValue.Value;
            Assert.False(buffer.StartsWith("0x00 "));
            // CRLF becomes LF so the multi-line expectation matches on every platform.
            string script = new FlexiScriptBuilder.UDIScriptBuilder().GetFlexiScriptFromHexBuffer(buffer).Replace("\r\n", "\n");
            // the GS1 standard's default fields 01, 10, 21, and the control line: parentheses and transmission changed
            Assert.Contains("gs1_input[3] = (\n0x30310000, \n0x31300000, \n0x32310000\n);", script);
            Assert.Contains("ai_control[4] = (-1, 1, -1, 1, -1, -1, 1, -1, -1, -1, -1, -1);", script);

            UDIParsingParaCat read = NewParaCat();
            UDICodec.UdiBufferToUdiDom(ref read, buffer);
            // A buffer read back is flagged as undecodable rules, and that flag keeps the buffer
            // as it was when written again.
            Assert.True(read.UndecodableRulesPresent);
            // Split yields one more item than the byte count. For example, "0x0A 0x0B " gives 3
            // items for 2 bytes.
            Assert.Equal(buffer.Split(' ').Length, (int)read.TotalMemoryUsed + 1);
            Assert.Equal(buffer, UDICodec.UdiDomToUdiBuffer(read));

            // empty, a broken header, cut short: nothing is taken in
            foreach (string broken in new[] { "0x00 ", "0x21" + buffer.Substring(4), buffer.Substring(0, buffer.Length / 2) })
            {
                UDIParsingParaCat refused = NewParaCat();
                UDICodec.UdiBufferToUdiDom(ref refused, broken);
                Assert.False(refused.UndecodableRulesPresent);
                Assert.False(UDICodec.IsUdiProgrammed(refused, broken));
            }
        }

        [Fact]
        public void ResetReturnsTheDigitalLinkDiscardOptionToItsDefault()
        {
            UDIParsingParaCat paraCat = NewParaCat();
            // Anything but the default 2, so the reset has something to undo.
            paraCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue = 1;

            paraCat.ResetUdiParsingParaCat();

            // the codec's gs1DigitalLinkDefault, which UDIScriptBuilder writes to the scanner
            Assert.Equal(2, paraCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue);
        }
    }
}
