namespace MeltaLor
{
    /// <summary>
    /// A plug-in carrying the configuration of the scanner models it lists; ScannerPlugIn is the
    /// plug-in read from a plug-in file.
    /// </summary>
    public class MultiCodePlugIn
    {
    }
}
