namespace QuaroFen.Tortenix.Workbench.Server.Utilities
{
    /// <summary>
    /// Secure element processor kinds told apart by SeProcessorTypeChecker from the SAM ATR.
    /// </summary>
    internal enum SeProcessorEnum
    {
        Unknown,
        Sle88,
        St33,
        Sle88SNMPLoader,
        St33SNMPLoader
    }
}
