using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MeltaLor
{
    /// <summary>
    /// Lists of attributes the program treats apart, read from UTILITY_EXCEPTIONS.xml:
    /// &lt;utility-exceptions&gt;&lt;cradle-specific-attributes&gt;&lt;attribute&gt;616&lt;/attribute&gt;...
    /// </summary>
    public class UtilityExceptionLists
    {
        /// <summary>
        /// Attributes a cradle keeps for itself: when a scanner and its cradle both report one,
        /// the cradle's value is the one kept.
        /// </summary>
        public List<string> CradleSpecificAttributes { get; }

        /// <summary>
        /// A missing file gives empty lists.
        /// </summary>
        public UtilityExceptionLists(string path)
        {
            CradleSpecificAttributes = new List<string>();
            if (System.IO.File.Exists(path))
            {
                XElement root = XElement.Load(path);
                CradleSpecificAttributes.AddRange(root.Elements("cradle-specific-attributes").Elements("attribute").Select(o => o.Value.Trim()));
            }
        }
    }
}
