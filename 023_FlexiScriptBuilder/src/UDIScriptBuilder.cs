/*
 * Turns a UDIParsingParaCat configuration into FlexiScript source text and then into a tokenized
 * byte buffer, or recovers the source from a tokenized buffer already held in TokBuffer.
 * TokenizeFlexiScript either de-tokenizes TokBuffer or calls BuildScriptUsingObject, which
 * resolves a language definition and building block through GetFlexiScriptBlocks and then fills
 * the template through GetScriptData or GetScriptDataForDigitalLink. Those fill methods build
 * per-standard global variable blocks (pause values, format specifiers, input arrays, separator
 * lists) from each standard's data set, where AutoId fields are the pads and separators lying
 * between data fields, plus shared control, timer and output buffer blocks. The snippet fields are
 * static, so all instances share them and each build overwrites them. GetFlexiScriptBlocks and
 * GetGlobalVariables (or its Digital Link variant) must load them before any Get* builder that
 * formats one of them runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using static System.Text.RegularExpressions.RegexOptions;

namespace FlexiScriptBuilder
{
    /// <summary>
    /// Builds and tokenizes the UDI parsing FlexiScript from a <see cref="UDIParsingParaCat"/>.
    /// </summary>
    public class UDIScriptBuilder : ScriptBuilder
    {
        #region Declarations

        /// <summary>
        /// Constant value for checking Valid FlexiScript
        /// </summary>

        private const string FlexiScriptTitle = "Unique Device Identifier";

        /// <summary>
        /// Constant value for checking GS1 Digital link Valid FlexiScript
        /// </summary>

        private const string GS1DigitalLinkScriptTitle = "GS1 Digital Link Phase 2";

        /// <summary>
        /// FlexiScript version
        /// </summary>

        private const string FlexiScriptTemplateVersion = "2.9";

        /// <summary>
        /// GS1 Digital link FlexiScript version
        /// </summary>

        private const string GS1DigitalLinkTemplateVersion = "GS1 Digital Link UI Template 1.30";

        /// <summary>
        /// GS1 Digital Link Phase 1 FlexiScript Title
        /// </summary>

        private const string GS1DigitalLinkScriptTitleP1 = "GS1 Digital Link Phase 1";

        /// <summary>
        /// GS1 Digital Link Phase 1 FlexiScript Version
        /// </summary>

        private const string GS1DigitalLinkTemplateVersionP1 = "1.20";

        /// <summary>
        /// Maximum separators count.
        /// </summary>

        private const int MaximumSeparatorsCount = 30;

        // code blocks

        /// <summary>
        /// Building block for Format Specifier Object.
        /// </summary>

        private static Variable ParsingFormatSpecifier;

        /// <summary>
        /// Building block for Control Variable Object.
        /// </summary>

        private static Variable ParsingControlVariable;
        /// <summary>
        /// Building block for Control Variable Object for GS1 DigitalLink.
        /// </summary>

        private static Variable ParsingControlVariableDigitalLink;

        /// <summary>
        /// Building block for Pause Value Object.
        /// </summary>

        private static Variable PauseValue;

        /// <summary>
        /// Building block for Extended AI Info List Object.
        /// </summary>

        private static Variable ExtendedAIInfoList;

        /// <summary>
        /// Building block for Parsing Input Array Object.
        /// </summary>

        private static Variable ParsingInputArray;

        /// <summary>
        /// Building block for Separator List Object.
        /// </summary>

        private static Variable SeparatorList;

        /// <summary>
        /// Building block for Parsing Timer Object.
        /// </summary>

        private static Variable ParsingTimer;

        /// <summary>
        /// Building block for Parsing Output Buffer Object.
        /// </summary>

        private static Variable ParsingOutputBuffer;

        /// <summary>
        /// Building block for formatting fields.
        /// </summary>

        private static CodeBlock FormattingField;

        /// <summary>
        /// Building block for field values.
        /// </summary>

        private static CodeBlock FieldsValue;

        /// <summary>
        /// Building block for separator value.
        /// </summary>

        private static CodeBlock SeparatorValue;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the tokenized buffer.
        /// </summary>
        /// <value>The token buffer.</value>
        public byte[] TokBuffer { get; set; }

        /// <summary>
        /// Gets or sets the parameters category.
        /// </summary>
        /// <value>The parameter category.</value>
        public UDIParsingParaCat ObjParaCat { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:UDIScriptBuilder"/> class.
        /// </summary>
        public UDIScriptBuilder()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates whether the tokenized contains valid flexi script.
        /// </summary>
        /// <param name="buffer">The hex string buffer.</param>
        /// <returns>if false not valid flexi script; otherwise true</returns>
        public bool IsValidCode(string buffer)
        {
            // Extracts the metadata text from the hex-encoded tokenized buffer with the base class
            // helper; a null or empty result means no metadata could be read, and the method
            // answers false.
            string docString = GetFlexiScriptMetadataFromHexBuffer(buffer);

            if (string.IsNullOrEmpty(docString))
            {
                return false;
            }

            // Both the UDI script title and the shared FlexiScriptDescription must appear
            // somewhere in the metadata text for the buffer to count as a UDI script.
            return docString.Contains(FlexiScriptTitle) && docString.Contains(FlexiScriptDescription);
        }

        /// <summary>
        /// Validates whether the tokenized contains valid flexi script.
        /// </summary>
        /// <param name="buffer">The hex string buffer.</param>
        /// <returns>if false not valid flexi script; otherwise true</returns>
        public bool IsValidDigitalLinkCode(string buffer)
        {
            string docString = GetFlexiScriptMetadataFromHexBuffer(buffer);

            if (string.IsNullOrEmpty(docString))
            {
                return false;
            }

            // Requires the Phase 2 Digital Link title together with the shared description; the
            // Phase 1 title is a different string, so it does not satisfy this check on its own.
            return docString.Contains(GS1DigitalLinkScriptTitle) &&
                   docString.Contains(FlexiScriptDescription);
        }

        /// <summary>
        /// Sets the tokenized FlexiScript buffer.
        /// </summary>
        /// <param name="buffer">The hex string buffer.</param>
        public void SetTokBufferFromHexString(string buffer)
        {
            // Replaces TokBuffer wholesale; DeTokenizeFlexiScript and the undecodable-rules path
            // of TokenizeFlexiScript read this buffer later.
            TokBuffer = HexBufferToByteArray(buffer);
        }

        /// <summary>
        /// Tokenizes the flexi script.
        /// </summary>
        /// <param name="saveScript">if set to <c>true</c> [save script].</param>
        /// <returns>The tokenized buffer of flexi script.</returns>
        public byte[] TokenizeFlexiScript(bool saveScript)
        {
            // ObjParaCat drives every later step, including the choice between de-tokenizing and
            // building, so it must be assigned before tokenizing.
            if (this.ObjParaCat == null)
            {
                throw new Exception("UDIParsingParaCat can't be null.");
            }

            // When the configuration holds UDI or Digital Link rules that are flagged as
            // undecodable, the source is recovered by de-tokenizing the stored TokBuffer instead
            // of being regenerated from ObjParaCat, so TokBuffer must be set in that case.
            bool buildScriptFromObject = this.ObjParaCat.UndecodableRulesPresent ||
                                this.ObjParaCat.UndecodableDigitalLinkRulesPresent;

            string script = buildScriptFromObject ? DeTokenizeFlexiScript() : BuildScriptUsingObject();

            // The base-class overload converts the chosen source text into bytes; saveScript is
            // passed through unchanged.
            return TokenizeFlexiScript(script, saveScript);
        }

        /// <summary>
        /// Des the tokenize flexi script.
        /// </summary>
        /// <returns>The tokenize buffer.</returns>
        public string DeTokenizeFlexiScript()
        {
            // TokBuffer must have been set, for example through SetTokBufferFromHexString, before
            // the source can be recovered from it.
            if (TokBuffer == null)
            {
                throw new Exception("TokBuffer can't be null.");
            }

            return DeTokenizeFlexiScript(TokBuffer);
        }

        /// <summary>
        /// Builds the flexi script from object.
        /// </summary>
        /// <returns>System.String.</returns>
        private string BuildScriptUsingObject()
        {
            try
            {
                // Resolves the template, function snippets, standards and code blocks for the
                // configured versions, and as a side effect loads the static variable snippets
                // that the Get* builders format.
                UDIBuildToken token = GetFlexiScriptBlocks();
                // Guards against a template that is present but empty before any formatting
                // starts.
                if (string.IsNullOrEmpty(token.Template))
                {
                    throw new Exception("FlexiScript template is empty.");
                }

                string script = token.Template;
                // Digital Link configurations fill the Digital Link template and all others fill
                // the UDI template; both use the same placeholder order but differ in metadata and
                // in how the global variables are assembled.
                return this.ObjParaCat.IsGS1DigitalLinkConfig() ? GetScriptDataForDigitalLink(token, script) : GetScriptData(token, script);
            }
            catch (Exception ex)
            {
                // The message is traced before the exception is rethrown to the caller.
                Trace.WriteLine(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Gets the digital link meta data for phase1.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>System.String.</returns>
        private string GetDigitalLinkMetaDataForPhase1(UDIBuildToken token)
        {
            return string.Format(token.Template,
                ">", //0
                "<", //1
                string.IsNullOrEmpty(MetadataCopyright.Parameters[0].DefaultValue)
                    ? string.Empty
                    : string.Format(MetadataCopyright.Snippet, MetadataCopyright.Parameters[0].DefaultValue), //2
                string.IsNullOrEmpty(MetadataDescription.Parameters[0].DefaultValue)
                    ? string.Empty
                    : string.Format(MetadataDescription.Snippet, MetadataDescription.Parameters[0].DefaultValue), //3
                string.Format(MetadataTitle.Snippet, GS1DigitalLinkScriptTitleP1), //4
                string.Format(MetadataVersion.Snippet, GS1DigitalLinkTemplateVersionP1 //5
                ));
        }

        /// <summary>
        /// Gets the flexi script blocks.
        /// </summary>
        /// <returns>The flexi script blocks.</returns>
        private UDIBuildToken GetFlexiScriptBlocks()
        {
            try
            {
                // SingleOrDefault yields null when no language definition matches the configured
                // FlexiScript version and throws when several do; that throw is caught below and
                // also ends in a null result.
                var languageDef = LanguageDefinitions.SingleOrDefault(o => o.Version == this.ObjParaCat.GlobalData.UDIVersionInfo.FlexiScriptVersion);

                if (languageDef == null)
                {
                    Trace.WriteLine("The FlexiScrip Language version " + this.ObjParaCat.GlobalData.UDIVersionInfo.FlexiScriptVersion + " not found.");
                    return null;
                }

                // A building block must match both the building-block version and the codec
                // version of the configuration; the same null-or-throw rule applies.
                var buildingBlock = languageDef.BuildingBlocks
                                               .SingleOrDefault(o =>
                                                  o.BuildingBlockVersion == this.ObjParaCat.GlobalData.UDIVersionInfo.BuildBlocksVersion &&
                                                  o.CodecVersion == this.ObjParaCat.GlobalData.UDIVersionInfo.Version);


                if (buildingBlock == null)
                {
                    Trace.WriteLine("The FlexiScrip Language version " + this.ObjParaCat.GlobalData.UDIVersionInfo.Version + " building blocks not implemented.");
                    return null;
                }

                // The UDI template is checked before the Digital Link branch, so it must exist
                // even for Digital Link configurations.
                if (string.IsNullOrEmpty(buildingBlock.Template))
                {
                    Trace.WriteLine("The FlexiScript version " + this.ObjParaCat.GlobalData.UDIVersionInfo.Version + " template not found.");
                    return null;
                }

                // Loads the static variable snippets from the language definition; this runs
                // before the template split so both paths share the same snippets.
                SetFunctionsAndVariables(languageDef);
                if (this.ObjParaCat.IsGS1DigitalLinkConfig())
                {
                    if (string.IsNullOrEmpty(buildingBlock.DigitalLinkTemplate))
                    {
                        Trace.WriteLine("The FlexiScript version " + this.ObjParaCat.GlobalData.UDIVersionInfo.Version + " Digital Link template not found.");
                        return null;
                    }
                    // The Digital Link control snippet is loaded only on this path, and
                    // GetParsingControlVariableForGS1DigitalLink formats it later.
                    ParsingControlVariableDigitalLink = languageDef.Variables.Where(o => o.Key == "AICtrlDL").Select(o => o).SingleOrDefault();
                    // The Digital Link token takes the Digital Link template and functions but
                    // shares the standards and code blocks of the same building block; empty code
                    // blocks or functions are not rejected on this path.
                    return new UDIBuildToken
                    {
                        Template = buildingBlock.DigitalLinkTemplate,
                        Functions = buildingBlock.DigitalLinkFunctions,
                        Standards = buildingBlock.Standards,
                        CodeTemplates = buildingBlock.CodeBlocks.ToList()
                    };
                }
                // The UDI path needs at least one code block and one function; the trace message
                // names whichever collection is empty, or both.
                if (!buildingBlock.CodeBlocks.Any() || !buildingBlock.Functions.Any())
                {
                    Trace.WriteLine("The FlexiScript version v" + this.ObjParaCat.GlobalData.UDIVersionInfo.Version +
                                   (buildingBlock.CodeBlocks.Any() ? string.Empty : ", codeblock(s)") +
                                   (buildingBlock.Functions.Any() ? string.Empty : ", functions(s)") +
                                   " block(s) not found in the FlexiScriptBuilder.FLEXI_SCRIPT_BLOCKS.xml.");
                    return null;
                }

                return new UDIBuildToken
                {
                    Template = buildingBlock.Template,
                    Functions = buildingBlock.Functions,
                    Standards = buildingBlock.Standards,
                    CodeTemplates = buildingBlock.CodeBlocks.ToList()
                };
            }
            catch (Exception ex)
            {
                // Any failure while resolving blocks is traced and turned into a null result
                // rather than rethrown.
                Trace.Write(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Sets the functions and variables.
        /// </summary>
        /// <param name="objFSL">The object to set.</param>
        private void SetFunctionsAndVariables(LanguageDefinition objFSL)
        {
            try
            {
                // Each snippet is looked up by its key; a missing key leaves that static field
                // null, and a duplicated key makes SingleOrDefault throw, which is traced and
                // rethrown.
                PauseValue = objFSL.Variables.Where(o => o.Key == "AIDely").Select(o => o).SingleOrDefault();

                ParsingFormatSpecifier = objFSL.Variables.Where(o => o.Key == "AIFmt").Select(o => o).SingleOrDefault();

                ExtendedAIInfoList = objFSL.Variables.Where(o => o.Key == "AIList").Select(o => o).SingleOrDefault();

                ParsingInputArray = objFSL.Variables.Where(o => o.Key == "AIPar").Select(o => o).SingleOrDefault();

                SeparatorList = objFSL.Variables.Where(o => o.Key == "AISptr").Select(o => o).SingleOrDefault();

                ParsingControlVariable = objFSL.Variables.Where(o => o.Key == "AICtrl").Select(o => o).SingleOrDefault();

                ParsingTimer = objFSL.Variables.Where(o => o.Key == "AITimer").Select(o => o).SingleOrDefault();

                ParsingOutputBuffer = objFSL.Variables.Where(o => o.Key == "OutBuf").Select(o => o).SingleOrDefault();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Gets the function modules.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>The function modules.</returns>
        private string GetFunctionModules(UDIBuildToken token)
        {
            // Joins every Index 0 function snippet with newlines into one format string, then
            // fills {0} and {1} with the angle brackets and {2} with the index 1 send-all block;
            // Aggregate without a seed throws when no Index 0 snippet exists.
            return string.Format(token.Functions.Where(o => o.Index == 0)
                                                .Select(o => o.Snippet)
                                                .Aggregate((x, y) => x + Environment.NewLine + y),
                ">", //0
                "<", //1
                GetSendAllAiFunction(token, 1)
            );
        }

        /// <summary>
        /// Gets the send all ai function.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="index">The index.</param>
        /// <returns>System.String.</returns>
        private string GetSendAllAiFunction(UDIBuildToken token, int index)
        {
            var sendAllAiFunction = string.Empty;

            // Without SendAllAIs the result stays empty, so the placeholder it fills carries no
            // send-all code.
            if (this.ObjParaCat.SendAllAIs)
            {
                // All snippets sharing the requested index are concatenated in their stored order;
                // index 1 feeds the function modules and index 2 feeds the main template, and an
                // empty match with SendAllAIs set makes Aggregate throw.
                sendAllAiFunction = token.Functions.Where(o => o.Index == index)
                                                .Select(o => o.Snippet)
                                                .Aggregate((x, y) => x + Environment.NewLine + y);
            }

            return sendAllAiFunction;
        }

        /// <summary>
        /// Gets the global variables.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>The global variables.</returns>
        private string GetGlobalVariables(UDIBuildToken token)
        {
            // Loads the three code-block snippets used by GetFormattingFields, GetAIFieldsValues
            // and GetSeparatorValues; they must be set before GetVariables runs below.
            FormattingField = token.CodeTemplates.Where(o => o.Name == "FormattingField").SingleOrDefault();

            FieldsValue = token.CodeTemplates.Where(o => o.Name == "FieldsValue").SingleOrDefault();

            SeparatorValue = token.CodeTemplates.Where(o => o.Name == "SeparatorValue").SingleOrDefault();

            // total sums the non-AutoId field counts of the three standards and max keeps the
            // largest single count; both are updated inside GetVariables.
            int total = 0, max = 0;

            string globalVariables = string.Empty;
            UDIStandard standard = null;
            Standard std = null;

            // For the first group an enabled 881 standard is preferred; if none is enabled, the
            // 881 standard with GroupIndex 1 is used instead.
            standard = ObjParaCat.ParsingStandards.Values.Where(o => o.IsEnabled && o.AttributeID == "881").SingleOrDefault();
            if (standard == null)
            {
                standard = ObjParaCat.ParsingStandards.Values.Where(o => o.AttributeID == "881" && o.GroupIndex == 1).SingleOrDefault();
            }
            // std supplies the prefix and parsing array size for the chosen standard; GetVariables
            // reads both standard and std through the closure, so both must be reassigned before
            // each call.
            std = token.Standards.Where(o => o.AttributeId == standard.AttributeID).SingleOrDefault();
            globalVariables += GetVariables();

            // The 882 standard is taken whether enabled or not; a disabled one is emitted with an
            // empty data set by GetVariables.
            standard = ObjParaCat.ParsingStandards.Values.Where(o => o.AttributeID == "882").SingleOrDefault();
            std = token.Standards.Where(o => o.AttributeId == standard.AttributeID).SingleOrDefault();
            globalVariables += GetVariables();

            // For the third group an enabled 883 or 884 standard is taken, falling back to 883
            // when neither is enabled; SingleOrDefault throws if both are enabled.
            standard = ObjParaCat.ParsingStandards.Values.Where(o => o.IsEnabled && (o.AttributeID == "883" || o.AttributeID == "884")).SingleOrDefault();
            if (standard == null)
            {
                standard = ObjParaCat.ParsingStandards.Values.Where(o => o.AttributeID == "883").SingleOrDefault();
            }

            std = token.Standards.Where(o => o.AttributeId == standard.AttributeID).SingleOrDefault();
            globalVariables += GetVariables();

            // Local function that emits the five per-standard blocks for the current standard and
            // std, in a fixed order, and accumulates the field counts into total and max.
            string GetVariables()
            {
                // If this standard isn't enabled, build it with an empty data set.
                UDIStandard temp = standard;
                // A disabled standard is replaced by a copy with an empty data set, so its blocks
                // are emitted as placeholders while its name, indexes and default fields are kept.
                if (!standard.IsEnabled)
                {
                    temp = new UDIStandard(false, standard.IsDefault(ObjParaCat.GlobalData),
                                           standard.Name, standard.DisplayName, standard.AttributeID,
                                           standard.Index, standard.GroupIndex, standard.GroupName,
                                           new List<UDIParsingField>(), standard.DefaultFields);
                }
                // The count comes from the original standard's data set, not from temp, so a
                // disabled standard still adds its non-AutoId fields to total and max.
                var maxCount = standard.DataSet.Where(o => o.FieldCategory != UDIFieldCategories.AutoId).Count();
                // Example: counts of 3, 5 and 2 across the three calls leave max at 5 and total at
                // 10.
                max = max > maxCount ? max : maxCount;
                total += maxCount;

                return Environment.NewLine +
                    GetPauseValue(temp, std.Prefix) + Environment.NewLine +
                    GetParsingFormatSpecifier(temp, std.Prefix) + Environment.NewLine +
                    GetExtendedAIInfoList(std.Prefix) + Environment.NewLine +
                    GetParsingInputArray(temp, std.Prefix, std.ParsingArraySize) + Environment.NewLine +
                    GetSeparatorList(temp, std.Prefix) + Environment.NewLine;
            }

            // The shared blocks follow all per-standard blocks: the control variable is sized
            // total + 1 and the output buffer max + 1, so the example above gives 11 and 6.
            globalVariables += Environment.NewLine +
                                GetParsingControlVariable(total) + Environment.NewLine +
                                GetParsingTimer() + Environment.NewLine +
                                GetParsingOutputBuffer(max) + Environment.NewLine;

            return globalVariables;
        }

        /// <summary>
        /// Gets the global variables for digital link.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>System.String.</returns>
        private string GetGlobalVariablesForGS1DigitalLink(UDIBuildToken token)
        {
            // Same snippet loading as in GetGlobalVariables; this path emits per-standard blocks
            // for one standard only.
            FormattingField = token.CodeTemplates.Where(o => o.Name == "FormattingField").SingleOrDefault();

            FieldsValue = token.CodeTemplates.Where(o => o.Name == "FieldsValue").SingleOrDefault();

            SeparatorValue = token.CodeTemplates.Where(o => o.Name == "SeparatorValue").SingleOrDefault();

            int total = 0, max = 0;

            string globalVariables = string.Empty;
            UDIStandard standard = null;
            Standard std = null;

            // An index of -1 means no standard was selected, so the single enabled standard is
            // used; otherwise the standard whose Index equals the selection. SingleOrDefault
            // throws if several standards are enabled in the first case.
            if (ObjParaCat.SelectedParsingStandardIndex == -1)
            {
                standard = ObjParaCat.ParsingStandards.Values.Where(o => o.IsEnabled).SingleOrDefault();
            }
            else
            {
                standard = ObjParaCat.ParsingStandards.Values.Where(o => o.Index.Equals(ObjParaCat.SelectedParsingStandardIndex)).SingleOrDefault();
            }

            // When no standard matches, only the shared blocks are emitted, with total and max
            // still at 0.
            if (standard != null)
            {
                std = token.Standards.Where(o => o.AttributeId == standard.AttributeID).SingleOrDefault();
                // Assigns rather than appends, since this is the only per-standard block on this
                // path.
                globalVariables = GetVariables();
            }

            string GetVariables()
            {
                // If this standard isn't enabled, build it with an empty data set.
                UDIStandard temp = standard;
                if (!standard.IsEnabled)
                {
                    temp = new UDIStandard(false, standard.IsDefault(ObjParaCat.GlobalData),
                                           standard.Name, standard.DisplayName, standard.AttributeID,
                                           standard.Index, standard.GroupIndex, standard.GroupName,
                                           new List<UDIParsingField>(), standard.DefaultFields);
                }
                // As in GetGlobalVariables, the counts come from the original data set even when
                // temp is empty.
                var maxCount = standard.DataSet.Where(o => o.FieldCategory != UDIFieldCategories.AutoId).Count();
                max = max > maxCount ? max : maxCount;
                total += maxCount;

                return Environment.NewLine +
                    GetPauseValue(temp, std.Prefix) + Environment.NewLine +
                    GetParsingFormatSpecifier(temp, std.Prefix) + Environment.NewLine +
                    GetExtendedAIInfoList(std.Prefix) + Environment.NewLine +
                    GetParsingInputArray(temp, std.Prefix, std.ParsingArraySize) + Environment.NewLine +
                    GetSeparatorList(temp, std.Prefix) + Environment.NewLine;
            }

            // With no matching standard, total and max stay 0, so the control variable and the
            // output buffer are both sized 1.
            globalVariables += Environment.NewLine +
                                     GetParsingControlVariableForGS1DigitalLink(total) + Environment.NewLine +
                                     GetParsingTimerForGs1DigitalLink() + Environment.NewLine +
                                     GetParsingOutputBuffer(max) + Environment.NewLine;

            return globalVariables;
        }

        /// <summary>
        /// Gets the parsing format specifier.
        /// </summary>
        /// <param name="standard">The standard.</param>
        /// <param name="prefix">The prefix.</param>
        /// <returns>The parsing format specifier.</returns>
        private string GetParsingFormatSpecifier(UDIStandard standard, string prefix)
        {
            // Fields needing a format entry: date fields with a modifier whose value is not
            // MinusOne, and every GRAI and delimiter field.
            List<UDIParsingField> formattingFields = standard.DataSet
                        .Where(o => (o.FieldType == UDIFieldType.Date && o.FieldModifier != null &&
                        !o.FieldModifier.FieldFsValue.Equals(MinusOne)) || o.FieldType == UDIFieldType.GRAI ||
                        o.FieldType == UDIFieldType.Delimiter)
                        .ToList();

            // The declared count is never below 1, because an empty list is emitted as a single
            // placeholder entry by GetFormattingFields.
            return string.Format(ParsingFormatSpecifier.Snippet,
                formattingFields.Count == 0 ? 1 : formattingFields.Count,
                GetFormattingFields(formattingFields, standard.AttributeID),
                prefix);
        }

        /// <summary>
        /// Gets the parsing control variable.
        /// </summary>
        /// <param name="total">The total count of AI in all parsing fields.</param>
        /// <returns>The format strings for the AI control variable block.</returns>
        private string GetParsingControlVariable(int total)
        {
            // Argument order must match the placeholders of the AICtrl snippet: flags become One
            // or MinusOne, a discard value of 0 becomes MinusOne and any other value is written as
            // a number, and slot 3 carries total + 1. A ReplaceDecimalPointsValue of 1 sets slot
            // 5, 2 sets slot 6, and any other value leaves both at MinusOne.
            return string.Format(ParsingControlVariable.Snippet,
                this.ObjParaCat.IncludeNumberInAI ? One : MinusOne,
                this.ObjParaCat.IncludeParanthesisInAI ? One : MinusOne,
                this.ObjParaCat.DiscardBarcodesNotMatchingWithUdiRuleValue == 0 ? MinusOne : this.ObjParaCat.DiscardBarcodesNotMatchingWithUdiRuleValue.ToString(),
                total + 1,
                One,
                (this.ObjParaCat.ReplaceDecimalPointsValue == 1) ? One : MinusOne,
                (this.ObjParaCat.ReplaceDecimalPointsValue == 2) ? One : MinusOne,
                this.ObjParaCat.ChangeDataTransmissionOption ? One : MinusOne,
                this.ObjParaCat.HIBCCIncludeIdentifier ? One : MinusOne,
                this.ObjParaCat.ICCBBAIncludeIdentifier ? One : MinusOne,
                this.ObjParaCat.BloodBagIncludeIdentifier ? One : MinusOne,
                this.ObjParaCat.SendAllAIs ? One : MinusOne,
                MinusOne);
        }

        /// <summary>
        /// Gets the parsing control variable for gs1 digital link.
        /// </summary>
        /// <param name="total">The total.</param>
        /// <returns>The format strings for the AI control variable block for Gs1 Digital Link</returns>
        private string GetParsingControlVariableForGS1DigitalLink(int total)
        {
            // Same layout as the UDI control variable, except that the number, parenthesis,
            // discard and data-transmission options come from their GS1 Digital Link counterparts;
            // it needs ParsingControlVariableDigitalLink loaded by GetFlexiScriptBlocks.
            return string.Format(ParsingControlVariableDigitalLink.Snippet,
                this.ObjParaCat.IncludeNumberInAIForGS1DL ? One : MinusOne,
                this.ObjParaCat.IncludeParanthesisInAIForGS1DL ? One : MinusOne,
                this.ObjParaCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue == 0 ? MinusOne : this.ObjParaCat.DiscardGs1DigiLinkBarcodesNotMatchingWithUdiRuleValue.ToString(),
                total + 1,
                One,
                (this.ObjParaCat.ReplaceDecimalPointsValue == 1) ? One : MinusOne,
                (this.ObjParaCat.ReplaceDecimalPointsValue == 2) ? One : MinusOne,
                this.ObjParaCat.ChangeDataTransmissionOptionGs1DigitalLink ? One : MinusOne,
                this.ObjParaCat.HIBCCIncludeIdentifier ? One : MinusOne,
                this.ObjParaCat.ICCBBAIncludeIdentifier ? One : MinusOne,
                this.ObjParaCat.BloodBagIncludeIdentifier ? One : MinusOne,
                this.ObjParaCat.SendAllAIs ? One : MinusOne,
                MinusOne);
        }

        /// <summary>
        /// Gets the pause value.
        /// </summary>
        /// <param name="standard">The standard.</param>
        /// <param name="prefix">The prefix.</param>
        /// <returns>The pause value.</returns>
        private string GetPauseValue(UDIStandard standard, string prefix)
        {
            // AutoId fields are the pads between data fields and are not counted as data.
            List<UDIParsingField> dataFields = standard.DataSet.Where(o =>
                o.FieldCategory != UDIFieldCategories.AutoId).ToList();

            if (dataFields.Count > 0)
            {
                // When a ZIFE field is present, the block declares the data field count and holds
                // a single MinusOneAsterisk instead of per-gap pause values.
                if (dataFields.FirstOrDefault(x => x.FieldValue == "ZIFE") != null)
                {
                    return string.Format(PauseValue.Snippet,
                                        dataFields.Count,
                                        MinusOneAsterisk,
                                        prefix);
                }
            }

            // Otherwise one pause value per gap: n data fields give n + 1 values, matching the
            // count GetAIPauseValues produces.
            return string.Format(PauseValue.Snippet,
                                dataFields.Count + 1,
                                GetAIPauseValues(standard),
                                prefix);
        }

        /// <summary>
        /// Gets the extended ai info list.
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <returns>The extended ai info list.</returns>
        private string GetExtendedAIInfoList(string prefix)
        {
            // Only the prefix varies in this block.
            return string.Format(ExtendedAIInfoList.Snippet, prefix);
        }

        /// <summary>
        /// Gets the parsing input array.
        /// </summary>
        /// <param name="standard">The standard.</param>
        /// <param name="prefix">The prefix.</param>
        /// <param name="size">The size.</param>
        /// <returns>The parsing input array.</returns>
        private string GetParsingInputArray(UDIStandard standard, string prefix, int size)
        {
            List<UDIParsingField> dataFields = standard.DataSet.Where(o =>
                o.FieldCategory != UDIFieldCategories.AutoId).ToList();

            var ziFelbl = dataFields.FirstOrDefault(x => x.FieldValue.Equals("ZIFE"));

            // With exactly two data fields where one is ZIFE, the 01 field is dropped so only the
            // ZIFE entry remains; with any other count both stay.
            if (dataFields.Count == 2 && ziFelbl != null)
            {
                var autoId = dataFields.FirstOrDefault(x => x.FieldValue.Equals("01"));
                if (autoId != null) dataFields.Remove(autoId);
            }

            // An empty list is declared with size 1 and filled by a single placeholder from
            // GetAIFieldsValues; the last argument is the standard's ParsingArraySize.
            return string.Format(ParsingInputArray.Snippet,
                                dataFields.Any() ? dataFields.Count.ToString() : "1",
                                GetAIFieldsValues(dataFields),
                                prefix,
                                size);
        }

        /// <summary>
        /// Gets the separator list.
        /// </summary>
        /// <param name="standard">The standard.</param>
        /// <param name="prefix">The prefix.</param>
        /// <returns>The separator list.</returns>
        private string GetSeparatorList(UDIStandard standard, string prefix)
        {
            // Data fields exclude the AutoId pads and separators, whose bytes end up in the pairs
            // built by GetSeparatorValues.
            List<UDIParsingField> dataFields = standard.DataSet.Where(o =>
                o.FieldCategory != UDIFieldCategories.AutoId).ToList();
            if (dataFields.Count > 0)
            {
                var ziField = dataFields.FirstOrDefault(x => x.FieldValue == "ZIFE");
                // Same 01 removal as in GetParsingInputArray, so the declared size stays in step
                // with the input array.
                if (dataFields.Count == 2 && ziField != null)
                {
                    var autoId = dataFields.FirstOrDefault(x => x.FieldValue.Equals("01"));
                    if (autoId != null) dataFields.Remove(autoId);
                }

                // A ZIFE field gets two placeholder entries and no separator bytes; after the
                // removal above a single remaining field declares a count of 2.
                if (ziField != null)
                {
                    return string.Format(SeparatorList.Snippet,
                        (dataFields.Count + 1).ToString(),
                        "(" + MinusOneAsterisk + ")," +
                        "(" + MinusOneAsterisk + ")",
                        prefix
                    );
                }
            }

            // Each data field has a prefix and a suffix slot and one extra pair covers the ends,
            // so n data fields declare 2 * (n + 1) values; GetSeparatorValues emits n + 1 pairs to
            // match. Example: 3 data fields declare 8.
            return string.Format(SeparatorList.Snippet,
                (2 * (dataFields.Count + 1)).ToString(),
                GetSeparatorValues(standard),
                prefix);
        }

        /// <summary>
        /// Gets the parsing timer.
        /// </summary>
        /// <returns>The parsing timer.</returns>
        private string GetParsingTimer()
        {
            // Both values are divided by 50; for example a SessionTimeOut of 5 gives 5 * 1000 / 50
            // = 100 and a PrioritizationTime of 200 gives 4, while quotients that are not whole
            // are formatted with their decimals.
            return string.Format(ParsingTimer.Snippet,
                 this.ObjParaCat.SessionTimeOut * 1000d / 50d,
                 this.ObjParaCat.PrioritizationTime / 50d);
        }

        /// <summary>
        /// Gets the parsing timer.
        /// </summary>
        /// <returns>The parsing timer.</returns>
        private string GetParsingTimerForGs1DigitalLink()
        {
            // Digital Link scripts get MinusOne for both timer values instead of the configured
            // times.
            return string.Format(ParsingTimer.Snippet, MinusOne, MinusOne);
        }

        /// <summary>
        /// Gets the parsing output buffer.
        /// </summary>
        /// <param name="m">The max count of AI.</param>
        /// <returns>The parsing output buffer.</returns>
        private string GetParsingOutputBuffer(int m)
        {
            // Sized one entry larger than the largest per-standard field count.
            return string.Format(ParsingOutputBuffer.Snippet, m + 1);
        }

        /// <summary>
        /// Gets the change date field date.
        /// </summary>
        /// <returns>The change date field date.</returns>
        private string GetChangeDateFieldDate()
        {
            // Fills placeholder {9} of the main template with One or MinusOne.
            return ObjParaCat.ChangeDateFieldDate ? One : MinusOne;
        }

        /// <summary>
        /// Gets the send all delimiter.
        /// </summary>
        /// <returns>The send all delimiter.</returns>
        private string GetSendAllDelimiter()
        {
            // Values above 255 do not fit in one byte and are written as MinusOne; others are
            // written in decimal.
            return ObjParaCat.SendAllAIDelimiter > 255 ? MinusOne : ObjParaCat.SendAllAIDelimiter.ToString();
        }

        /// <summary>
        /// Gets the formatting fields.
        /// </summary>
        /// <param name="formattingFields">The formatting fields.</param>
        /// <param name="attributeid">The attributeid.</param>
        /// <returns>The formatting fields.</returns>
        private string GetFormattingFields(List<UDIParsingField> formattingFields, string attributeid)
        {
            // An empty list still produces one placeholder entry so the declared array is never
            // empty.
            if (!formattingFields.Any())
            {
                return "(" + MinusOneAsterisk + ")";
            }

            string sortedFields = string.Empty;

            foreach (var field in formattingFields)
            {
                string fieldfsValue = string.Empty;
                var separatorValue = 0;
                switch (field.FieldType)
                {
                    case UDIFieldType.Date:
                        // Date fields use their first source format when one exists, otherwise the
                        // default date format whose FieldGroup equals the standard's attribute ID.
                        fieldfsValue = field.SrcFormat.Any() ? field.SrcFormat[0] :
                            ObjParaCat.GlobalData.CommonFormats.DefaultDateFormats.Where(o => o.FieldGroup.Equals(attributeid))
                            .FirstOrDefault().FieldFsValue;
                        // The separator is stored as hex text, so for example 0D parses to 13.
                        separatorValue = int.Parse(field.Seperator.FieldValue, NumberStyles.HexNumber);
                        break;
                    case UDIFieldType.GRAI:
                        fieldfsValue = ObjParaCat.GlobalData.CommonFormats.DefaultGRAIFormat.FieldFsValue;
                        // GRAI fields always use the default GRAI format; the field's own
                        // separator applies only when its modifier equals that default, otherwise
                        // the default GRAI separator is used.
                        separatorValue = fieldfsValue == field.FieldModifier.FieldFsValue ? int.Parse(field.Seperator.FieldValue, NumberStyles.HexNumber) :
                            int.Parse(ObjParaCat.GlobalData.CommonFormats.DefaultGRAISeparatorFormat.FieldValue, NumberStyles.HexNumber);
                        break;
                    case UDIFieldType.Delimiter:
                        fieldfsValue = ObjParaCat.GlobalData.CommonFormats.DefaultDelimiterFormat.FieldFsValue;
                        separatorValue = int.Parse(field.Seperator.FieldValue, NumberStyles.HexNumber);
                        break;
                    default:
                        break;
                }

                // Each entry is prefixed with a comma and newline; the field code prefers
                // FieldFsValue over FieldValue and is hex-encoded, a separator of 0 becomes
                // MinusOne, and the last three slots are always MinusOne.
                sortedFields += ", " + Environment.NewLine + string.Format(FormattingField.Snippet,
                    GetHexValue(string.IsNullOrEmpty(field.FieldFsValue) ? field.FieldValue : field.FieldFsValue),
                    fieldfsValue,
                    field.FieldModifier.FieldFsValue,
                    separatorValue == 0 ? MinusOne : separatorValue.ToString(),
                    MinusOne,
                    MinusOne,
                    MinusOne);
            }
            // Drops the leading comma and space of the first entry, keeping its newline, and ends
            // the list with a newline.
            sortedFields = sortedFields.Substring(2) + Environment.NewLine;

            return sortedFields;
        }

        /// <summary>
        /// Gets the AI pause values.
        /// </summary>
        /// <param name="standard">The standard.</param>
        /// <returns>The AI pause values.</returns>
        private string GetAIPauseValues(UDIStandard standard)
        {
            // aiPause starts as 0, the value kept when the first data field sits at index 0;
            // startIndex and stopIndex bound the gap between consecutive data fields, with -1
            // meaning unset.
            string aiPause = "0";
            int startIndex = -1, stopIndex = -1;
            foreach (var dataField in standard.DataSet.Where(o => o.FieldCategory != UDIFieldCategories.AutoId).ToList())
            {
                if (startIndex == -1)
                {
                    // A first data field past index 0 has a leading gap starting before index 0,
                    // so its pause is taken from -1 up to that index and the initial 0 is
                    // discarded.
                    if (dataField.Index != 0)
                    {
                        stopIndex = dataField.Index;
                        aiPause = string.Empty;
                    }
                    else
                    {
                        startIndex = dataField.Index;
                    }
                }
                else if (stopIndex == -1)
                {
                    stopIndex = dataField.Index;
                }

                // Each closed gap appends the pause of the pad inside it, and the data field that
                // closed it becomes the start of the next gap.
                if (stopIndex != -1)
                {
                    aiPause += (startIndex == -1 ? string.Empty : ", ") + getPauseValueSeparator();
                    startIndex = stopIndex;
                    stopIndex = -1;
                }
            }

            // The trailing gap after the last data field runs to one past the last index of the
            // whole data set.
            if (startIndex != -1)
            {
                if (stopIndex == -1)
                {
                    stopIndex = standard.DataSet.Last().Index + 1;
                }
                aiPause += ", " + getPauseValueSeparator();
            }

            // Example: data fields at indexes 1 and 3 with a pad at 2 whose pause is 5 yield 0 for
            // the gap -1..1, 5 for 1..3 and 0 for 3..4, giving "0, 5, 0": three values for two
            // fields.
            return aiPause;

            string getPauseValueSeparator()
            {
                // Looks for the AutoId pad between startIndex and stopIndex inclusive; none gives
                // 0, and more than one makes SingleOrDefault throw.
                UDIParsingField pausePadField = standard.DataSet.Where(o => o.FieldCategory == UDIFieldCategories.AutoId && o.FieldType == UDIFieldType.Pad && o.Index >= startIndex && o.Index <= stopIndex).SingleOrDefault();

                return pausePadField != null ? pausePadField.PauseSeperator.CurrentValue.ToString() : "0";
            }
        }

        /// <summary>
        /// Gets the ai fields values.
        /// </summary>
        /// <param name="dataFields">The data fields.</param>
        /// <returns>The ai fields values.</returns>
        private string GetAIFieldsValues(List<UDIParsingField> dataFields)
        {
            // An empty list is filled with one placeholder so an array declared with size 1 still
            // has one element.
            if (!dataFields.Any())
            {
                return "(" + MinusOneAsterisk + ")";
            }

            string sortedFields = string.Empty;

            foreach (var field in dataFields)
            {
                // Prefers FieldFsValue over FieldValue, hex-encoded by GetHexValue.
                var fsValue = GetHexValue(string.IsNullOrEmpty(field.FieldFsValue) ?
                    field.FieldValue : field.FieldFsValue);
                sortedFields += ", " + Environment.NewLine + string.Format(FieldsValue.Snippet, fsValue);
            }
            sortedFields = sortedFields.Substring(2) + Environment.NewLine;

            return sortedFields;
        }

        /// <summary>
        /// Gets the separator values.
        /// </summary>
        /// <param name="standard">The standard.</param>
        /// <returns>The separator values.</returns>
        private string GetSeparatorValues(UDIStandard standard)
        {
            // startIndex and stopIndex use -2 as unset because -1 marks a leading gap before index
            // 0; prefix carries the bytes that precede the next data field from one pair to the
            // next.
            int startIndex = -2, stopIndex = -2;
            string prefix = MinusOneAsterisk;
            string[] suffixPrefixArray = { MinusOneAsterisk, MinusOneAsterisk };
            List<UDIParsingField> seperatorFields = standard.DataSet.Where(o => o.FieldCategory != UDIFieldCategories.AutoId).ToList();
            List<UDIParsingField> dataFields = standard.DataSet.Where(o => o.FieldCategory == UDIFieldCategories.AutoId).ToList();
            // The output always starts with a placeholder pair for the leading end of the list.
            string sortedFields = string.Format(SeparatorValue.Snippet, MinusOneAsterisk, MinusOneAsterisk);

            foreach (var field in seperatorFields)
            {
                if (startIndex == -2)
                {
                    // A first data field at index 0 has no leading gap, so it only opens the first
                    // gap and keeps the placeholder prefix.
                    if (field.Index == 0)
                    {
                        prefix = MinusOneAsterisk; startIndex = field.Index; continue;
                    }
                    else
                    {
                        startIndex = -1;
                        stopIndex = field.Index;
                        // A first data field past index 0 opens a leading gap from -1; the AutoId
                        // fields in that gap supply the prefix of the first pair, taken from slot
                        // 1 when the first AutoId field is a pad and from slot 0 otherwise. No
                        // pair is written yet.
                        suffixPrefixArray = GetSuffixAndPrefix(dataFields.Where(o => o.Index >= startIndex && o.Index <= stopIndex).ToList(), startIndex);
                        if (dataFields.Any() && dataFields.First().FieldType == UDIFieldType.Pad)
                        {
                            prefix = suffixPrefixArray[1];
                        }
                        else
                        {
                            prefix = suffixPrefixArray[0];
                        }
                        startIndex = stopIndex;
                        stopIndex = -2;
                    }
                }
                else
                {
                    if (stopIndex == -2) { stopIndex = field.Index; }
                    // Each later data field closes the gap since the previous one: the pair
                    // written joins the carried prefix with slot 0 of this gap, and slot 1 of this
                    // gap becomes the prefix for the next pair.
                    suffixPrefixArray = GetSuffixAndPrefix(dataFields.Where(o => o.Index >= startIndex && o.Index <= stopIndex).ToList(), startIndex);
                    sortedFields += "," + Environment.NewLine + string.Format(SeparatorValue.Snippet, prefix, suffixPrefixArray[0]);
                    prefix = suffixPrefixArray[1];
                    startIndex = stopIndex;
                    stopIndex = -2;
                }
            }
            // With no data fields the whole list is one placeholder pair.
            if (startIndex == -2 && stopIndex == -2) {
                sortedFields = string.Format(SeparatorValue.Snippet, MinusOneAsterisk, MinusOneAsterisk) + Environment.NewLine;
                return sortedFields;
            }
            // The final gap starts at the last data field; if the gap would be empty and AutoId
            // fields follow it, it is widened to one past the last of them so trailing separators
            // are included.
            stopIndex = seperatorFields.Last().Index;

            if (startIndex == stopIndex && dataFields.Any() && dataFields.Last().Index > stopIndex)
            {
                stopIndex = dataFields.Last().Index + 1;
            }
            suffixPrefixArray = GetSuffixAndPrefix(dataFields.Where(o => o.Index >= startIndex && o.Index <= stopIndex).ToList(), startIndex);
            // Counting the initial placeholder, one pair per later data field and this final pair,
            // n data fields give n + 1 pairs, matching the 2 * (n + 1) count in GetSeparatorList.
            sortedFields += "," + Environment.NewLine + string.Format(SeparatorValue.Snippet, prefix, suffixPrefixArray[0]) + Environment.NewLine;
            return sortedFields;
        }

        /// <summary>
        /// Gets the suffix and prefix array strings.
        /// </summary>
        /// <param name="separatorFields">The seperator fields.</param>
        /// <param name="startIndex">The start index.</param>
        /// <returns>The suffix and prefix string array.</returns>
        private string[] GetSuffixAndPrefix(List<UDIParsingField> separatorFields, int startIndex)
        {
            // Both slots default to MinusOneAsterisk. Bytes of the non-pad fields met before the
            // first pad go to slot 0, and bytes after it go to slot 1; if a pad sits right after
            // startIndex, the earlier bytes go to slot 1 instead.
            string[] suffixPrefixArray = { MinusOneAsterisk, MinusOneAsterisk };
            int count = 0;
            bool isPreceedingNonDataField = true;
            string concatString = string.Empty;
            foreach (var separatorField in separatorFields)
            {
                if (separatorField.FieldType == UDIFieldType.Pad)
                {
                    // A pad directly after the gap's start means nothing precedes it, so the
                    // collected bytes are routed to slot 1.
                    if (startIndex + 1 == separatorField.Index)
                    {
                        isPreceedingNonDataField = false;
                    }
                    // Only a pad arriving while slot 0 is still unset flushes and clears the
                    // collected bytes; later pads are skipped and bytes keep accumulating.
                    if (suffixPrefixArray[0] == MinusOneAsterisk)
                    {
                        if (!string.IsNullOrEmpty(concatString))
                        {
                            if (isPreceedingNonDataField)
                            {
                                // Substring(2) drops the leading comma and space; while fewer than
                                // MaximumSeparatorsCount fields have been counted, a
                                // MinusOneAsterisk is appended after the bytes.
                                suffixPrefixArray[0] = MaximumSeparatorsCount > count ? concatString.Substring(2) + ", " + MinusOneAsterisk : concatString.Substring(2);
                            }
                            else
                            {
                                suffixPrefixArray[1] = MaximumSeparatorsCount > count ? concatString.Substring(2) + ", " + MinusOneAsterisk : concatString.Substring(2);
                            }
                        }
                        concatString = null;
                    }
                    continue;
                }
                // Takes two characters every four starting at offset 2; for example a FieldValue
                // of 0x0D0x0A yields ", 0x0D, 0x0A".
                for (int i = 2; i < separatorField.FieldValue.Length; i += 4)
                {
                    concatString += ", 0x" + separatorField.FieldValue.Substring(i, 2);
                }
                // count includes every non-pad field in the range, not only those since the last
                // flush.
                count += 1;
            }

            // Bytes left after the loop go to slot 0 only if it is still unset and no pad followed
            // the start; otherwise they go to slot 1.
            if (!string.IsNullOrEmpty(concatString))
            {
                if (isPreceedingNonDataField && suffixPrefixArray[0] == MinusOneAsterisk)
                {
                    suffixPrefixArray[0] = MaximumSeparatorsCount > count ? concatString.Substring(2) + ", " + MinusOneAsterisk : concatString.Substring(2);
                }
                else
                {
                    suffixPrefixArray[1] = MaximumSeparatorsCount > count ? concatString.Substring(2) + ", " + MinusOneAsterisk : concatString.Substring(2);
                }
            }

            return suffixPrefixArray;
        }

        /// <summary>
        /// Gets the hex value.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>System.String.</returns>
        private string GetHexValue(string input)
        {
            // Each character is written as its code in uppercase hex without padding, then "00"
            // pairs are appended until four pairs exist. Example: "01" gives 3031, padded to
            // 30310000 and returned as 0x30310000; "ZIFE" already has four pairs and gives
            // 0x5A494645.
            string result = string.Empty;
            foreach (char c in input)
            {
                result += $"{Convert.ToInt32(c):X}";
            }

            // The loop starts at half the hex length, so an input that already yields eight or
            // more hex digits gets no padding.
            for (int x = result.Length / 2; x < 4; x++)
            {
                result += "00";
            }

            result = "0x" + result;
            return result;
        }

        /// <summary>
        /// Gets the script data for digital link.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="script">The script.</param>
        /// <returns>System.String.</returns>
        private string GetScriptDataForDigitalLink(UDIBuildToken token, string script)
        {
            // When the selected standard has no fields and the GS1 Digital Link data set is
            // missing or empty, the Phase 1 metadata-only text replaces the passed script.
            if (this.ObjParaCat.SelectedParsingStandard.DataSet.Count == 0)
            {
                if ((this.ObjParaCat.GS1DigitalLinkDataSetInParsingStandard() == null) ||
                                                          (this.ObjParaCat.GS1DigitalLinkDataSetInParsingStandard().Count == 0))
                {
                    script = GetDigitalLinkMetaDataForPhase1(token);
                    return script;
                }
            }

            // Fills the Digital Link template with the same placeholder order as GetScriptData,
            // but {4} carries the Phase 2 title, {5} the configured codec version and {7} the
            // Digital Link global variables.
            script = string.Format(script,
                    ">", //0
                    "<", //1
                    string.IsNullOrEmpty(MetadataCopyright.Parameters[0].DefaultValue) ?
                    string.Empty : string.Format(MetadataCopyright.Snippet, MetadataCopyright.Parameters[0].DefaultValue), //2
                    string.IsNullOrEmpty(MetadataDescription.Parameters[0].DefaultValue) ?
                    string.Empty : string.Format(MetadataDescription.Snippet, MetadataDescription.Parameters[0].DefaultValue), //3
                    string.Format(MetadataTitle.Snippet, GS1DigitalLinkScriptTitle), //4
                    string.Format(MetadataVersion.Snippet, ObjParaCat.GlobalData.UDIVersionInfo.Version), //5
                    50,
                    GetGlobalVariablesForGS1DigitalLink(token),
                    GetFunctionModules(token),
                    GetChangeDateFieldDate(),
                    GetSendAllAiFunction(token, 2),
                    GetSendAllDelimiter()
                    );

            // The multiline pattern deletes lines containing only whitespace, such as those left
            // by empty metadata or send-all placeholders.
            script = Regex.Replace(script, @"^\s*$\n", string.Empty, RegexOptions.Multiline);

            return script;
        }

        /// <summary>
        /// Gets the script data.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="script">The script.</param>
        /// <returns>System.String.</returns>
        private string GetScriptData(UDIBuildToken token, string script)
        {

            script = string.Format(script,
                    ">", //0
                    "<", //1
                    string.IsNullOrEmpty(MetadataCopyright.Parameters[0].DefaultValue) ?
                    string.Empty : string.Format(MetadataCopyright.Snippet, MetadataCopyright.Parameters[0].DefaultValue), //2
                    string.IsNullOrEmpty(MetadataDescription.Parameters[0].DefaultValue) ?
                    string.Empty : string.Format(MetadataDescription.Snippet, MetadataDescription.Parameters[0].DefaultValue), //3
                    string.Format(MetadataTitle.Snippet, FlexiScriptTitle), //4
                    string.Format(MetadataVersion.Snippet, FlexiScriptTemplateVersion), //5
                    50,
                    GetGlobalVariables(token),
                    GetFunctionModules(token),
                    GetChangeDateFieldDate(),
                    GetSendAllAiFunction(token, 2),
                    GetSendAllDelimiter()
                    );

            // Deletes whitespace-only lines left by empty placeholders; the other lines are kept
            // in order.
            script = Regex.Replace(script, @"^\s*$\n", string.Empty, RegexOptions.Multiline);
            return script;
        }
        #endregion
    }
}
