namespace MeltaLor
{
    /// <summary>
    /// Criteria group ids of ADF2 criteria whose values can be too long for the compact rule
    /// length: byte values and strings to match.
    /// </summary>
    public enum AdfEnumFilterType2
    {
        CurrentValue = 200,
        StringToMatch = 400,
    }
}
