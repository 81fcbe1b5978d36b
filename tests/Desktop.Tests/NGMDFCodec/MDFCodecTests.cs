using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FlexiScriptBuilder;
using MeltaLor;
using NGMDFCodec;
using Xunit;

namespace Desktop.Tests.NGMDFCodec
{
    public class MDFCodecTests
    {
        /// <summary>
        /// The MDF codec definition, copied into the test output folder.
        /// </summary>
        private static readonly string CodecFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Specifications", "MDF", "MDF_CODEC_DEF_1_0.xml");

        private static MDFParaCat NewParaCat(MDFGlobalData globalData)
        {
            // as ApplicationManager.GetMDFRuleSets makes them for a scanner with 882 and 883
            var ruleSets = new Dictionary<int, MDFRuleSet>
            {
                { 0, new MDFRuleSet(true, 0, "Group 1", ref globalData, "882") },
                { 1, new MDFRuleSet(true, 1, "Group 2", ref globalData, "883") },
            };
            // 4096 matches the definition's MDF-BUFF-SIZE.
            return new MDFParaCat(globalData, ruleSets, 4096);
        }

        private static void AddRule(MDFParaCat paraCat, int set, string barcode, string match)
        {
            MDFGlobalData globalData = paraCat.GlobalData;
            var rule = new MDFRule(ref globalData);
            paraCat.RuleSets[set].AddRule(ref rule);
            rule.SetSelectedBarcodes(new List<string> { barcode });
            // The match text goes in the first criteria slot. An empty match adds no content
            // condition, while "AB" adds a length check of at least 2 and character codes 65 and
            // 66.
            rule.UpdateCriteria(new List<int> { 0, 0, 0 }, 0, new List<string> { match, "", "" }, 1, 0, true, 0, 1);
            rule.AddAction(globalData.ActionLibrary.ActionListUngrouped.Single(o => o.MDFTag == "ALL_THAT_REMAINS"));
        }

        private static string[] ScriptLines(string buffer)
        {
            // Lines are trimmed because the builder's line endings and trailing spaces are not
            // what is being compared.
            return new MDFScriptBuilder().GetFlexiScriptFromHexBuffer(buffer).Split('\n').Select(o => o.Trim()).ToArray();
        }

        [Fact]
        public void TwoRuleSetsAreWrittenToTheBufferAndReadBackAndABrokenBufferIsRefused()
        {
            var barcodes = new List<BarcodeList>
            {
                new BarcodeList("CODE39", "Code 39", 2000000000, "1", 1, 0, ""),
                new BarcodeList("CODE128", "Code 128", 2000000001, "2", 2, 1, ""),
            };
            // Init sets static codec state. Each test calls it before asking for global data, so
            // no test depends on another's barcodes.
            MDFCodec.Init(CodecFile, new List<string>(), barcodes);
            MDFGlobalData globalData = MDFCodec.GetMDFGlobalData("2.00", "1.00", "1.00");
            Assert.NotNull(globalData);

            MDFParaCat written = NewParaCat(globalData);
            AddRule(written, 0, "Code 39", "");
            AddRule(written, 1, "Code 128", "AB");
            // A setting outside the rules, to check that settings round-trip too.
            written.IsAllBarcodesWithInSingleFrame = true;
            string buffer = MDFCodec.MDFDomToMDFBuffer(written);
            Assert.StartsWith("0x", buffer);
            Assert.False(buffer.StartsWith("0x00 "));

            // read back as a scanner's buffer is: settings decoded, the rules kept as the script
            MDFParaCat read = NewParaCat(globalData);
            MDFCodec.MDFBufferToMDFDom(ref read, buffer);
            Assert.True(read.IsAllBarcodesWithInSingleFrame);
            Assert.Equal(buffer.Split(' ').Length, (int)read.TotalMemoryUsed + 1);
            // The rules are marked undecodable as a scanner's read marks them, so writing again
            // re-emits them from the buffer's script.
            read.UndecodableRulesPresent = true;
            string[] script = ScriptLines(buffer);
            Assert.Contains("If r==1 And S[n]==1", script);
            Assert.Contains("If r==2 And S[n]==2 And (L[n]-0>=2 And C[n,0]==65 And C[n,1]==66)", script);
            // Written again, the buffer gives the same script line for line.
            Assert.Equal(script, ScriptLines(MDFCodec.MDFDomToMDFBuffer(read)));

            // empty, a broken header, cut short: nothing is decoded
            foreach (string broken in new[] { "0x00 ", "0x21" + buffer.Substring(4), buffer.Substring(0, buffer.Length / 2) })
            {
                MDFParaCat refused = NewParaCat(globalData);
                MDFCodec.MDFBufferToMDFDom(ref refused, broken);
                Assert.False(refused.IsAllBarcodesWithInSingleFrame);
                Assert.False(MDFCodec.IsMdfProgrammed(refused, broken));
            }
        }

        // A scanner's script whose decode section opens with the rule-set condition block, saved again with its
        // rules undecodable and no preferred symbol: that block is dropped and the rest of the section kept.
        [Fact]
        public void UndecodableScriptSavedWithoutPreferredSymbolKeepsTheRestOfItsDecodeSection()
        {
            MDFCodec.Init(CodecFile, new List<string>(), new List<BarcodeList>());
            MDFParaCat paraCat = NewParaCat(MDFCodec.GetMDFGlobalData("2.00", "1.00", "1.00"));
            paraCat.UndecodableRulesPresent = true;
            var builder = new MDFScriptBuilder { ObjParaCat = paraCat };
            // The scanner's script carries a preferred-symbol block ahead of the rule-set
            // conditions.
            builder.TokBuffer = builder.TokenizeFlexiScript(string.Join(Environment.NewLine,
                "On Decode", "If E[0]!=-1", "send_preferred();", "EndIf", "If r==1 And S[n]==1", "send_all();", "EndIf"), false);

            string saved = builder.DeTokenizeFlexiScript(builder.TokenizeFlexiScript(false));

            // Blank lines are ignored, so only the kept statements and their order count.
            Assert.Equal(new[] { "On Decode", "If r==1 And S[n]==1", "send_all();", "EndIf" },
                saved.Split('\n').Select(o => o.Trim()).Where(o => o != "").ToArray());
        }
    }
}
