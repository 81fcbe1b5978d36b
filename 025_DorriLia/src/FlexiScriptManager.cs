/*
 * Decodes the hex buffer held in raw parameter 834 of a Scanner into that scanner's UDI and MDF
 * category objects, and reports whether the buffer holds anything. Callers reach one lazily
 * created instance through Instance. Process tries UDI rules first and then GS1 Digital Link
 * rules. MDF decoding comes last, and it reads the UDI result to decide whether to decode a buffer
 * that carries no MDF rules. Exceptions in Process are logged and not rethrown, so anything a
 * codec filled in before failing stays on the scanner.
 */
using System;
using NLog;
using NGMDFCodec;
using MeltaLor;
using System.Linq;
using NGUDIParsingCodec;

namespace DorriLia
{
    public class FlexiScriptManager
    {
        #region Properties
        public static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Marked volatile so that a thread reading instance outside the lock sees a fully built
        /// object once another thread has stored it.
        /// </summary>
        private static volatile FlexiScriptManager instance;
        private static object syncRoot = new Object();

        public static FlexiScriptManager Instance
        {
            get
            {
                // Double-checked locking: the outer test avoids the lock after creation, and the
                // inner test stops two threads that both passed the outer test from each creating
                // an instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new FlexiScriptManager();
                        }
                    }
                }

                return instance;
            }
        }

        #endregion
        #region Methods and Function

        public void Process(Scanner returnScanner)
        {
            try
            {
                // UDI and MDF are each decoded only when their own category is present.
                if (returnScanner.RawParameterDictionary.ContainsKey("834"))
                {
                    // One buffer is read here and shared by both decoders. If the key is absent,
                    // nothing is decoded, but success is still logged below.
                    String buffer = returnScanner.RawParameterDictionary["834"].CurrentValue.Value;

                    // UDI extraction
                    if (returnScanner.UdiParameterCat != null)
                    {
                        // The flag is overwritten on every call, so a result from an earlier
                        // buffer does not linger.
                        returnScanner.UdiParameterCat.IsRulesPresentInHexBuffer = NGUDIParsingCodec.UDICodec.IsUdiProgrammed(returnScanner.UdiParameterCat, buffer);
                        if (returnScanner.IsUDISupported && returnScanner.UdiParameterCat.IsRulesPresentInHexBuffer)
                        {
                            // A property cannot be passed by ref, so a local is used. Any new
                            // object the codec assigns to the local is not written back to the
                            // scanner.
                            UDIParsingParaCat tParaCat = returnScanner.UdiParameterCat;
                            UDICodec.UdiBufferToUdiDom(ref tParaCat, buffer);
                        }
                        else // Check Digital Link
                        {
                            // Reached when UDI is unsupported or no UDI rules were found. The flag
                            // is reassigned here, so afterwards it is true if either kind of rule
                            // was found.
                            returnScanner.UdiParameterCat.IsRulesPresentInHexBuffer = NGUDIParsingCodec.UDICodec.IsGS1DigitalLinkProgrammed(returnScanner.UdiParameterCat, buffer);
                            if (returnScanner.IsUDISupported && returnScanner.UdiParameterCat.IsRulesPresentInHexBuffer)
                            {
                                // The standard whose AttributeID is 2373 is enabled before
                                // decoding. If no standard matches, decoding still runs with the
                                // standards unchanged.
                                returnScanner.UdiParameterCat.UndecodableDigitalLinkRulesPresent = true;
                                UDIStandard tmpUdiStandard = returnScanner.UdiParameterCat.ParsingStandards.Values.Where(o => o.AttributeID.Equals("2373")).FirstOrDefault();
                                if (tmpUdiStandard != null)
                                    tmpUdiStandard.IsEnabled = true;
                                UDIParsingParaCat tParaCat = returnScanner.UdiParameterCat;
                                UDICodec.UdiBufferToUdiDom(ref tParaCat, buffer);
                            }
                        }
                    }

                    // MDF
                    if (returnScanner.MDFParameterCat != null)
                    {
                        // The flag is recorded even when MDF is unsupported, but decoding happens
                        // only when MDF is supported.
                        returnScanner.MDFParameterCat.IsRulesPresentInHexBuffer = MDFCodec.IsMdfProgrammed(returnScanner.MDFParameterCat, buffer);
                        if (returnScanner.IsMDFSupported)
                        {
                            if (returnScanner.MDFParameterCat.IsRulesPresentInHexBuffer)
                            {
                                MDFParaCat tParaCat = returnScanner.MDFParameterCat;
                                MDFCodec.MDFBufferToMDFDom(ref tParaCat, buffer);
                            }
                            else
                            {
                                // Fallback path: a buffer with no detected MDF rules is still
                                // decoded as MDF unless it starts with "0x00 " or UDI or Digital
                                // Link rules were found above. The flag is then forced to true.
                                if (!buffer.StartsWith("0x00 "))
                                {
                                    if (returnScanner.UdiParameterCat == null || (returnScanner.UdiParameterCat != null && !returnScanner.UdiParameterCat.IsRulesPresentInHexBuffer))
                                    {
                                        returnScanner.MDFParameterCat.IsRulesPresentInHexBuffer = true;
                                        MDFParaCat tParaCat = returnScanner.MDFParameterCat;
                                        MDFCodec.MDFBufferToMDFDom(ref tParaCat, buffer);
                                    }
                                }
                            }
                        }
                    }
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.Process) + Properties.DorriLiaRes.ProcessIsSuccessful);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.Process) + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                System.Diagnostics.Trace.WriteLine("123Scan: " + ex.ToString());
            }

        }

        /// <summary>
        /// This method is to indicate if the flexi script buffer has been changed.
        /// </summary>
        /// <param name="returnScanner"></param>
        /// <returns></returns>
        public bool IsFlexiScriptBufferChanged(Scanner returnScanner)
        {
            // Returns true only for a non-empty buffer that neither starts with "0x00 " nor equals
            // "0". For example, "0x01 0x00" gives true and "0x00 0x05" gives false. A missing key,
            // a null value or an empty value gives false.
            if (returnScanner.RawParameterDictionary.ContainsKey("834"))
            {
                String buffer = returnScanner.RawParameterDictionary["834"].CurrentValue.Value;
                if (!string.IsNullOrEmpty(buffer))
                {
                    if (buffer.StartsWith("0x00 ") || buffer.Equals("0"))
                        return false;

                    return true;
                }
            }
            return false;
        }

        public void RefreshMemory(ref MDFParaCat mdfParaCat)
        {
            MDFCodec.RefreshMemory(ref mdfParaCat);
        }

        public void RefreshMemory(ref UDIParsingParaCat udiParaCat)
        {
            UDICodec.RefreshMemory(ref udiParaCat);
        }
        /// <summary>
        /// Builds a log prefix such as "[FlexiScriptManager.Process] ".
        /// </summary>
        public string GetFunctionName(string className, string FuncName)
        {
            return "[" + className + "." + FuncName + "] ";
        }

        #endregion

    }
}
