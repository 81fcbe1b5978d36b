/*
 * Maps group numbers to advanced setting groups; null until assigned.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class AdfAdvancedSettingsLibrary
    {
        public Dictionary<int, AdfAdvancedSettingsGroup> AdfAdvancedSettingsGroupList { get; set; }
    }
}
