/*
 * Reads a property-list XML file into a flat list of keys, each holding string values. Parse loads
 * the root element and walks the children of its first dict in document order. Each key element is
 * paired with the value elements that follow it until the next key. A container value contributes
 * each direct child's text, so arrays flatten into several values. Any failure, including a load
 * error, is rethrown wrapped with the file path.
 */
namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    internal class SimplePlistFileParser
    {
        public class PlistKey
        {
            public string Name;
            public List<string> Values = new List<string>();
        }

        public class PlistRoot
        {
            public List<PlistKey> Keys = new List<PlistKey>();

            /// <summary>
            /// Returns the first key with exactly that name, or null if none matches.
            /// </summary>
            public PlistKey this[string name] => Keys.FirstOrDefault(k => k.Name == name);
        }

        public class SimplePlistFileParserException : Exception
        {
            public SimplePlistFileParserException(string filePath, Exception innerException)
                : base($"Failed to parse file at {filePath}", innerException) { }
        }

        public static PlistRoot Parse(string path)
        {
            var plist = new PlistRoot();

            try
            {
                var rootNode = XElement.Load(path);
                var list = rootNode.Element("dict");
                if (list != null)
                {
                    // Holds the key being filled. It is added only when the next key starts or the
                    // loop ends, so values attach to the key before them.
                    PlistKey plistKey = null;
                    foreach (var element in list.Elements())
                    {
                        if (element.Name == "key")
                        {
                            if (plistKey != null)
                            {
                                plist.Keys.Add(plistKey);
                            }

                            plistKey = new PlistKey { Name = element.Value };
                        }
                        else if (element.HasElements)
                        {
                            // Values that appear before any key are dropped, since plistKey is
                            // still null then.
                            foreach (var elementValue in element.Elements())
                            {
                                plistKey?.Values.Add(elementValue.Value);
                            }
                        }
                        else
                        {
                            plistKey?.Values.Add(element.Value);
                        }
                    }

                    if (plistKey != null)
                    {
                        plist.Keys.Add(plistKey);
                    }
                }
            }
            catch (Exception e)
            {
                throw new SimplePlistFileParserException(path, e);
            }

            return plist;
        }
    }
}
