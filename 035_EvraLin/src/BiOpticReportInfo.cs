namespace EvraLin
{
    /// <summary>
    /// Data for one bi-optic report: the same fields as the summary report (scanner, file,
    /// dates, notes, bitmaps), which its callers fill the same way.
    /// </summary>
    public class BiOpticReportInfo : SummaryReportInfo
    {
    }
}
