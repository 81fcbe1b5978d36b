using System.Collections.Generic;
using MeltaLor;
using PelveMex;
using Xunit;

namespace Desktop.Tests.PelveMexTests
{
    public class ADFRuleMachineTests
    {
        private static ADFAction Action(int value, string valueType, string dataType)
        {
            return new ADFAction(value, "Action " + value, 0, "", value, valueType, dataType, "", 0, "",
                new List<string> { "BYTE" }, "", "", false);
        }

        [Fact]
        public void Adf1RuleIsEncodedIntoABufferAndParsedBack()
        {
            var library = new ADFActionLibrary();
            ADFAction sendRest = Action(0x21, "NONE", "NONE");
            ADFAction pause = Action(0xE5, "BYTE", "RANGE");
            pause.Min = 1;
            pause.Max = 99;
            library.AddADFAction(sendRest, 1, "Send", 0);
            library.AddADFAction(pause, 2, "Pause", 0);
            // the parser looks up the string-match (200) and special op-code (700) criteria groups
            var criteria = new AdfCriteriaLibrary { CriteriaGroupList = new Dictionary<int, AdfCriteriaGroup> { { 200, new AdfCriteriaGroup() }, { 700, new AdfCriteriaGroup() } } };
            IAdfGlobalData globalData = new ADFGlobalData(new Dictionary<int, ADFBarcode>(), null, library, 55, 256, 120, 120, 0, 0, "1.0", criteria);
            var rule = new ADFRule(ref globalData);
            Assert.Equal(GlobalEnumerations.ADFReturnCodes.SUCCESS, rule.AddAction(sendRest));
            Assert.Equal(GlobalEnumerations.ADFReturnCodes.SUCCESS, rule.AddAction(pause));
            Assert.Equal(2, rule.ADFActions.Count);
            rule.ADFActions[1].SetCurrentValue(3);

            string buffer = ADFRuleMachine.Instance.GetADFBuffer(new List<IAdfRule> { rule }, GlobalEnumerations.ADFBufferType.WithSpace);
            Assert.Equal("0x01 0x08 0x11 0xF2 0x15 0x03", buffer);

            List<IAdfRule> parsed = ADFRuleMachine.Instance.GetADFRules(buffer, "1.0", ref globalData);
            Assert.Single(parsed);
            Assert.Equal(new[] { 0x21, 0xE5 }, new[] { parsed[0].ADFActions[0].ADFValue, parsed[0].ADFActions[1].ADFValue });
            Assert.Equal(3, parsed[0].ADFActions[1].CurrentValue);
        }
    }
}
