using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// Disposition applied to the card on disconnect, reconnect or end of a transaction.
    /// </summary>
    public enum CardAction : uint
    {
        [Description("Do not do anything special.")]
        Leave = 0x0000,

        [Description("Reset the card.")]
        Reset = 0x0001,

        [Description("Power down the card.")]
        Unpower = 0x0002,

        [Description("Eject the card.")]
        Eject = 0x0003,

        LeaveCard = Leave
    }
}
