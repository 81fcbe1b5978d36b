using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;

namespace MeltaLor
{
    /// <summary>
    /// Small helpers shared by the desktop parts: culture, locale, escaped text, shared WPF
    /// resources and folders.
    /// </summary>
    public static class GlobalUtilities
    {
        private static readonly string[] ControlCharacterNames =
        {
            "NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
            "DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US"
        };

        /// <summary>
        /// The culture dates and numbers are shown in.
        /// </summary>
        public static CultureInfo GetCurrentCulture()
        {
            return Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// The language code of the loaded interface language (the name of its Languages folder),
        /// else that of the current UI culture.
        /// </summary>
        public static string GetAppLocale()
        {
            return LocaleDictionary.Enabled ? LocaleDictionary.LanguageCode : CultureInfo.CurrentUICulture.Name;
        }

        /// <summary>
        /// A control character as its name in angle brackets (tab gives "&lt;HT&gt;", 127 gives
        /// "&lt;DEL&gt;"); any other character as itself.
        /// </summary>
        public static string GetEscapeCode(char c)
        {
            if (c < (char)32)
                return "<" + ControlCharacterNames[c] + ">";
            if (c == (char)127)
                return "<DEL>";
            return c.ToString();
        }

        /// <summary>
        /// The application's shared WPF resources; empty when no application is running.
        /// </summary>
        public static ResourceDictionary GetResources()
        {
            return Application.Current != null ? Application.Current.Resources : new ResourceDictionary();
        }

        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// Copies every file and sub folder of source into target, creating target as needed and
        /// overwriting files already there.
        /// </summary>
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            Directory.CreateDirectory(target.FullName);
            foreach (FileInfo file in source.GetFiles())
            {
                file.CopyTo(Path.Combine(target.FullName, file.Name), true);
            }
            foreach (DirectoryInfo subFolder in source.GetDirectories())
            {
                CopyAll(subFolder, target.CreateSubdirectory(subFolder.Name));
            }
        }

        /// <summary>
        /// Creates the log folder when it is missing, so loggers can write to it.
        /// </summary>
        public static void CheckLogFolderAvailability()
        {
            if (!Directory.Exists(NGVendor.Paths.LogPath))
            {
                Directory.CreateDirectory(NGVendor.Paths.LogPath);
            }
        }
    }
}
