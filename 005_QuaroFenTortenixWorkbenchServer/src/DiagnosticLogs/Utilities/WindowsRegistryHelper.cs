/*
 * Maps the root hive named before the first backslash of a registry path to the matching Registry
 * root key. It returns null for a null path or an unrecognised name.
 */
namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.Utilities
{
    using Microsoft.Win32;
    using System.Linq;

    internal class WindowsRegistryHelper
    {
        public static RegistryKey GetRootRegistryKeyFromPath(string path)
        {
            if (path == null)
            {
                return null;
            }

            // Takes the text up to the first backslash, so 'HKEY_USERS\Software' gives
            // 'HKEY_USERS'; a path with no backslash is used whole. Names must match exactly,
            // including case.
            var rootRegistryKeyString = new string(path.TakeWhile(c => c != '\\').ToArray());

            switch (rootRegistryKeyString)
            {
                case "HKEY_LOCAL_MACHINE":
                    return Registry.LocalMachine;
                case "HKEY_CURRENT_CONFIG":
                    return Registry.CurrentConfig;
                case "HKEY_CLASSES_ROOT":
                    return Registry.ClassesRoot;
                case "HKEY_USERS":
                    return Registry.Users;
                case "HKEY_CURRENT_USER":
                    return Registry.CurrentUser;
                case "HKEY_PERFORMANCE_DATA":
                    return Registry.PerformanceData;
                default:
                    return null;
            }
        }
    }
}
