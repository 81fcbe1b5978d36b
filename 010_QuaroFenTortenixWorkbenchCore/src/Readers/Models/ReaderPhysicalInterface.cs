using System;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Card slots a reader model offers.
    /// </summary>
    [Flags]
    public enum ReaderPhysicalInterface
    {
        None = 0,
        Contact = 1,
        Contactless = 2,
        ContactlessSlot = Contactless
    }
}
