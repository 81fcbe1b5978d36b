/*
 * Renders log data as tab-indented plain text on a stream writer. Public methods start at indent
 * zero and hand off to private overloads that carry the indent level. Every line ends up in
 * WriteLine(uint, string), which writes one tab per level before the text. Collections indent
 * their elements one level, and elements indent their properties one more. Registry keys are
 * walked recursively, with values and subkeys nested under the key's bracketed name.
 */
namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogWriters
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Microsoft.Win32;
    using Utilities;

    public class TextSystemLogWriter : ISystemLogWriter
    {
        /// <summary>
        /// Placeholder written when a registry value or subkey cannot be read.
        /// </summary>
        private const string NotAvailable = "N/A";

        private readonly StreamWriter _streamWriter;

        public TextSystemLogWriter(StreamWriter streamWriter)
        {
            _streamWriter = streamWriter ?? throw new ArgumentNullException(nameof(streamWriter));
        }

        #region ISystemLogWriter Members

        public void WriteLine()
        {
            WriteLine(0, null);
        }

        public void WriteLine(string text)
        {
            WriteLine(0, text);
        }

        public void WriteRawElement(SystemLogRawElement systemLogRawElement)
        {
            WriteRawElement(0, systemLogRawElement);
        }

        public void WriteCollection(SystemLogCollection systemLogCollection)
        {
            WriteLine(0, systemLogCollection.Name + ":");

            // An empty collection prints its heading and then one unindented notice line instead
            // of elements.
            if (!systemLogCollection.Elements.Any())
            {
                WriteLine("Data not applicable.");
                return;
            }

            foreach (var systemLogElement in systemLogCollection.Elements)
            {
                WriteElement(1, systemLogElement);
            }
        }

        public void WriteElement(SystemLogElement systemLogElement)
        {
            WriteElement(0, systemLogElement);
        }

        public void WriteNamedValue(SystemLogNamedValue systemLogNamedValue)
        {
            WriteNamedValue(0, systemLogNamedValue);
        }

        public void WriteRegistryKey(string keyPath)
        {
            // Drops everything up to and including the first backslash, so
            // 'HKEY_CURRENT_USER\Software\X' becomes 'Software\X'. A path without a backslash
            // yields an empty string.
            var registryPath = new string(keyPath.SkipWhile(c => c != '\\').Skip(1).ToArray());
            var rootRegistryKey = WindowsRegistryHelper.GetRootRegistryKeyFromPath(keyPath);
            // An unknown root gives null here, and OpenSubKey returns null for a missing key; both
            // cases fall to the NOT AVAILABLE line.
            var selectedRegistryKey = rootRegistryKey?.OpenSubKey(registryPath);

            if (selectedRegistryKey != null)
            {
                WriteRegistryKey(0, selectedRegistryKey);
            }
            else
            {
                WriteLine($"[{keyPath}] - NOT AVAILABLE");
            }
        }

        #endregion

        #region Private Members

        private void WriteLine(uint indent, string text)
        {
            // For indent 2 the line starts with two tabs. A null text, as from WriteLine(),
            // produces an empty line.
            for (var i = 0; i < indent; i++)
            {
                _streamWriter.Write("\t");
            }

            _streamWriter.WriteLine(text);
        }

        private void WriteElement(uint indent, SystemLogElement systemLogElement)
        {
            WriteLine(indent, systemLogElement.Name + ":");

            foreach (var namedProperty in systemLogElement.Properties)
            {
                WriteNamedValue(indent + 1, namedProperty);
            }
        }

        private void WriteRawElement(uint indent, SystemLogRawElement systemLogElement)
        {
            WriteLine(indent, systemLogElement.Name + ":");
            // RawData is written at indent zero, whatever indent the heading used.
            WriteLine(systemLogElement.RawData);
        }

        private void WriteNamedValue(uint indent, SystemLogNamedValue systemLogNamedValue)
        {
            WriteLine(indent, systemLogNamedValue.Name + ": " + systemLogNamedValue.Value);
        }

        private void WriteRegistryKey(uint indent, RegistryKey registryKey)
        {
            // Post-increment writes the key name at the current indent, then nests its values and
            // subkeys one level deeper. For example, indent 0 puts the bracketed name at the
            // margin and its values one tab in.
            WriteLine(indent++, "[" + registryKey.Name + "]");

            foreach (var valueName in registryKey.GetValueNames())
            {
                string valueValue;
                // A value that fails to read or format is shown as N/A, so the rest of the key is
                // still written.
                try
                {
                    valueValue = ParseRegistryValue(registryKey.GetValue(valueName));
                }
                catch
                {
                    valueValue = NotAvailable;
                }

                WriteNamedValue(indent, new SystemLogNamedValue { Name = valueName, Value = valueValue });
            }

            foreach (var subKeyName in registryKey.GetSubKeyNames())
            {
                // A subkey that cannot be opened, or that fails deeper in its recursion, is
                // written as its bracketed name with N/A beneath it. Any lines already written for
                // it stay.
                try
                {
                    var subKey = registryKey.OpenSubKey(subKeyName);
                    WriteRegistryKey(indent, subKey);
                }
                catch
                {
                    WriteLine(indent, "[" + subKeyName + "]");
                    WriteLine(indent + 1, NotAvailable);
                }
            }
        }

        private static string ParseRegistryValue(object value)
        {
            // Non-string sequences are joined with commas inside braces, so a two-item string
            // array {"a","b"} prints as '{a,b}'. Strings are excluded because they are themselves
            // enumerable.
            if ((value is not string) && value is System.Collections.IEnumerable valueEnumerable)
            {
                var sb = new StringBuilder();
                sb.Append("{");
                sb.AppendJoin(',', valueEnumerable.Cast<object>());
                sb.Append("}");
                return sb.ToString();
            }

            // Other values use ToString. A null value returns null, which concatenates as an empty
            // value after the colon.
            return value?.ToString();
        }

        #endregion
    }
}
