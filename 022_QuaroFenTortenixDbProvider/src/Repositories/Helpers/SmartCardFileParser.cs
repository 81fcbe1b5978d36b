/*
 * Reads a card list text file into DefaultCardInfo records on a thread-pool task. Lines starting
 * with 3B or 3F set the ATR pattern with spaces removed, tab-indented lines add description lines,
 * and a blank or # line closes the current record. Any other line throws NotSupportedException
 * through the returned task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using QuaroFen.Tortenix.DbProvider.Models;

namespace QuaroFen.Tortenix.DbProvider.Repositories.Helpers
{
    public class SmartCardFileParser
    {
        private string FileName { get; }
        public SmartCardFileParser(string fileName)
        {
            FileName = fileName;
        }

        public Task<List<DefaultCardInfo>> ParseFilAsync()
        {
            return Task.Run<List<DefaultCardInfo>>(() =>
            {
                var cardInfos = new List<DefaultCardInfo>();
                using (var reader = File.OpenText(FileName))
                {
                    string curLine = string.Empty;
                    string atrPattern = string.Empty;
                    string cardDescription = string.Empty;
                    while ((curLine = reader.ReadLine()) != null)
                    {
                        // A record is emitted only when both a pattern and a description are
                        // pending; a record still open at end of file is not added, since nothing
                        // runs after the loop.
                        if (curLine.StartsWith('#') || curLine == string.Empty)
                        {
                            if (atrPattern != string.Empty && cardDescription != string.Empty)
                            {
                                DefaultCardInfo cardInfo = new DefaultCardInfo
                                { ATRPattern = atrPattern, CardDescription = cardDescription.TrimEnd('\t') };
                                cardInfos.Add(cardInfo);

                                atrPattern = string.Empty;
                                cardDescription = string.Empty;
                            }
                        }
                        else if (curLine.StartsWith(("3B")) || curLine.StartsWith(("3F")))
                        {
                            // A second pattern line before a closing line replaces the first, and
                            // the pending description then goes with the new pattern.
                            atrPattern = curLine.Replace(" ", "");
                        }
                        else if (curLine.StartsWith('\t'))
                        {
                            // Lines are joined with newlines after their leading tabs are removed:
                            // "3B 8F 80", tab "Card A", two tabs "More", then a blank line give
                            // pattern 3B8F80 and description "Card A" newline "More".
                            var descriptionLine = cardDescription == string.Empty ? curLine.TrimStart('\t') : "\n" + curLine.TrimStart('\t');
                            cardDescription = cardDescription + descriptionLine;
                        }
                        else
                        {
                            throw new NotSupportedException("Unknown file line pattern: " + curLine);
                        }
                    }
                }

                return cardInfos;
            });
        }
    }
}
