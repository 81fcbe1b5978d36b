/*
 * Maps three value operations onto one fixed key under HKEY_LOCAL_MACHINE, storing values as
 * DWORDs, and converts each failure into a RegistryManipulatorException carrying a StatusCode. The
 * registry calls are held as delegates, by default the static Registry methods, so the second
 * constructor can replace them. Reads and writes address the key by its full path including the
 * hive name, while deletion opens the subkey relative to Registry.LocalMachine.
 */
using System;
using QuaroFen.Tortenix.Tools.RegistryManipulator.Contract;
using Microsoft.Win32;

namespace QuaroFen.Tortenix.Tools.RegistryManipulator
{
    internal class RegistryKeyHelper : IRegistryKeyHelper
    {
        private const string LocalMachineRoot = "HKEY_LOCAL_MACHINE";
        private const string TortenixSubKey = @"SYSTEM\CurrentControlSet\Control\TORTENIX";

        private Func<string, string, object, object> RegistryGet { get; }
        private Action<string, string, object, RegistryValueKind> RegistrySet { get; }
        private Action<string, string> RegistryDel { get; }

        /// <summary>
        /// Deletion has no static Registry counterpart, so the default opens the subkey writable
        /// and deletes with throwOnMissingValue set to true; if the subkey is absent, the
        /// null-conditional turns the call into a no-op that reports success.
        /// </summary>
        public RegistryKeyHelper() : this(
            Registry.GetValue,
            Registry.SetValue,
            (subKey, valueName) =>
            {
                Registry.LocalMachine.OpenSubKey(subKey, true)?.DeleteValue(valueName, true);
            })
        { }

        public RegistryKeyHelper(Func<string, string, object, object> getFunc, Action<string, string, object, RegistryValueKind> setFunc, Action<string, string> delFunc)
        {
            RegistryGet = getFunc;
            RegistrySet = setFunc;
            RegistryDel = delFunc;
        }

        public int GetValue(string valueName)
        {
            object value;

            try
            {
                // Registry.GetValue returns null when the key is missing and the given default,
                // here a boxed null, when the value is missing, so both cases reach the
                // ValueNotFound check below.
                value = RegistryGet(GetTortenixGlobalKeyName(), valueName, default(int?));
            }
            catch (System.Security.SecurityException ex)
            {
                throw new RegistryManipulatorException(StatusCode.SecurityException, ex);
            }
            catch (System.IO.IOException ex)
            {
                throw new RegistryManipulatorException(StatusCode.UnableToReadRegistry, ex);
            }
            catch (System.ArgumentException ex)
            {
                throw new RegistryManipulatorException(StatusCode.InvalidRegistryPath, ex);
            }
            catch (Exception ex)
            {
                // Catches run most specific first; this last one maps anything else to
                // OtherException, so callers only ever receive RegistryManipulatorException.
                throw new RegistryManipulatorException(StatusCode.OtherException, ex);
            }

            if (value == null)
            {
                throw new RegistryManipulatorException(StatusCode.ValueNotFound, null);
            }

            return (int)value;
        }

        private static string GetTortenixGlobalKeyName()
        {
            return $"{LocalMachineRoot}\\{TortenixSubKey}";
        }

        public void SetValue(string valueName, int value)
        {
            try
            {
                // Registry.SetValue creates the key if it is absent and stores the int as a
                // REG_DWORD.
                RegistrySet(GetTortenixGlobalKeyName(), valueName, value, RegistryValueKind.DWord);
            }
            catch (System.Security.SecurityException ex)
            {
                throw new RegistryManipulatorException(StatusCode.SecurityException, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Access denial while writing is reported as SecurityException, whereas deletion
                // reports the same exception as ErrorDeletingRegistryRecord.
                throw new RegistryManipulatorException(StatusCode.SecurityException, ex);
            }
            catch (System.ArgumentException ex)
            {
                throw new RegistryManipulatorException(StatusCode.InvalidRegistryPath, ex);
            }
            catch (Exception ex)
            {
                throw new RegistryManipulatorException(StatusCode.OtherException, ex);
            }
        }

        public void DeleteValue(string valueName)
        {
            try
            {
                // Passes the subkey without the hive prefix, because the delete delegate opens it
                // from Registry.LocalMachine itself.
                RegistryDel(TortenixSubKey, valueName);
            }
            catch (System.Security.SecurityException ex)
            {
                throw new RegistryManipulatorException(StatusCode.SecurityException, ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                throw new RegistryManipulatorException(StatusCode.ErrorDeletingRegistryRecord, ex);
            }
            catch (System.ArgumentException ex)
            {
                // A missing value makes DeleteValue throw ArgumentException, so it maps to
                // ValueNotFound, which the program's exit code treats as success.
                throw new RegistryManipulatorException(StatusCode.ValueNotFound, ex);
            }
            catch (ObjectDisposedException ex)
            {
                throw new RegistryManipulatorException(StatusCode.ErrorDeletingRegistryRecord, ex);
            }
            catch (Exception ex)
            {
                throw new RegistryManipulatorException(StatusCode.OtherException, ex);
            }
        }
    }

    /// <summary>
    /// Configuration depends on this abstraction; implementations signal failure by throwing
    /// RegistryManipulatorException, the only exception Configuration turns into a result.
    /// </summary>
    public interface IRegistryKeyHelper
    {
        int GetValue(string valueName);
        void SetValue(string valueName, int value);
        void DeleteValue(string valueName);
    }
}
