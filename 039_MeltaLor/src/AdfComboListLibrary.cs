/*
 * Maps group numbers to combo list groups; null until assigned.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class AdfComboListLibrary
    {
        public Dictionary<int, AdfComboListGroup> ComboListGroupCollection { get; set; }
    }
}
