/*
 * Tests for Adf2Rule and Adf2GlobalData. NewRule builds a small in-memory global data with an
 * action library, an advanced-settings group under key 100 and a criteria group under key 800.
 * Each test then adds actions or criteria to a rule and checks four things: that the rule keeps
 * its own copies, range checks, the data-loss check, criteria saving with a separator, and that
 * Clone is independent of its source.
 */
using System;
using System.Collections.Generic;
using MeltaLor;
using Xunit;
using static MeltaLor.GlobalEnumerations;

namespace Desktop.Tests.MeltaLorTests
{
    public class AdfRuleTests
    {
        /// <summary>
        /// The value is passed as both the first and the fifth constructor argument, and the label
        /// is "Action " plus its decimal form, so 0xE1 gives "Action 225". Every action gets the
        /// same two-entry list of "BYTE" and "WORD".
        /// </summary>
        private static ADFAction Action(int value, string valueType, string dataType)
        {
            return new ADFAction(value, "Action " + value, 0, "", value, valueType, dataType, "", 0, "",
                new List<string> { "BYTE", "WORD" }, "", "", false);
        }

        /// <summary>
        /// Every given action is registered in the library with the same arguments. The rule is
        /// built over that library, so AddAction only accepts actions listed here. Adf2Rule takes
        /// the global data by ref, so it must be a local of the interface type.
        /// </summary>
        private static Adf2Rule NewRule(params ADFAction[] library)
        {
            var actions = new ADFActionLibrary();
            foreach (ADFAction action in library)
                actions.AddADFAction(action, 1, "Send", 0);
            var failure = new AdfAdvancedSettingsGroup();
            failure.AdfAdvancedSettingsItems.Add(new AdfAdvancedSettings { Value = "F9" });
            var twoD = new AdfCriteriaGroup();
            // This criteria item's Value "2D" is what the saved criteria collection places between
            // sections.
            twoD.AdfCriteriaItems.Add(new AdfCriteriaItem { GroupId = "800", Value = "2D" });
            IAdfGlobalData globalData = new Adf2GlobalData
            {
                Version = "2.0",
                ActionLibrary = actions,
                AdvancedSettingsLibrary = new AdfAdvancedSettingsLibrary { AdfAdvancedSettingsGroupList = new Dictionary<int, AdfAdvancedSettingsGroup> { { 100, failure } } },
                CriteriaLibrary = new AdfCriteriaLibrary { CriteriaGroupList = new Dictionary<int, AdfCriteriaGroup> { { 800, twoD } } },
            };
            return new Adf2Rule(ref globalData);
        }

        [Fact]
        public void RuleTakesCopiesOfLibraryActionsAndFlagsStringsTooLongForCompactRules()
        {
            ADFAction text = Action(0xE1, "BSTR[]", "STRING");
            // The range action accepts 1 to 99.
            ADFAction pause = Action(0xE2, "BYTE", "RANGE");
            pause.Min = 1;
            pause.Max = 99;
            Adf2Rule rule = NewRule(text, pause);

            // Both library actions are accepted; 0x42 is not in the library, so it is refused with
            // UNKNOWN_ERROR and the count stays at 2.
            Assert.Equal(ADFReturnCodes.SUCCESS, rule.AddAction(text));
            Assert.Equal(ADFReturnCodes.SUCCESS, rule.AddAction(pause));
            Assert.Equal(ADFReturnCodes.UNKNOWN_ERROR, rule.AddAction(Action(0x42, "NONE", "NONE")));
            Assert.Equal(2, rule.ADFActions.Count);

            // Setting a string on the rule's action leaves the library action's list empty, which
            // shows that AddAction stored a copy.
            ADFAction added = rule.ADFActions[0];
            Assert.True(added.SetCurrentValue("hello"));
            Assert.Empty(text.CurrentStringValueList);
            // 100 is above Max 99 and is rejected; 99 is the top of the range and is accepted.
            Assert.False(rule.ADFActions[1].SetCurrentValue(100));
            Assert.True(rule.ADFActions[1].SetCurrentValue(99));
            // A 5-character string is not flagged, but the 11-character "hello world" is.
            Assert.False(rule.CheckForPossibleLossOfData());

            added.SetCurrentValue("hello world");
            Assert.True(rule.CheckForPossibleLossOfData());
        }

        [Fact]
        public void SavedCriteriaAreCopiedSeparatedBy2DAndCheckedForLargeValues()
        {
            Adf2Rule rule = NewRule(Action(0xE1, "BSTR[]", "STRING"));
            // Two criteria sections with values 12 and 253 are saved into collection slot 1.
            var first = new AdfCriteriaItem { GroupId = "200", CurrentValue = 12 };
            rule.CriteriaList.Add(new List<object> { first });
            rule.CriteriaList.Add(new List<object> { new AdfCriteriaItem { GroupId = "200", CurrentValue = 253 } });
            rule.CurrentCriteriaCollectionIndex = 1;

            rule.SaveCriteriaToCriteriaCollection(false);

            // Three entries are expected: the first section, the "2D" separator from group 800,
            // then the second section.
            List<object> saved = rule.AdfCriteriaCollection[1];
            Assert.Equal(3, saved.Count);
            Assert.Equal("2D", ((AdfCriteriaItem)((List<object>)saved[1])[0]).Value);
            // The saved item is a copy and not the instance that was added.
            Assert.NotSame(first, ((List<object>)saved[0])[0]);
            // With 253 among the saved values, the check reports possible loss of data.
            Assert.True(rule.CheckForPossibleLossOfData());
        }

        [Fact]
        public void SavingCriteriaThatCannotBeReadTellsTheCallerAndKeepsTheSavedSection()
        {
            Adf2Rule rule = NewRule(Action(0xE1, "BSTR[]", "STRING"));
            rule.CriteriaList.Add(new List<object> { new AdfCriteriaItem { GroupId = "200", CurrentValue = 12 } });
            rule.CurrentCriteriaCollectionIndex = 1;
            rule.SaveCriteriaToCriteriaCollection(false);

            // GroupId "abc" cannot be parsed as a number.
            rule.CriteriaList.Add(new List<object> { new AdfCriteriaItem { GroupId = "abc" } });

            // The FormatException reaches the caller, and slot 1 still holds only the one section
            // saved before.
            Assert.Throws<FormatException>(() => rule.SaveCriteriaToCriteriaCollection(false));
            Assert.Single(rule.AdfCriteriaCollection[1]);
        }

        [Fact]
        public void UndoingCriteriaInACloneLeavesTheSourceRule()
        {
            Adf2Rule rule = NewRule(Action(0xE1, "BSTR[]", "STRING"));
            rule.CriteriaList.Add(new List<object> { new AdfCriteriaItem { GroupId = "200", CurrentValue = 12 } });
            rule.CurrentCriteriaCollectionIndex = 1;
            rule.SaveCriteriaToCriteriaCollection(false);

            IAdfRule copy = rule.Clone();
            // Removing from the clone's slot leaves the source's slot with its single entry, so
            // Clone copies the collection lists.
            copy.AdfCriteriaCollection[1].RemoveAt(0);

            Assert.Single(rule.AdfCriteriaCollection[1]);
        }

        [Fact]
        public void BarcodeDictionariesSetFromTheFrontEndAreTheGlobalDataDictionaries()
        {
            var globalData = new Adf2GlobalData();
            var actions = new Dictionary<string, string> { { "21", "Send remaining data" } };
            var codeTypes = new Dictionary<string, string> { { "03", "QR Code" } };

            // The setter returns true and keeps the very dictionary instances it was handed, not
            // copies.
            Assert.True(globalData.SetBarcodeDictionaries(actions, codeTypes));
            Assert.Same(actions, globalData.ADFActionBarcodeDictionary);
            Assert.Same(codeTypes, globalData.CodeTypeBarcodeDictionary);
        }
    }
}
