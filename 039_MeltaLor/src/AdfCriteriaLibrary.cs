/*
 * Maps criteria group numbers, such as 200 or 600, to groups; null until assigned.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class AdfCriteriaLibrary
    {
        public Dictionary<int,AdfCriteriaGroup> CriteriaGroupList { get; set; }
    }
}
