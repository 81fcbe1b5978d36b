/*
 * Two keyboard-wedge settings views are equal when BaseViewComparer considers them equal and their
 * OperatingMode values match. The hash XORs the base hash with the OperatingMode hash. It
 * therefore uses only values that Equals also compares, so equal views always hash alike.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
    public class CommonKeyboardWedgeSettingsViewComparer : IEqualityComparer<CommonKeyboardWedgeSettingsView>
    {
        public bool Equals(CommonKeyboardWedgeSettingsView x, CommonKeyboardWedgeSettingsView y)
        {
            BaseViewComparer baseViewComparer = new BaseViewComparer();

            return baseViewComparer.Equals(x, y) && x.OperatingMode == y.OperatingMode;
        }

        public int GetHashCode(CommonKeyboardWedgeSettingsView obj)
        {
            BaseViewComparer baseViewComparer = new BaseViewComparer();

            return baseViewComparer.GetHashCode(obj) ^ obj.OperatingMode.GetHashCode();
        }
    }
}
