/*
 * Equality for Apollo reader settings: the keyboard wedge settings comparer checks the inherited
 * part, and then the nullable EEM switch is compared.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers
{
    public class CommonApolloReaderSettingsViewComparer : IEqualityComparer<CommonApolloReaderSettingsView>
    {
        #region IEqualityComparer

        public bool Equals(CommonApolloReaderSettingsView x, CommonApolloReaderSettingsView y)
        {
            return new CommonKeyboardWedgeSettingsViewComparer().Equals(x, y) && x.IsEemInterfaceEnabled == y.IsEemInterfaceEnabled;
        }

        public int GetHashCode(CommonApolloReaderSettingsView obj)
        {
            // A null IsEemInterfaceEnabled hashes to 0, the same as false, so the two share a hash
            // while Equals still tells them apart.
            return new CommonKeyboardWedgeSettingsViewComparer().GetHashCode(obj) ^ obj.IsEemInterfaceEnabled.GetHashCode();
        }

        #endregion
    }
}
