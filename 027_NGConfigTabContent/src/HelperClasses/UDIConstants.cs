namespace NGConfigTabContent
{
    /// <summary>
    /// Parsing standard indexes (UdiParameterCat.SelectedParsingStandardIndex) the UDI screens
    /// tell apart. GS1Disabled is the GS1 Digital Link standard (index 5), where GS1 AI parsing is
    /// off and the numeric "01" field is fixed.
    /// </summary>
    public enum UDIStandardType
    {
        GS1Disabled = 5
    }

    /// <summary>
    /// Values of the GS1 Digital Link mode parameter (2374, UdiParameterCat.SelectedDigitalLinkMode).
    /// Mode 1, the default, is single-line parsing: only the "01" output stays.
    /// </summary>
    public enum GS1DigitalLinkMode
    {
        ParsingOffModeOn = 0,
        SingleLineParsingModeOn = 1,
        GtinOnlyModeOn = 2
    }

    /// <summary>
    /// RSMScanner.BluetoothState values: the cradle/base a cordless scanner is paired to
    /// (it lists the scanner as its child) and the cordless scanner connected through it (its
    /// ParentScannerID names the cradle).
    /// </summary>
    public static class RSMBluetoothState
    {
        public const int RSMBluetoothState_Device = 1;
        public const int RSMBluetoothState_Connected = 2;
    }
}
