/*
 * Dictionary from ATR pattern to card description; Add throws on a duplicate pattern and the
 * getter on a missing one.
 */
using System.Collections.Generic;

namespace QuaroFen.Tortenix.DbProvider.Repositories.Helpers
{
    public class CardDescriptionDictionary : Dictionary<string, string>
    {
        public void Add(string atr, string description)
        {
            base.Add(atr, description);
        }

        public new string this[string atr]
        {
            get => base[atr];
            set => base[atr] = value;
        }
    }
}
