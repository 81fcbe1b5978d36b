/*
 * Writes rule-library data as an indented UTF-8 XML document into the given stream, one library
 * element per version code. Every other dictionary is looked up by the buffer dictionary's keys.
 * The default-status and report-name lists are read at the same index as the rule-name list, so
 * they must line up item for item. A null or empty dictionary for either yields empty attributes
 * instead. On success the writer and the stream are closed; failures are rethrown or wrapped as
 * described at the catch.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Text;
using NLog;
using Logger = NLog.Logger;
using MeltaLor;
using PelveMex.Properties;



namespace PelveMex
{
    static class Xmlwrite
    {
        /// <summary> 
        /// Method to serialize data into Xml file
        /// </summary>		
        public static void XMLDomMethodSerialize(FileStream fStream,
                                                 Dictionary<string,string> ADFVersionBufferDictionary,
                                                 Dictionary<string,List<string>> ADFVersionRuleNamesDictionary,
                                                 Dictionary<string, List<string>> RuleDefaultStatusDictionary,
                                                 Dictionary<string, List<string>> DefautlRuleNamesDictionary,
                                                 Dictionary<string,List<string>> RuleNotesDictionary,
                                                 Dictionary<string, List<AdfRuleSetsDetails>> RuleSetDetailsDictionary)
        {
            var datetime = System.DateTime.Now;
            datetime.ToString("MMddyyHHmmss");
            // The writer wraps the caller's stream, and both are closed at the end of a normal
            // run, so the caller cannot reuse fStream after this method returns.
            XmlTextWriter textWritter = new XmlTextWriter(fStream, Encoding.UTF8);
            try
            {
                textWritter.Formatting = Formatting.Indented;
                textWritter.Indentation = 5;
                /*start the doc*/
                textWritter.WriteStartDocument();

                /*start element for the document*/
                textWritter.WriteStartElement("ADFRuleLibrary");
                // The root version attribute is always "1.0", independent of the version codes
                // written below it.
                textWritter.WriteAttributeString("version", "1.0");
                // A key that is missing from the rule-name, rule-set or notes dictionary throws
                // KeyNotFoundException, which the catch wraps as SaveRuleToLibraryFailedException.
                foreach (string strADFVersionCode in ADFVersionBufferDictionary.Keys)
                {
					textWritter.WriteStartElement("library");
					// Keeps the first six characters of the key, trimmed; for example "AB12  X9"
					// gives "AB12". A key shorter than six characters throws
					// ArgumentOutOfRangeException, which is then wrapped.
					textWritter.WriteAttributeString("version", strADFVersionCode.Substring(0,6).Trim());
					textWritter.WriteStartElement("adf-buffer");
					textWritter.WriteString(ADFVersionBufferDictionary[strADFVersionCode]);
					textWritter.WriteEndElement();

					textWritter.WriteStartElement("rule-names");

                    // Position within this version's rule-name list, used to pick the matching
                    // entries from the default-status and report-name lists; for example, the
                    // third rule reads index 2 from both.
                    int RuleListIndex = 0;
					foreach (string strRule in ADFVersionRuleNamesDictionary[strADFVersionCode])
					{
						textWritter.WriteStartElement("rule-name");
                        // When no status data exists, the attribute is still written, but empty,
                        // so every rule-name element carries the same attribute set.
                        if (RuleDefaultStatusDictionary != null && RuleDefaultStatusDictionary.Count > 0)
                        {
                            textWritter.WriteAttributeString("is-default", RuleDefaultStatusDictionary[strADFVersionCode][RuleListIndex]);
                        }
                        else
                        {
                            textWritter.WriteAttributeString("is-default", "");
                        }

                        if (DefautlRuleNamesDictionary != null && DefautlRuleNamesDictionary.Count > 0)
                        {
                            textWritter.WriteAttributeString("report-name", DefautlRuleNamesDictionary[strADFVersionCode][RuleListIndex]);
                        }
                        else
                        {
                            textWritter.WriteAttributeString("report-name", "");
                        }
                        textWritter.WriteString(strRule);
                        textWritter.WriteEndElement();
                        RuleListIndex++;
					}
					textWritter.WriteEndElement();

                    //Write the Rule-set attributes into library
                    textWritter.WriteStartElement("rule-sets");

                    foreach (AdfRuleSetsDetails RuleSet in RuleSetDetailsDictionary[strADFVersionCode])
                    {
                        textWritter.WriteStartElement("rule-details");

                        if (RuleSetDetailsDictionary != null && RuleSetDetailsDictionary.Count > 0)
                        {
                            // Null properties are written as empty strings so each rule-details
                            // element always has all four attributes.
                            textWritter.WriteAttributeString("rule-name", RuleSet.RuleName ?? "");
                            textWritter.WriteAttributeString("criteria-key", RuleSet.CriteriaSectionNumber ?? "");
                            textWritter.WriteAttributeString("rule-set", RuleSet.RuleSet ?? "");
                            textWritter.WriteAttributeString("rule-set-custom-name", RuleSet.CustomRuleName ?? "");
                        }
                        textWritter.WriteEndElement();
                    }
                    textWritter.WriteEndElement();

                    textWritter.WriteStartElement("notes");
                    // Writes one note element per string, in list order; an empty list leaves an
                    // empty notes element.
                    foreach (string RuleNote in RuleNotesDictionary[strADFVersionCode])
                    {
                        textWritter.WriteStartElement("note");
                        textWritter.WriteString(RuleNote);
                        textWritter.WriteEndElement();
                    }
                    textWritter.WriteEndElement();

					textWritter.WriteEndElement();
				}
                textWritter.WriteEndElement();
                textWritter.Flush();
                textWritter.Close();
                fStream.Close();
            }
            catch (Exception ex) {
                // For an IOException the stream and writer are closed and the original exception
                // is rethrown; if closing itself fails, a new IOException without a message is
                // thrown instead. Any other exception becomes SaveRuleToLibraryFailedException,
                // whose message joins the resource text with the cause's message and stack trace.
                if (ex is IOException)
                {
                    try { fStream.Close(); textWritter.Close(); }
                    catch (Exception) { throw new IOException(); }
                    throw ex;
                }
                else { throw new SaveRuleToLibraryFailedException(PelveMexRes.SavingRulesToTheLibr_Message + ex.Message + " \n " + ex.StackTrace, ex); }
            }
        }
    }
}
