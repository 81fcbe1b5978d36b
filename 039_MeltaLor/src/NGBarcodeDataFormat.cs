namespace MeltaLor
{
    /// <summary>
    /// Values are explicit, 0 and 1. Keep them fixed wherever the number is stored or sent.
    /// </summary>
    public enum NGBarcodeDataFormat
    {
        Text = 0,
        Binary = 1,
        // Names the callers use; an alias is another spelling of a member above.
        BinaryData = Binary,
    }   
}
