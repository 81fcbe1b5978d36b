/*
 * Converts between a multicode data formatting settings model, held in ObjParaCat, and FlexiScript
 * text that the base ScriptBuilder turns into tokens and back. Generation picks a template and
 * code snippets that match the model's language, building-block and codec versions. It then fills
 * the template's numbered placeholders with conditions for the preferred symbol, for each rule set
 * and its rules, and for the output actions. Parsing walks a detokenized script section by section
 * and writes session flags and preferred-symbol settings back into the model. When the model
 * reports undecodable rules, the stored script is kept and only its preferred-symbol lines are
 * rewritten.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using MeltaLor;

namespace FlexiScriptBuilder
{
    /// <summary>
    /// Each instance holds its own TokBuffer and ObjParaCat, but the Variable definitions below are
    /// static. Every instance therefore formats with the definitions loaded by the most recent
    /// GetFlexiScriptBlocks call on any instance.
    /// </summary>
    public class MDFScriptBuilder : ScriptBuilder
    {
        /// <summary>
        /// Script variable definitions, each with a RegulerExpression that recognises its line, a
        /// parameter regex and default for its value, and a Snippet format string.
        /// SetKeywordsAndVariables fills them by key, and a key absent from the language definition
        /// leaves its property null.
        /// </summary>
        private static Variable CheckPreferredSymbol { get; set; }
        private static Variable PreferredSymbolPrioritizationTime { get; set; }
        private static Variable InterDecodeTimeOut { get; set; }
        private static Variable RuleSet { get; set; }
        private static Variable AllBarcodeWithinSingleFrame { get; set; }
        private static Variable DiscardBarcodeNotWithinPatternMatch { get; set; }
        private static Variable MulticodeOverridePreferredSymbol { get; set; }
        private static Variable MatchBarcodeCharacter { get; set; }
        private static Variable EnambelDisableRuleSet { get; set; }
        private static Variable CompareLength { get; set; }
        private static Variable BarcodePointer { get; set; }
        private static Variable CompareSymbology { get; set; }
        private static Variable TimerCycle { get; set; }

        /// <summary>
        /// Written into generated scripts as the title metadata and required by IsValidCode, so a
        /// buffer is recognised only if its metadata contains this exact text.
        /// </summary>
        private const string FlexiScriptTitle = "Multicode Data Formatting";

        /// <summary>
        /// Tokenized script bytes, read by DeTokenizeFlexiScript. The undecodable-rules path of
        /// TokenizeFlexiScript needs them set first.
        /// </summary>
        public byte[] TokBuffer { get; set; }

        /// <summary>
        /// Settings model that generation reads and parsing writes. TokenizeFlexiScript checks it
        /// for null; the other entry points assume it is set.
        /// </summary>
        public MDFParaCat ObjParaCat { get; set; }

        public MDFScriptBuilder()
        {
        }

        /// <summary>
        /// Returns true only when the metadata the base class extracts from the hex buffer is
        /// non-empty and contains both the title constant and the base description text. No tokens
        /// are decoded into the model.
        /// </summary>
        public bool IsValidCode(string buffer)
        {
            var script = GetFlexiScriptMetadataFromHexBuffer(buffer);
            return !string.IsNullOrEmpty(script) && script.Contains(FlexiScriptTitle) && script.Contains(FlexiScriptDescription);
        }

        /// <summary>
        /// Replaces TokBuffer with the bytes the base class decodes from the hex text;
        /// DeTokenizeFlexiScript and the undecodable-rules path of TokenizeFlexiScript read them
        /// afterwards.
        /// </summary>
        public void SetTokBufferFromHexString(string buffer)
        {
            TokBuffer = HexBufferToByteArray(buffer);
        }

        /// <summary>
        /// Produces the tokenized bytes for the current model; the base overload does the
        /// tokenizing, and saveScript is passed through to it unchanged.
        /// </summary>
        public byte[] TokenizeFlexiScript(bool saveScript)
        {
            if (ObjParaCat == null)
                throw new Exception("MDFParaCat can't be null.");

            // With undecodable rules present the model cannot rebuild the whole script, so the
            // stored TokBuffer is detokenized and only its preferred-symbol parts are replaced.
            // Otherwise the full script is generated from the model. In the first case
            // DeTokenizeFlexiScript skips BuildObjectUsingScript, so the model's preferred-symbol
            // settings are not overwritten by the old script.
            var flexiScript = ObjParaCat.UndecodableRulesPresent
                                  ? InjectPreferredSymbol(DeTokenizeFlexiScript())
                                  : BuildScriptUsingObject();
            return TokenizeFlexiScript(flexiScript, saveScript);
        }

        /// <summary>
        /// Turns TokBuffer back into script text. When the model has no undecodable rules it also
        /// parses that text into ObjParaCat, so calling it overwrites the model's session flags and
        /// preferred-symbol settings.
        /// </summary>
        public string DeTokenizeFlexiScript()
        {
            if (TokBuffer == null)
                throw new Exception("TokBuffer can't be null.");

            var flexiScript = DeTokenizeFlexiScript(TokBuffer);
            // ObjParaCat is read here without a null check, so it must be assigned before this
            // call.
            if (!ObjParaCat.UndecodableRulesPresent)
            {
                BuildObjectUsingScript(flexiScript);
            }
            return flexiScript;
        }

        /// <summary>
        /// Generates the complete script from the model. Times are divided by the TimerCycle
        /// default to become cycle counts. For example, a stored prioritization time of 300 with a
        /// cycle of 10 gives 30. A DecodeTimeMDF of 1.5 becomes 1.5 × 1000 / 10 = 150, written with
        /// the invariant culture so the decimal mark is always a dot. BuildObjectUsingScript
        /// multiplies the prioritization count back, so 30 returns as 300.
        /// </summary>
        private string BuildScriptUsingObject()
        {
            try
            {
                // GetFlexiScriptBlocks returns null when the versions match no definition. That
                // surfaces here as an exception from the Template access, which the catch below
                // traces and rethrows; an empty template gets its own message.
                var token = GetFlexiScriptBlocks();
                if (string.IsNullOrEmpty(token.Template))
                    throw new Exception("FlexiScript template is empty.");

                // Only valid rule sets take part, ordered by Index. Their count fills placeholder
                // 8, and Index + 1 is the rule-set number written throughout the script, so Index
                // 0 appears as 1.
                var ruleSets = ObjParaCat.RuleSets.Values.Where(o => o.IsValid).OrderBy(o => o.Index).ToList();
                // Must run before the snippet helpers: GetRulesActions reads the
                // DuplicateRuleIndex values it sets, and GetRuleSets and GetMatchedRules filter on
                // IsDuplicateRule.
                SetDuplicateRuleIndex(ruleSets);

                var script = string.Format(token.Template,
                                           ">",
                                           "<",
                                           string.IsNullOrEmpty(MetadataCopyright.Parameters[0].DefaultValue)
                                               ? string.Empty
                                               : string.Format(MetadataCopyright.Snippet, MetadataCopyright.Parameters[0].DefaultValue),
                                           string.IsNullOrEmpty(MetadataDescription.Parameters[0].DefaultValue)
                                               ? string.Empty
                                               : string.Format(MetadataDescription.Snippet, MetadataDescription.Parameters[0].DefaultValue),
                                           string.Format(MetadataTitle.Snippet, FlexiScriptTitle),
                                           string.IsNullOrEmpty(ObjParaCat.GlobalData.FSVersion)
                                               ? string.Empty
                                               : string.Format(MetadataVersion.Snippet, ObjParaCat.GlobalData.FSVersion),
                                           ObjParaCat.PreferredSymbol.SelectedBarcodes.Any() ? One : MinusOne,
                                           ObjParaCat.PreferredSymbol.SelectedBarcodes.Any()
                                               ? ((ObjParaCat.PreferredSymbol.PriorotizationTime > 0
                                                       ? ObjParaCat.PreferredSymbol.PriorotizationTime
                                                       : ObjParaCat.PreferredSymbol.DefaultPrioritizationTime) /
                                                  int.Parse(TimerCycle.Parameters[0].DefaultValue)).ToString()
                                               : MinusOne,
                                           ruleSets.Count(),
                                           ObjParaCat.IsAllBarcodesWithInSingleFrame ? One : MinusOne,
                                           ObjParaCat.DiscardBarcodeNotWithInPatternMatch ? One : MinusOne,
                                           ObjParaCat.PreferredSymbol.SelectedBarcodes.Any() ? (ObjParaCat.PreferredSymbol.IsOverridenByMDF ? One : MinusOne) : One,
                                           GetPreferredSymbol(token),
                                           ObjParaCat.DecodeTimeMDF > 0.0
                                               ? ((ObjParaCat.DecodeTimeMDF * 1000) /
                                                  int.Parse(TimerCycle.Parameters[0].DefaultValue)).ToString((IFormatProvider) CultureInfo.InvariantCulture)
                                               : InterDecodeTimeOut.Parameters[0].DefaultValue,
                                           GetRuleSets(token, ruleSets),
                                           GetMatchedRules(false, _OR, ruleSets),
                                           GetRequiredForMatchOutput(token, ruleSets),
                                           GetNotPartOfMatchOutput(token, ruleSets),
                                           ObjParaCat.GlobalData.DecodeLength);

                // Drops every line that is empty or only whitespace, which the optional
                // placeholders leave behind. With Multiline, ^ and $ work per line, and because \s
                // also matches newlines, a run of blank lines goes in one match.
                return Regex.Replace(script, @"^\s*$\n", string.Empty, RegexOptions.Multiline);
            }
            catch (Exception ex)
            {
                // Traces the message, then passes the exception on to the caller.
                Trace.WriteLine(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Reads a script back into ObjParaCat. Lines before the first section keyword are ignored.
        /// In the new-session section, the check, prioritization-time, single-frame, discard and
        /// override lines set the matching model values. In the decode section, the first line
        /// matching a preferred-symbol rule snippet starts recovery of selected barcodes, length
        /// condition, string position and strings to match. Other sections are passed over.
        /// </summary>
        private void BuildObjectUsingScript(string flexiScript)
        {
            var token = GetFlexiScriptBlocks();

            var keyword = string.Empty;
            var newStarted = false;
            var preferredSelected = false;
            var preferredInjected = false;
            var isLastLine = false;

            // Splitting on all three separators accepts both Windows and Unix line endings. The
            // empty pieces this leaves are skipped below after trimming.
            foreach (var l in flexiScript.Split(new[] {Environment.NewLine, "\r\n", "\n"}, StringSplitOptions.None))
            {
                var line = l.Trim();

                if (string.IsNullOrEmpty(line))
                    continue;

                // Once a section keyword has been seen, a later keyword line only switches the
                // current section and is not parsed further.
                if (newStarted)
                {
                    if (line.StartsWith(_NEW_SESSION) || line.StartsWith(_DECODE) || line.StartsWith(_ALARM) ||
                        line.StartsWith(_END_OF_SESSION) || line.StartsWith(_END_OF_FRAME))
                    {
                        keyword = line;
                        continue;
                    }

                    // Sections are detected with StartsWith but routed by exact equality. A
                    // keyword line carrying extra text after trimming therefore opens a section
                    // whose lines reach neither branch.
                    if (keyword == _NEW_SESSION)
                    {
                        #region new_session
                        // Each flag line is recognised by its variable's RegulerExpression. The
                        // value is the first match of the parameter regex, or the parameter's
                        // default when nothing matches, and the flag is true only when the trimmed
                        // text equals One.
                        if (new Regex(CheckPreferredSymbol.RegulerExpression).IsMatch(line))
                        {
                            var match = Regex.Matches(line, CheckPreferredSymbol.Parameters[0].RegExValue, RegexOptions.Singleline);
                            ObjParaCat.PreferredSymbol.IsEnabled = ((match.Count > 0
                                                                         ? match[0].Value
                                                                         : CheckPreferredSymbol.Parameters[0].DefaultValue).Trim() == One);
                        }
                        else if (new Regex(PreferredSymbolPrioritizationTime.RegulerExpression).IsMatch(line))
                        {
                            var match = Regex.Matches(line, PreferredSymbolPrioritizationTime.Parameters[0].RegExValue, RegexOptions.Singleline);
                            int preferredTime = int.Parse((match.Count > 0
                                                               ? match[0].Value
                                                               : PreferredSymbolPrioritizationTime.Parameters[0].DefaultValue).
                                                              Trim());
                            // A count of zero or below leaves the stored time unchanged. A count
                            // of 30 with a timer cycle of 10 stores 300, the inverse of the
                            // division done when generating.
                            if (preferredTime > 0)
                            {
                                ObjParaCat.PreferredSymbol.PriorotizationTime = preferredTime * int.Parse(TimerCycle.Parameters[0].DefaultValue);
                            }
                        }
                        else if (new Regex(AllBarcodeWithinSingleFrame.RegulerExpression).IsMatch(line))
                        {
                            var match = Regex.Matches(line, AllBarcodeWithinSingleFrame.Parameters[0].RegExValue, RegexOptions.Singleline);
                            ObjParaCat.IsAllBarcodesWithInSingleFrame = ((match.Count > 0
                                                                             ? match[0].Value
                                                                             : AllBarcodeWithinSingleFrame.Parameters[0].DefaultValue).Trim() == One);

                        }
                        else if (new Regex(DiscardBarcodeNotWithinPatternMatch.RegulerExpression).IsMatch(line))
                        {
                            var match = Regex.Matches(line, DiscardBarcodeNotWithinPatternMatch.Parameters[0].RegExValue, RegexOptions.Singleline);
                            ObjParaCat.DiscardBarcodeNotWithInPatternMatch = ((match.Count > 0
                                                                             ? match[0].Value
                                                                             : DiscardBarcodeNotWithinPatternMatch.Parameters[0].DefaultValue).Trim() == One);
                        }
                        else if (new Regex(MulticodeOverridePreferredSymbol.RegulerExpression).IsMatch(line))
                        {
                            var match = Regex.Matches(line, MulticodeOverridePreferredSymbol.Parameters[0].RegExValue, RegexOptions.Singleline);
                            ObjParaCat.PreferredSymbol.IsOverridenByMDF = ((match.Count > 0
                                                                             ? match[0].Value
                                                                             : MulticodeOverridePreferredSymbol.Parameters[0].DefaultValue).Trim() == One);
                        }
                        #endregion
                    }
                    else if (keyword == _DECODE)
                    {
                        // Two flags form a small state machine. preferredSelected turns true on
                        // the first line matching a preferred-symbol snippet; preferredInjected
                        // turns true once nothing more is to be read, after which decode lines are
                        // ignored.
                        if (!preferredInjected)
                        {
                            MatchCollection symbologies;
                            if (!preferredSelected)
                            {
                                // Tries each preferred-symbol snippet's regex on the line, and the
                                // first match stops the search.
                                foreach (var snippet in token.PreferredSymbolRule.CodeSnippets)
                                {
                                    if (new Regex(snippet.RegulerExpression).IsMatch(line))
                                    {
                                        preferredSelected = true;
                                        // A snippet with Condition -1 is the form
                                        // GetPreferredSymbol picks when there is no string to
                                        // match, so recovery ends after this line.
                                        if (snippet.Condition == -1)
                                        {
                                            preferredInjected = true;
                                        }

                                        // Recovers the one-based StringToMatchPosition from an
                                        // offset such as L[n]-2>=, which yields 2 and is stored as
                                        // 3, undoing the minus one applied when generating.
                                        // Without that text the position is left as it was.
                                        var match = Regex.Match(line, "L\\[n\\]-[0-9]+>=", RegexOptions.Singleline);
                                        if (string.IsNullOrEmpty(match.Value))
                                            break;
                                        match = Regex.Match(match.Value, "[0-9]+", RegexOptions.Singleline);
                                        if(string.IsNullOrEmpty(match.Value))
                                            break;
                                        ObjParaCat.PreferredSymbol.StringToMatchPosition = int.Parse(match.Value) + 1;
                                        break;
                                    }
                                }

                                // Decode lines before the preferred-symbol line are skipped.
                                if (!preferredSelected)
                                    continue;

                                symbologies = Regex.Matches(line, CompareSymbology.RegulerExpression, RegexOptions.Singleline);
                                // A line with no CompareSymbology match ends preferred-symbol
                                // recovery with no barcodes, lengths or strings read.
                                if (symbologies.Count == 0)
                                {
                                    preferredSelected = true;
                                    preferredInjected = true;
                                    continue;
                                }

                                foreach (var item in symbologies)
                                {
                                    var match = Regex.Match(item.ToString(), CompareSymbology.Parameters[0].RegExValue, RegexOptions.Singleline);
                                    if (!string.IsNullOrEmpty(match.Value))
                                    {
                                        // The number in each comparison is cast to
                                        // FlexiBarcodeTypes, and its name is looked up among the
                                        // model's barcode types by MDFValue. The SingleOrDefault
                                        // result is added as it is.
                                        var barcode = GetMDFValueByBarcodeTypeEnum(int.Parse(match.Value.Trim()));
                                        var barcodeType = ObjParaCat.GlobalData.BarcodeTypes.Values.SingleOrDefault(o => o.MDFValue == barcode);
                                        ObjParaCat.PreferredSymbol.SelectedBarcodes.Add(barcodeType);
                                    }
                                }

                                // Length conditions are tried from the highest Index down. The
                                // first whose regex matches sets CodeLengthSelection even when it
                                // yields no numbers, in which case BarcodeLength keeps its old
                                // entries.
                                foreach (var condition in token.Mapping.LengthConditions.OrderByDescending(o=>o.Index))
                                {
                                    var conditionMatch = Regex.Match(line, condition.RegulerExpression, RegexOptions.Singleline);

                                    if (!string.IsNullOrEmpty(conditionMatch.Value))
                                    {
                                        symbologies = Regex.Matches(conditionMatch.Value, condition.RegExValue, RegexOptions.Singleline);
                                        var lengths = symbologies.Cast<object>().Select(item => int.Parse(item.ToString())).ToList();
                                        if (lengths.Any())
                                        {
                                            ObjParaCat.PreferredSymbol.BarcodeLength.Clear();
                                            // BarcodeLength is padded to three entries: a single
                                            // length 8 becomes 8, 2, 0, and two lengths get a
                                            // trailing 0. GetCodeLengthCondition treats a third
                                            // entry of 0 as absent.
                                            if (lengths.Count == 1)
                                            {
                                                lengths.Add(2);
                                                lengths.Add(0);
                                            }
                                            else if (lengths.Count == 2)
                                            {
                                                lengths.Add(0);
                                            }
                                            ObjParaCat.PreferredSymbol.BarcodeLength.AddRange(lengths);
                                        }
                                        ObjParaCat.PreferredSymbol.CodeLengthSelection = condition.Index;
                                        break;
                                    }
                                }
                            }

                            // Reached on the preferred-symbol line and on each later decode line
                            // until recovery ends.
                            var chars = new List<string>();
                            // Matches an offset test followed by one or more character tests
                            // joined by And, such as L[n]-0>=2 And C[n,0]==65 And C[n,1]==66. Each
                            // such group becomes one string.
                            symbologies = Regex.Matches(line, @"(L\[n\]-[0-9]+>=[0-9]+(\sAnd\sC\[n,[0-9]+\]==[0-9]+)+)", RegexOptions.Singleline);
                            foreach (var item in symbologies)
                            {
                                var charSet = string.Empty;
                                foreach (var charCode in Regex.Matches(item.ToString(), @"\]==[0-9]+", RegexOptions.Singleline))
                                {
                                    var match = Regex.Match(charCode.ToString(), "[0-9]+", RegexOptions.Singleline);
                                    if (!string.IsNullOrEmpty(match.Value))
                                    {
                                        // Each number after ]== is a character code, so 65 and 66
                                        // rebuild AB.
                                        charSet += Convert.ToChar(int.Parse(match.Value));
                                    }
                                }

                                if(!string.IsNullOrEmpty(charSet))
                                    chars.Add(charSet);
                            }

                            if (chars.Any())
                            {
                                ObjParaCat.PreferredSymbol.StringToMatch.Clear();
                                // StringToMatch is padded to three entries with empty strings,
                                // mirroring the length padding. It is replaced only when this line
                                // yielded at least one string.
                                if (chars.Count == 1)
                                {
                                    chars.AddRange(new[] {"", ""});
                                }
                                else if (chars.Count == 2)
                                {
                                    chars.AddRange(new[] { "" });
                                }
                                ObjParaCat.PreferredSymbol.StringToMatch.AddRange(chars);
                                preferredInjected = true;
                            }
                            else
                            {
                                // A line without string groups ends recovery only if it starts
                                // with _END_IF. A line with groups ends recovery at once, so
                                // strings come from the first such line only.
                                preferredInjected = line.StartsWith(_END_IF);
                            }

                        }
                    }
                }
                else
                {
                    // Header lines before the first section keyword fall here and are not parsed.
                    newStarted = line.StartsWith(_NEW_SESSION) || line.StartsWith(_DECODE) || line.StartsWith(_ALARM) ||
                                 line.StartsWith(_END_OF_SESSION) || line.StartsWith(_END_OF_FRAME);
                    if (newStarted)
                    {
                        keyword = line;
                    }
                }

                if(isLastLine)
                    break;
            }
        }

        /// <summary>
        /// Rewrites an existing script so its preferred-symbol parts match ObjParaCat, keeping
        /// everything else. Every line is trimmed and blank lines are dropped, so indentation is
        /// lost. In the new-session section, the check, prioritization-time and override lines are
        /// regenerated. In the decode section, a fresh preferred-symbol block replaces the old one,
        /// and all remaining lines are then copied verbatim.
        /// </summary>
        private string InjectPreferredSymbol(string flexiScript)
        {
            var token = GetFlexiScriptBlocks();

            var keyword = string.Empty;
            var sb = string.Empty;
            var bracketCount = 0;
            var newStarted = false;
            var preferredInjected = false;
            var isLastLine = false;
            var isInjectLines = false;

            foreach (var l in flexiScript.Split(new[] { Environment.NewLine, "\r\n", "\n" }, StringSplitOptions.None))
            {
                var line = l.Trim();

                if (string.IsNullOrEmpty(line))
                    continue;

                // Once the new block is in place, isInjectLines stays true and each later line is
                // copied without inspection.
                if (!isInjectLines)
                {
                    if (newStarted)
                    {
                        if (line.StartsWith(_NEW_SESSION) || line.StartsWith(_DECODE) || line.StartsWith(_ALARM) ||
                            line.StartsWith(_END_OF_SESSION) || line.StartsWith(_END_OF_FRAME))
                        {
                            keyword = line;
                        }
                        else if (keyword == _NEW_SESSION)
                        {
                            #region new_session
                            // These three lines are rebuilt from the model with the same rules as
                            // placeholders 6, 7 and 11 in BuildScriptUsingObject; other
                            // new-session lines are copied.
                            if (new Regex(CheckPreferredSymbol.RegulerExpression).IsMatch(line))
                            {
                                line = string.Format(CheckPreferredSymbol.Snippet,
                                                     ObjParaCat.PreferredSymbol.SelectedBarcodes.Any() ? One : MinusOne);
                            }
                            else if (new Regex(PreferredSymbolPrioritizationTime.RegulerExpression).IsMatch(line))
                            {
                                line = string.Format(PreferredSymbolPrioritizationTime.Snippet,
                                                     ObjParaCat.PreferredSymbol.SelectedBarcodes.Any()
                                                         ? ((ObjParaCat.PreferredSymbol.PriorotizationTime > 0
                                                                 ? ObjParaCat.PreferredSymbol.PriorotizationTime
                                                                 : ObjParaCat.PreferredSymbol.DefaultPrioritizationTime)/
                                                            int.Parse(TimerCycle.Parameters[0].DefaultValue)).ToString()
                                                         : MinusOne);
                            }
                            else if (new Regex(MulticodeOverridePreferredSymbol.RegulerExpression).IsMatch(line))
                            {
                                line = string.Format(MulticodeOverridePreferredSymbol.Snippet,
                                                     ObjParaCat.PreferredSymbol.SelectedBarcodes.Any()
                                                         ? (ObjParaCat.PreferredSymbol.IsOverridenByMDF
                                                                ? One
                                                                : MinusOne)
                                                         : One);
                            }
                            #endregion
                        }
                        else if (keyword == _DECODE && !isLastLine)
                        {
                            if (!preferredInjected)
                            {
                                // The old block is found by its opening line: the _IF keyword, a
                                // space, and the EnambelDisableRuleSet snippet formatted with 0
                                // and an empty string. Generated rule-set tests format that
                                // snippet with Index + 1 instead.
                                var enableCondition = _IF + " " + string.Format(EnambelDisableRuleSet.Snippet, "0", string.Empty);
                                preferredInjected = line.StartsWith(enableCondition); //enable,disable
                                if (!preferredInjected)
                                {
                                    // If a _WHLE line comes before that block, the new block goes
                                    // just before the loop. The loop line and everything after it
                                    // are copied unchanged.
                                    if (line.StartsWith(_WHLE))
                                    {
                                        sb += GetPreferredSymbol(token) + Environment.NewLine;
                                        isInjectLines = isLastLine = true; // inject preferred symbol only for loop
                                    }
                                    sb += line + Environment.NewLine;
                                    continue;
                                }

                                // The new block is emitted in place of the old one. The opening
                                // line and every line up to its matching end-if fall through to
                                // the counting below and continue without being appended.
                                sb += GetPreferredSymbol(token) + Environment.NewLine;
                            }

                            // Counts lines starting with _IF against lines exactly equal to
                            // _END_IF. With one nested if, every line from the opening if through
                            // the second end-if is dropped, and the count's return to 0 switches
                            // to verbatim copying.
                            if (line.StartsWith(_IF))
                            {
                                bracketCount ++;
                            }
                            else if (line == _END_IF)
                            {
                                bracketCount--;
                                if (bracketCount == 0)
                                {
                                    isInjectLines = isLastLine = true;
                                }
                            }
                            continue;
                        }
                    }
                    else
                    {
                        newStarted = line.StartsWith(_NEW_SESSION) || line.StartsWith(_DECODE) || line.StartsWith(_ALARM) ||
                                     line.StartsWith(_END_OF_SESSION) || line.StartsWith(_END_OF_FRAME);
                        if (newStarted)
                        {
                            keyword = line;
                        }
                    }
                }

                // Keyword lines, lines outside the handled sections and, after injection, every
                // remaining line are appended here.
                sb += line + Environment.NewLine;
            }
            return sb;
        }

        /// <summary>
        /// Resolves the language definition by FSVersion, the building block by BuildBlksVersion
        /// and codec Version, and the mapping by the block's GuiVersion. It then packages template,
        /// mapping, named rules, criteria, code templates and actions into a token. A missing
        /// match, an empty template, or an empty action, criteria or rule list returns null. So
        /// does any exception, including SingleOrDefault finding more than one match.
        /// </summary>
        private MDFBuildToken GetFlexiScriptBlocks()
        {
            try
            {
                var objFSL = LanguageDefinitions.SingleOrDefault(o => o.Version == ObjParaCat.GlobalData.FSVersion);
                if (objFSL == null)
                    return null;

                var objBB =
                    objFSL.BuildingBlocks.SingleOrDefault(
                        o =>
                        o.BuildingBlockVersion == ObjParaCat.GlobalData.BuildBlksVersion &&
                        o.CodecVersion == ObjParaCat.GlobalData.Version);
                if (objBB == null)
                    return null;

                var objMapping = objFSL.Mappings.SingleOrDefault(o => o.MappingVesion == objBB.GuiVersion);
                if (objMapping == null)
                    return null;

                if (string.IsNullOrEmpty(objBB.Template))
                    return null;

                // The static Variable definitions are loaded here, before the remaining checks, so
                // they are replaced even when this method then returns null.
                SetKeywordsAndVariables(objFSL);

                if (!objBB.Actions.Any() || !objBB.Criterias.Any() || !objBB.Rules.Any())
                {
                    return null;
                }

                // Named rules and criteria are looked up by exact name and may be null.
                // GetPreferredSymbol, GetRuleCondition and the output builders read their
                // CodeSnippets, so they need them present.
                var token = new MDFBuildToken
                            {
                                Template = objBB.Template,
                                Mapping = objMapping,
                                PreferredSymbolRule = objBB.Rules.Where(o => o.Name == "PreferredSymbolRule").Select(o => o).SingleOrDefault(),
                                PartialMatchRule = objBB.Rules.Where(o => o.Name == "PartialMatchRule").Select(o => o).SingleOrDefault(),
                                FullyMatchRule = objBB.Rules.Where(o => o.Name == "FullyMatchRule").Select(o => o).SingleOrDefault(),
                                OutputMatchIf = objBB.Criterias.Where(o => o.Name == "OutputMatchIf").Select(o => o).SingleOrDefault(),
                                OutputMatchElseIf = objBB.Criterias.Where(o => o.Name == "OutputMatchElseIf").Select(o => o).SingleOrDefault(),
                                CodeTemplates = objBB.CodeBlocks.ToList(),
                                Actions = objBB.Actions.ToList(),
                            };

                return token;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Fills each static Variable by its five-letter key. SingleOrDefault leaves a property
        /// null when the key is absent and throws when the key appears twice; that exception is
        /// traced and rethrown.
        /// </summary>
        private void SetKeywordsAndVariables(LanguageDefinition objFSL)
        {
            try
            {
                CheckPreferredSymbol = objFSL.Variables.Where(o => o.Key == "CHKPS").Select(o => o).SingleOrDefault();
                PreferredSymbolPrioritizationTime = objFSL.Variables.Where(o => o.Key == "PSPTM").Select(o => o).SingleOrDefault();
                InterDecodeTimeOut = objFSL.Variables.Where(o => o.Key == "INDTO").Select(o => o).SingleOrDefault();
                RuleSet = objFSL.Variables.Where(o => o.Key == "RLSET").Select(o => o).SingleOrDefault();
                AllBarcodeWithinSingleFrame = objFSL.Variables.Where(o => o.Key == "ABWSF").Select(o => o).SingleOrDefault();
                DiscardBarcodeNotWithinPatternMatch = objFSL.Variables.Where(o => o.Key == "DBNWP").Select(o => o).SingleOrDefault();
                MulticodeOverridePreferredSymbol = objFSL.Variables.Where(o => o.Key == "MCOPS").Select(o => o).SingleOrDefault();
                MatchBarcodeCharacter = objFSL.Variables.Where(o => o.Key == "MBCHR").Select(o => o).SingleOrDefault();
                EnambelDisableRuleSet = objFSL.Variables.Where(o => o.Key == "EDRST").Select(o => o).SingleOrDefault();
                CompareLength = objFSL.Variables.Where(o => o.Key == "CMPLN").Select(o => o).SingleOrDefault();
                BarcodePointer = objFSL.Variables.Where(o => o.Key == "BCPTR").Select(o => o).SingleOrDefault();
                CompareSymbology = objFSL.Variables.Where(o => o.Key == "CMPSM").Select(o => o).SingleOrDefault();
                TimerCycle = objFSL.Variables.Where(o => o.Key == "TMRCL").Select(o => o).SingleOrDefault();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Marks rules that repeat another rule in the same set. Every rule's DuplicateRuleIndex is
        /// reset to -1, then each non-duplicate rule is compared with each other non-duplicate
        /// rule, and any match gets the first rule's Index. The IsDuplicateRule filters are
        /// deferred LINQ queries, so they are evaluated while marks are being set.
        /// </summary>
        private void SetDuplicateRuleIndex(List<MDFRuleSet> ruleSets)
        {
            foreach (var ruleSet in ruleSets)
            {
                ruleSet.Rules.ForEach(o => o.DuplicateRuleIndex = -1);
                foreach (var rule in ruleSet.Rules.Where(o=>!o.IsDuplicateRule))
                {
                    var index = rule.Index;
                    foreach (var rules in ruleSet.Rules.Where(o => o.Index != index && !o.IsDuplicateRule))
                    {
                        // Barcode and string counts, both selections and the position must be
                        // equal. Except only checks that each length, string and barcode MDFValue
                        // of rule appears in the other's list. So lengths 8, 2, 0 and 0, 8, 2
                        // count as the same, and length list sizes are not compared.
                        if (rule.SelectedBarcodes.Count == rules.SelectedBarcodes.Count &&
                            rule.CodeLengthSelection == rules.CodeLengthSelection
                            && rule.StringToMatchSelection == rules.StringToMatchSelection &&
                            rule.StringToMatch.Count == rules.StringToMatch.Count
                            && rule.StringToMatchPosition == rules.StringToMatchPosition
                            && !rule.BarcodeLength.Except(rules.BarcodeLength).Any() &&
                            !rule.StringToMatch.Except(rules.StringToMatch).Any())
                        {
                            var ruleBarcode = rule.SelectedBarcodes.Select(o => o.MDFValue).ToList();
                            var rulesBarcode = rules.SelectedBarcodes.Select(o => o.MDFValue).ToList();
                            if (!ruleBarcode.Except(rulesBarcode).Any())
                            {
                                rules.DuplicateRuleIndex = rule.Index;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a barcode type name to its FlexiBarcodeTypes number for CompareSymbology snippets.
        /// Enum.Parse throws for a name the enum does not define, and that exception is traced and
        /// rethrown.
        /// </summary>
        private int GetBarcodeTypeEnumByMDFValue(string barcodeType)
        {
            try
            {
                return (int)Enum.Parse(typeof(FlexiBarcodeTypes), barcodeType);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Inverse of the method above. A number with no named member comes back as its digits,
        /// which then matches no barcode type's MDFValue.
        /// </summary>
        private string GetMDFValueByBarcodeTypeEnum(int barcodeType)
        {
            try
            {
                var bt = (FlexiBarcodeTypes)barcodeType;
                return bt.ToString();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Builds the preferred-symbol block, or an empty string when no barcodes are selected or
        /// no snippet has the wanted Condition. Condition 1 is used when any string to match is
        /// non-empty, and -1 otherwise. The snippet receives the symbology tests joined by _OR and
        /// the length condition joined with _AND, and for Condition 1 also the string tests joined
        /// with _AND.
        /// </summary>
        private string GetPreferredSymbol(MDFBuildToken token)
        {
            if (ObjParaCat.PreferredSymbol.SelectedBarcodes.Count == 0)
                return string.Empty;

            var condition = ObjParaCat.PreferredSymbol.StringToMatch.Any(o => !string.IsNullOrEmpty(o)) ? 1 : -1;
            var snippet = token.PreferredSymbolRule.CodeSnippets.SingleOrDefault(o => o.Condition == condition);
            if (snippet == null)
                return string.Empty;

            var sb = snippet.Snippet;
            var symbology = string.Empty;
            var barcodes = ObjParaCat.PreferredSymbol.SelectedBarcodes;
            for (int i = 0; i < barcodes.Count; i++)
            {
                if (i > 0)
                {
                    symbology += (" " + _OR + " ");
                }
                // Unlike GetMatchSymbologuTypes, no parentheses are added. Two barcodes give two
                // CompareSymbology snippets separated by the _OR keyword.
                symbology += string.Format(CompareSymbology.Snippet, GetBarcodeTypeEnumByMDFValue(barcodes[i].MDFValue));
            }

            var codeLength = GetCodeLengthCondition(ObjParaCat.PreferredSymbol.CodeLengthSelection,
                                                    ObjParaCat.PreferredSymbol.BarcodeLength, token);
            if (!string.IsNullOrEmpty(symbology) && !string.IsNullOrEmpty(codeLength))
            {
                codeLength = " " + _AND + " " + codeLength;
            }

            // A position of 0 is treated as 1 and written back into the model. The script uses a
            // zero-based offset, so position 3 becomes offset 2.
            if (ObjParaCat.PreferredSymbol.StringToMatchPosition == 0)
                ObjParaCat.PreferredSymbol.StringToMatchPosition = 1;
            var chars = GetStringToMatchCondition(ObjParaCat.PreferredSymbol.StringToMatch, ObjParaCat.PreferredSymbol.StringToMatchPosition - 1);

            // Condition -1 formats only symbology and length; Condition 1 also passes the string
            // tests as the third argument.
            switch (condition)
            {
                case -1:
                    sb = string.Format(sb, symbology, codeLength);
                    break;
                case 0:
                    sb = string.Format(sb, symbology, codeLength, chars);
                    break;
                case 1:
                    if (!string.IsNullOrEmpty(chars))
                    {
                        chars = " " + _AND + " " + chars;
                    }
                    sb = string.Format(sb, symbology, codeLength, chars);
                    break;
            }
            return sb;
        }

        /// <summary>
        /// Emits one condition chain per rule set, skipping duplicate rules, each followed by a
        /// newline. Passing a list with an empty elseifCondition routes GetRuleCondition into its
        /// list branch.
        /// </summary>
        private string GetRuleSets(MDFBuildToken token, List<MDFRuleSet> ruleSets)
        {
            string rules = string.Empty;
            
            foreach (var set in ruleSets)
            {
                rules += (GetRuleCondition(token, set.Rules.Where(o=>!o.IsDuplicateRule).ToList(), null, string.Empty, set.Index) + Environment.NewLine);
            }

            return rules;
        }

        /// <summary>
        /// Joins BarcodePointer tests written with &gt;= 0 using the given keyword. Without
        /// checkRuleSet, it covers each non-duplicate rule in every set whose barcodes include none
        /// of SpecialCarePreferredSymbols, addresses it by rule-set number, and wraps the result as
        /// _AND ( ... ). With checkRuleSet, it starts each set with its EnambelDisableRuleSet test,
        /// covers only pattern-match rules, addresses them through r, and adds no wrapper.
        /// </summary>
        private string GetMatchedRules(bool checkRuleSet, string condition, List<MDFRuleSet> ruleSets)
        {
            string script = string.Empty;

            foreach (var set in ruleSets)
            {
                if (checkRuleSet && script != string.Empty)
                {
                    script += (" " + condition + " ");
                }
                
                if(checkRuleSet)
                    script += string.Format(EnambelDisableRuleSet.Snippet, set.Index + 1, MinusOne);
                foreach (var rule in set.Rules.Where(o=>!o.IsDuplicateRule).OrderBy(o=>o.Index).ToList())
                {
                    // Rules are taken in Index order. For example, a set with Index 0 and rules 0
                    // and 2 gives two pointer tests, each with rule-set number 1, for rule indexes
                    // 0 and 2.
                    if ((checkRuleSet && rule.PatternMatch) || (!checkRuleSet && !SpecialCarePreferredSymbols.Any(o =>rule.SelectedBarcodes.Select(x=>x.MDFValue).Contains(o))))
                    {
                        if (script != string.Empty)
                        {
                            script += (" " + condition + " ");
                        }
                        script +=
                            string.Format(BarcodePointer.Snippet, checkRuleSet ? "r" : (set.Index + 1).ToString(), rule.Index, ">=", 0);
                    }
                }
            }

            // An empty result stays empty, so placeholder 15 adds nothing when no rule qualifies.
            if (!string.IsNullOrEmpty(script) && !checkRuleSet)
            {
                script = (_AND + " (" + script + ") ");
            }
            return script;
        }

        /// <summary>
        /// Builds placeholder 16. Each set fills the first FullyMatchRule snippet with its RuleSet
        /// line, its pattern checks from GetMatchedRules, and a body. The body holds the prefix
        /// output, the actions of pattern-match rules whose OutputIfMatch is 0, and the suffix
        /// output. Sets are separated by newlines, and the whole is wrapped in the
        /// RulesetRuleOutput code template.
        /// </summary>
        private string GetRequiredForMatchOutput(MDFBuildToken token, List<MDFRuleSet> ruleSets)
        {
            // Without a HOST_TAG action snippet no prefix or suffix can be written, and the method
            // returns an empty string.
            var snippet = token.Actions.Where(o => o.ActionTag == "HOST_TAG").Select(o => o.Snippet).SingleOrDefault();
            if (string.IsNullOrEmpty(snippet))
                return string.Empty;

            var snippets = ruleSets.Aggregate(string.Empty, (current, set) => current + (string.Format(
                                                   (current == string.Empty ? string.Empty : Environment.NewLine) + token.FullyMatchRule.CodeSnippets[0].Snippet,
                                                   string.Format(RuleSet.Snippet, set.Index + 1),
                                                   GetMatchedRules(true, _AND, new List<MDFRuleSet>{set}),
                                                   Environment.NewLine + "//Prefix" + Environment.NewLine +
                                                   GetHostTagOutputInSendAction(snippet,
                                                                                set.Prefix) +
                                                   GetRulesActions(token, set.Rules.Where(o => o.PatternMatch && o.OutputIfMatch == 0).ToList()) +
                                                   Environment.NewLine + "//Suffix" + Environment.NewLine +
                                                   GetHostTagOutputInSendAction(snippet,
                                                                                set.Suffix))));


            if (!string.IsNullOrEmpty(snippets))
            {
                var rule =
                    token.CodeTemplates.Where(o => o.Name == "RulesetRuleOutput")
                         .Select(o => o.Snippet)
                         .SingleOrDefault();
                // A missing RulesetRuleOutput template discards everything built above.
                snippets = rule != null ? string.Format(rule, snippets) : string.Empty;
            }

            return snippets;
        }

        /// <summary>
        /// Builds placeholder 17. In each set, every rule with OutputIfNotMatch 0 or marked
        /// dependent fills the first PartialMatchRule snippet and is followed by _END_IF. The
        /// snippet receives the set's guard, the _IF keyword, the rule index, and the rule's
        /// actions followed by j=1;. Dependent rules also receive the test on the set's other
        /// rules.
        /// </summary>
        private string GetNotPartOfMatchOutput(MDFBuildToken token, List<MDFRuleSet> ruleSets)
        {
            var restultSet = string.Empty;
            foreach (var set in ruleSets)
            {
                var returnFAlse = false;

                // The guard combines the set's EnambelDisableRuleSet test, an _AND with j==-1, and
                // the RuleSet line. It goes only to the set's first qualifying rule.
                var cond = _IF + " " + string.Format(EnambelDisableRuleSet.Snippet,
                                                                                set.Index + 1, MinusOne) + " " + _AND + " " + "j==-1" +  Environment.NewLine + string.Format(RuleSet.Snippet, set.Index + 1);

                foreach (var rule in set.Rules.Where(o => o.OutputIfNotMatch == 0 || o.IsDependentRule).ToList())
                {
                    restultSet += (string.Format(token.PartialMatchRule.CodeSnippets[0].Snippet, cond,
                                                     _IF,
                                                     rule.Index, GetRulesActions(token, new List<MDFRule>() { rule }) + Environment.NewLine + "j=1;",
                                                     rule.IsDependentRule ? GetDependentRuleCondition(rule.Index, set) : string.Empty)) + 
                                 Environment.NewLine + _END_IF + Environment.NewLine;
                    returnFAlse = true;
                    // Cleared so later rules of the set repeat no guard. returnFAlse then adds one
                    // more _END_IF after the set's rules, pairing with the guard written once.
                    cond = string.Empty;
                }

                if (returnFAlse)
                    restultSet += Environment.NewLine + _END_IF + Environment.NewLine;
            }

            return restultSet;
        }

        /// <summary>
        /// Builds an if/else-if chain for a rule set. Given a list, every rule after the first is
        /// formatted on its own and joined by newlines, and the first rule is formatted with that
        /// text as elseifCondition. So for rules A, B and C, the output of B and C is embedded in
        /// A's snippet. An empty list or a null rule gives an empty string.
        /// </summary>
        private string GetRuleCondition(MDFBuildToken token, List<MDFRule> rulesetRules, MDFRule rule, string elseifCondition, int ruleSet)
        {
            // A null elseifCondition selects an OutputMatchElseIf snippet with three or four
            // arguments. Any text, even empty, selects an OutputMatchIf snippet with five or six
            // arguments, which also carry the rule-set number and that text.
            var ifCondition = elseifCondition == null;

            if (rulesetRules != null && rulesetRules.Any())
            {
                var txt = string.Empty;
                for (var i = 1; i < rulesetRules.Count; i++)
                {
                    txt += GetRuleCondition(token, null, rulesetRules[i], null, ruleSet) + Environment.NewLine;
                }
                txt = GetRuleCondition(token, null, rulesetRules[0], txt, ruleSet);
                return txt;
            }

            if (rule == null)
                return string.Empty;

            var condition = rule.StringToMatch.Any(o => !string.IsNullOrEmpty(o)) ? 1 : -1;
            CodeSnippet snippet = ifCondition
                                      ? token.OutputMatchElseIf.CodeSnippets.SingleOrDefault(o => o.Condition == condition)
                                      : token.OutputMatchIf.CodeSnippets.SingleOrDefault(o => o.Condition == condition);
            if (snippet == null)
                return string.Empty;

            var sb = snippet.Snippet;
            var symbology = GetMatchSymbologuTypes(rule.SelectedBarcodes);
            var codeLength = GetCodeLengthCondition(rule.CodeLengthSelection, rule.BarcodeLength, token);
            if (!string.IsNullOrEmpty(symbology) && !string.IsNullOrEmpty(codeLength))
            {
                codeLength = " " + _AND + " " + codeLength;
            }

            // As in GetPreferredSymbol, a position of 0 is written back as 1 on the rule before
            // the zero-based offset is taken.
            if (rule.StringToMatchPosition == 0)
                rule.StringToMatchPosition = 1;
            var chars = GetStringToMatchCondition(rule.StringToMatch, rule.StringToMatchPosition - 1);
            if (!string.IsNullOrEmpty(chars))
            {
                chars = " " + _AND + " " + chars;
            }

            // A rule with neither symbology nor length falls back to the text r== plus the
            // rule-set number, so set Index 0 yields r==1.
            if (string.IsNullOrEmpty(symbology) && string.IsNullOrEmpty(codeLength))
                symbology = "r==" + (ruleSet + 1);

            switch (condition)
            {
                case -1:
                    // The else-if form gets symbology, length, rule index and, for Condition 1,
                    // the string tests. The if form gets rule-set number, symbology, length, rule
                    // index, the embedded chain and the string tests.
                    sb = ifCondition ? string.Format(sb, symbology, codeLength, rule.Index) : string.Format(sb, ruleSet + 1, symbology, codeLength, rule.Index, elseifCondition);
                    break;
                case 0:
                    sb = ifCondition ? string.Format(sb, symbology, codeLength, rule.Index, chars) : string.Format(sb, ruleSet + 1, symbology, codeLength, rule.Index, elseifCondition, chars);
                    break;
                case 1:
                    sb = ifCondition ? string.Format(sb, symbology, codeLength, rule.Index, chars) : string.Format(sb, ruleSet + 1, symbology, codeLength, rule.Index, elseifCondition, chars);
                    break;
            }
            return sb;
        }

        /// <summary>
        /// Fills the mapping snippet of the selected length condition. {0} and {1} become the first
        /// two lengths, and {2} becomes _OR L[n]== and the value when the third is positive, or
        /// nothing otherwise. Lengths 8, 12, 0 give 8, 12 and empty; 8, 12, 20 add the _OR clause
        /// with 20. An unknown selection, or an empty length list, returns an empty string, because
        /// the snippet is taken only at the first entry.
        /// </summary>
        private string GetCodeLengthCondition(int codeLengthSelection, List<int> symbologyLengths, MDFBuildToken token)
        {
            string lengthRegEx = string.Empty;

            var mapping = token.Mapping.LengthConditions.SingleOrDefault(o => o.Index == codeLengthSelection);
            if (mapping != null)
            {
                for (int i = 0; i < symbologyLengths.Count; i++)
                {
                    if (i == 0)
                        lengthRegEx = mapping.Snippet;
                    string length;
                    if (i == 2)
                    {
                        if (symbologyLengths[i] > 0)
                            length = " " + _OR + " L[n]==" + symbologyLengths[i];
                        else
                            length = string.Empty;
                    }
                    else
                    {
                        length = symbologyLengths[i].ToString();
                    }

                    // Plain Replace is used, so a placeholder beyond the list's length stays in
                    // the text as written.
                    lengthRegEx = lengthRegEx.Replace("{" + i + "}", length);
                }
            }
            return lengthRegEx;
        }

        /// <summary>
        /// Builds one group of string tests per non-empty string, starting at offset stringAt. Each
        /// group is a CompareLength test with -stringAt&gt;= and the string length, then one
        /// MatchBarcodeCharacter test per character with its position and code, joined by _AND.
        /// Groups are joined by _OR and get an outer pair of parentheses only when there are two or
        /// more. For AB at offset 0, the group tests length 2, then 65 at 0 and 66 at 1.
        /// </summary>
        private string GetStringToMatchCondition(List<string> stringToMatch, int stringAt)
        {
            var lengthRegEx = string.Empty;

            // Empty entries from the three-slot padding are dropped here; with none left, the
            // result is empty.
            stringToMatch = stringToMatch.Where(o => !string.IsNullOrEmpty(o)).ToList();
            if (stringToMatch.Count > 1)
            {
                lengthRegEx += "(";
            }
            for (var i = 0; i < stringToMatch.Count; i++)
            {
                if (i > 0)
                {
                    lengthRegEx += (" " + _OR + " ");
                }
                lengthRegEx += ("(" + string.Format(CompareLength.Snippet, "n", "-" + stringAt.ToString() + ">=", stringToMatch[i].Length));
                var chs = stringToMatch[i].ToList();
                for (var j = 0; j < chs.Count; j++)
                {
                    lengthRegEx += (" " + _AND + " " + string.Format(MatchBarcodeCharacter.Snippet, "n",
                                                                          stringAt + j, "==", Convert.ToInt32(chs[j])));
                }
                lengthRegEx += ")";
            }
            if (stringToMatch.Count > 1)
            {
                lengthRegEx += ")";
            }

            return lengthRegEx;
        }

        /// <summary>
        /// Joins CompareSymbology tests with _OR and adds parentheses only for two or more types,
        /// so a single type stays bare. An empty list gives an empty string.
        /// </summary>
        private string GetMatchSymbologuTypes(List<BarcodeList> sysmbologyTypes)
        {
            var symbology = sysmbologyTypes.Count > 1 ? "(" : string.Empty;
            for (int i = 0; i < sysmbologyTypes.Count; i++)
            {
                if (i > 0)
                {
                    symbology += (" " + _OR + " ");
                }
                symbology += string.Format(CompareSymbology.Snippet, GetBarcodeTypeEnumByMDFValue(sysmbologyTypes[i].MDFValue));
            }
            symbology += sysmbologyTypes.Count > 1 ? ")" : string.Empty;
            return symbology;
        }

        /// <summary>
        /// Writes the actions for each rule: a p=0; line, a comment with Index + 1, then one line
        /// per action. Each action line is formatted from the action snippet whose ActionTag equals
        /// the action's MDFTag. Actions without a snippet, and tags not handled below, add only a
        /// blank line.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed. Suppression is OK here."), SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed. Suppression is OK here.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed. Suppression is OK here.")]
        private string GetRulesActions(MDFBuildToken token, List<MDFRule> ruleSet)
        {
            string sb = string.Empty;

            foreach (var rule in ruleSet)
            {
                sb += Environment.NewLine + "p=0;" + Environment.NewLine + "//Output " + (rule.Index + 1);

                // Duplicate rules format their actions with the Index of the rule they repeat, as
                // set by SetDuplicateRuleIndex.
                var index = rule.IsDuplicateRule ? rule.DuplicateRuleIndex : rule.Index;
                foreach (var action in rule.MDFActions)
                {
                    sb += Environment.NewLine;
                    var generic = token.Actions.Where(o => o.ActionTag == action.MDFTag).Select(o => o.Snippet).SingleOrDefault();
                    if (string.IsNullOrEmpty(generic))
                        continue;
                    // TO_START takes no arguments, and BACK takes only the value. TO_END and
                    // ALL_THAT_REMAINS take only the index, while AHEAD, NEXT and UPTO take both.
                    // HOST_TAG is expanded per character.
                    switch (action.GroupId)
                    {
                        case ActionDefinition.ActionGroup.Move:
                            switch (action.MDFTag)
                            {
                                case "TO_START":
                                    sb += generic;
                                    break;
                                case "AHEAD":
                                    sb += string.Format(generic, index, action.CurrentValue);
                                    break;
                                case "BACK":
                                    sb += string.Format(generic, action.CurrentValue);
                                    break;
                                case "TO_END":
                                    sb += string.Format(generic, index);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case ActionDefinition.ActionGroup.Output:
                            switch (action.MDFTag)
                            {
                                case "ALL_THAT_REMAINS":
                                    sb += string.Format(generic, index);
                                    break;
                                case "NEXT":
                                    sb += string.Format(generic, index, action.CurrentValue);
                                    break;
                                case "UPTO":
                                    sb += string.Format(generic, index, action.CurrentValue);
                                    break;
                                case "HOST_TAG":
                                    // Only the first string in CurrentStringValueList is written.
                                    sb += GetHostTagOutputInSendAction(generic, action.CurrentStringValueList[0]);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case ActionDefinition.ActionGroup.Flow:
                        case ActionDefinition.ActionGroup.Miscellaneous:
                            // Flow and Miscellaneous share a case, and only SEND_ASCII_KEY
                            // produces text.
                            if (action.MDFTag == "SEND_ASCII_KEY")
                                sb += string.Format(generic, action.CurrentValue);
                            break;
                        default:
                            break;
                    }
                }
            }
            return sb;
        }

        /// <summary>
        /// Formats the snippet once per character with its code, one line each. AB gives the
        /// snippet with 65 and then with 66, and an empty input gives an empty string.
        /// </summary>
        private string GetHostTagOutputInSendAction(string snippet, string input)
        {
            return
                input.ToCharArray().Aggregate(string.Empty, (current, c) => current + (string.Format(snippet, Convert.ToInt32(c)) + Environment.NewLine));
        }
        /// <summary>
        /// Builds _AND ( ... ) from pointer tests, through r with &gt;= 0, for every other rule of
        /// the set, duplicates included, joined by _OR. A set with no other rule gives an empty
        /// string, so the dependent rule gets no extra test.
        /// </summary>
        private string GetDependentRuleCondition(int ruleIndex, MDFRuleSet ruleSet)
        {
            string sb = string.Empty;
            var rules = ruleSet.Rules.Where(o => o.Index != ruleIndex).ToList();
            if (!rules.Any())
                return sb;

            for (int i = 0; i < rules.Count; i++)
            {
                if (i > 0)
                {
                    sb += (" " + _OR + " ");
                }
                sb +=
                    string.Format(BarcodePointer.Snippet, "r", rules[i].Index, ">=", 0);
            }
            sb = " " + _AND + " (" + sb + ")";
            return sb;
        }
    }
}
