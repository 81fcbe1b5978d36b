namespace WorkbenchCore.Utilities
{
    /// <summary>
    /// Keeps reader passwords for the running process, keyed by reader serial number.
    /// </summary>
    public interface ISecretsStore
    {
        void SetPassword(string serialNumber, string password);

        string GetPassword(string serialNumber);

        bool RemovePassword(string serialNumber);
    }
}
