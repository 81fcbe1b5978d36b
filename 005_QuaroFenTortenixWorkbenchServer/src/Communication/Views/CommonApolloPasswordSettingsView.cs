/*
 * Password settings for a reader: current and new password, a timeout, a length and seven nullable
 * per-interface blocking flags, with CompareTo used as an equality test over the stored settings
 * rather than as an ordering.
 */
using System;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class CommonApolloPasswordSettingsView : BaseView, IComparable<CommonApolloPasswordSettingsView>
    {
        #region Public Properties

        public string CurrentPassword { get; set; }

        public string NewPassword { get; set; }

        public ushort? PasswordTimeout { get; set; }

        public bool ExtendedPasswordCapabilitiesSupported { get; set; }

        public bool? PasswordReadBlocked { get; set; }

        public bool? EEMBlocked { get; set; }

        public bool? SerialBlocked { get; set; }

        public bool? CCIDBlocked { get; set; }

        public bool? BluetoothBlocked { get; set; }

        public bool? KeyboardBlocked { get; set; }

        public bool? ConfigCardBlocked { get; set; }

        public uint? PasswordLength { get; set; }

        #endregion

        #region IComparable

        /// <summary>
        /// Returns 0 only when the timeout, the length and all seven blocked flags match, and -1
        /// otherwise, including when other is null; it never returns a positive value. The two
        /// password strings, ExtendedPasswordCapabilitiesSupported and the inherited error fields
        /// do not take part, so two views that differ only in their passwords compare as 0.
        /// </summary>
        public int CompareTo(CommonApolloPasswordSettingsView other)
        {
            if (other == null)
            {
                return -1;
            }

            // Lifted nullable comparison: null equals null but differs from any value, so a null
            // timeout against 0 returns -1.
            if (this.PasswordTimeout != other.PasswordTimeout)
            {
                return -1;
            }

            if (this.PasswordReadBlocked != other.PasswordReadBlocked)
            {
                return -1;
            }

            if (this.EEMBlocked != other.EEMBlocked)
            {
                return -1;
            }

            if (this.SerialBlocked != other.SerialBlocked)
            {
                return -1;
            }

            if (this.CCIDBlocked != other.CCIDBlocked)
            {
                return -1;
            }

            if (this.BluetoothBlocked != other.BluetoothBlocked)
            {
                return -1;
            }

            if (this.KeyboardBlocked != other.KeyboardBlocked)
            {
                return -1;
            }

            if (this.ConfigCardBlocked != other.ConfigCardBlocked)
            {
                return -1;
            }

            if (this.PasswordLength != other.PasswordLength)
            {
                return -1;
            }

            return 0;
        }

        #endregion
    }
}
