/*
 * Round-trips ADF rules through the rule machine singleton: GetADFBuffer encodes a list of rules
 * into a text buffer, and GetADFRules parses one back into rules. InitialiseAdf1 has to run first,
 * as it points the singleton at the definition files and returns the global data whose action
 * library supplies the actions. That same global data is handed by ref to each new rule and to the
 * parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MeltaLor;
using PelveMex;
using Xunit;

namespace Desktop.Tests.PelveMexTests
{
    // both classes set the paths of the ADF singletons
    [Collection("ADF singletons")]
    public class ADFRuleMachineTests
    {
        internal static IAdfGlobalData InitialiseAdf1()
        {
            // the definitions ship under Specifications\ADF, as ApplicationManager.Init points at them
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Specifications", "ADF");
            ADFRuleMachine.Instance.ADFCodecDefPath = Path.Combine(dir, "ADF_CODEC_DEF_1_0.xml");
            ADFRuleMachine.Instance.ADFHelpContentPath = Path.Combine(dir, "ADF_DEFINITIONS.xml");
            // The version string given here is the one the tests pass again to GetADFRules.
            return ADFRuleMachine.Instance.InitialiseADF("1.0");
        }

        // "Send remaining data" then "Pause" 3
        internal static ADFRule SendAndPause(IAdfGlobalData globalData)
        {
            List<ADFAction> actions = globalData.ActionLibrary.ActionListUngrouped;
            var rule = new ADFRule(ref globalData);
            // Single throws unless the action library holds exactly one action with the value, and
            // AddAction must answer SUCCESS for each action.
            Assert.Equal(GlobalEnumerations.ADFReturnCodes.SUCCESS, rule.AddAction(actions.Single(a => a.ADFValue == 0x21)));
            Assert.Equal(GlobalEnumerations.ADFReturnCodes.SUCCESS, rule.AddAction(actions.Single(a => a.ADFValue == 0xE5)));
            // The value is set on the second action after both are added, and it must come back as
            // 3 from the parsed rule.
            rule.ADFActions[1].SetCurrentValue(3);
            return rule;
        }

        [Fact]
        public void Adf1RuleIsEncodedIntoABufferAndParsedBack()
        {
            IAdfGlobalData globalData = InitialiseAdf1();
            ADFRule rule = SendAndPause(globalData);
            Assert.Equal(2, rule.ADFActions.Count);

            string buffer = ADFRuleMachine.Instance.GetADFBuffer(new List<IAdfRule> { rule }, GlobalEnumerations.ADFBufferType.WithSpace);
            Assert.Equal("0x01 0x08 0x11 0xF2 0x15 0x03", buffer);

            List<IAdfRule> parsed = ADFRuleMachine.Instance.GetADFRules(buffer, "1.0", ref globalData);
            Assert.Single(parsed);
            Assert.Equal(new[] { 0x21, 0xE5 }, new[] { parsed[0].ADFActions[0].ADFValue, parsed[0].ADFActions[1].ADFValue });
            Assert.Equal(3, parsed[0].ADFActions[1].CurrentValue);
        }

        [Fact]
        public void RuleThatCannotBeEncodedIsLeftOutOfTheRuleCount()
        {
            IAdfGlobalData globalData = InitialiseAdf1();
            var broken = new ADFRule(ref globalData);
            // a text pair holding only its first text
            var pair = new ADFAction(0, "Replace", 0, "", 0xE7, "BSTR[]", "STRING-PAIR", "", 0, "", new List<string> { "BYTE" }, "", "", false);
            pair.CurrentStringValueList.Add("A");
            // The action is added straight to ADFActions rather than through AddAction.
            broken.ADFActions.Add(pair);
            ADFRule rule = SendAndPause(globalData);

            string buffer = ADFRuleMachine.Instance.GetADFBuffer(new List<IAdfRule> { broken, rule }, GlobalEnumerations.ADFBufferType.WithSpace);

            // GetADFBuffer marks the rule it could not encode and writes none of it. The buffer is
            // therefore exactly that of the one good rule and parses back to a single rule.
            Assert.False(broken.IsRuleAddedToBuffer);
            Assert.Equal("0x01 0x08 0x11 0xF2 0x15 0x03", buffer);
            Assert.Single(ADFRuleMachine.Instance.GetADFRules(buffer, "1.0", ref globalData));
        }
    }
}
