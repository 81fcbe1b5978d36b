using System;
using System.Collections.Concurrent;

namespace WorkbenchCore.Utilities
{
    /// <summary>
    /// Provides basic security encapsulation for account management
    /// </summary>
    public class SecretsStore : ISecretsStore
    {
        /// <summary>
        /// Set reader password
        /// </summary>
        /// <param name="serialNumber">Reader serial number - used as an ID for which password is for which reader</param>
        /// <param name="password">Reader password</param>
        public void SetPassword(string serialNumber, string password)
        {
            // Whitespace-only serial numbers are rejected as well as null and empty ones, so every
            // stored key has visible characters.
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentNullException(nameof(serialNumber), "Reader serial number cannot be null or empty.");
            }
            // Empty or whitespace passwords are refused rather than stored, so a stored entry
            // never holds a blank password.
            if (string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentNullException(nameof(password), "Password cannot be null or empty.");
            }

            // The indexer overwrites any existing entry, so setting a password twice for one
            // serial number keeps only the latest value.
            _passwordStore[serialNumber] = password;
        }

        /// <summary>
        /// Get reader password for specific serial number
        /// </summary>
        /// <param name="serialNumber">Reader serial number</param>
        /// <returns>Password or null if not found</returns>
        public string GetPassword(string serialNumber)
        {
            // A blank serial number reads as "not found" instead of throwing, which differs from
            // SetPassword.
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                return null;
            }

            // TryGetValue leaves the out value at default, so a missing key returns null without
            // an exception.
            _passwordStore.TryGetValue(serialNumber, out string password);
            return password;
        }
        
        /// <summary>
        /// Removes password values for a specific serial number
        /// </summary>
        /// <param name="serialNumber">Reader serial number</param>
        /// <returns>True on success, false otherwise</returns>
        public bool RemovePassword(string serialNumber)
        {
            // A blank serial number can never have been stored, because SetPassword rejects it, so
            // false is returned without touching the dictionary.
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                return false;
            }

            // Removal is atomic on the concurrent dictionary, so two threads removing the same
            // serial number see true exactly once.
            return _passwordStore.TryRemove(serialNumber, out _);
        }

        /// <summary>
        /// Internal storage
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _passwordStore = new ConcurrentDictionary<string, string>();
    }
}
