namespace NGScannerCommunication
{
    /// <summary>
    /// Levels handed to Logger.Log(int, object): lower numbers are more important, and a message is
    /// written when its level is at or below the level set in the registry.
    /// </summary>
    internal static class LogPriority
    {
        internal const int INFORMATION = 3;
        internal const int DEBUG = 4;
    }
}
