namespace NGConfigTabContent
{
    /// <summary>
    /// Shown in place of the UDI rule organizer when the scanner's parsing rules (spUDIMessage)
    /// or GS1 Digital Link rules (spGS1DigitalLinkMessage) cannot be decoded, so they can only be
    /// cloned as they are. UDIConfigContent switches it and its two messages.
    /// </summary>
    public partial class UDIConfigClone
    {
        public UDIConfigClone()
        {
            InitializeComponent();
        }
    }
}
