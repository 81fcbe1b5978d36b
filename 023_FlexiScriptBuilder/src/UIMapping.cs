/*
 * Holds a mapping version string plus two separate lists of conditions, one keyed to length and
 * one to position.
 */
using System.Collections.Generic;

namespace FlexiScriptBuilder
{
    public class UIMapping
    {
        public string MappingVesion { get; set; }
        public List<MappingCondition> LengthConditions { get; set; }
        public List<MappingCondition> PositionConditions { get; set; }

        /// <summary>
        /// Costructor
        /// </summary>
        public UIMapping()
        {
            // Version defaults to "1.0", and both lists start empty rather than null.
            MappingVesion = "1.0";
            LengthConditions = new List<MappingCondition>();
            PositionConditions = new List<MappingCondition>();
        }
    }
}
