/*
 * Event payloads for reader and card changes found by the tracking strategy, plus one that reports
 * a failure of the tracking loop. Reader and card payloads carry the reader name, and those for a
 * card also carry the ATR bytes, which the strategy has already cut to their valid length.
 */
using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService;

internal class ReaderAddedArgs : StateChangedArgs
{
    public string ReaderName { get; }

    public ReaderAddedArgs(string readerName)
    {
        ReaderName = readerName;
    }
}

/// <summary>
/// Derives from ReaderAddedArgs, so handlers that test for that type also receive readers that
/// arrive with a card.
/// </summary>
internal class ReaderWithCardAddedArgs : ReaderAddedArgs
{
    public byte[] Atr { get; }

    public ReaderWithCardAddedArgs(string readerName, byte[] atr) : base(readerName)
    {
        Atr = atr;
    }
}

internal class ReaderRemovedArgs : StateChangedArgs
{
    public string ReaderName { get; }

    public ReaderRemovedArgs(string readerName)
    {
        ReaderName = readerName;
    }
}

internal class CardPresentedArgs : StateChangedArgs
{
    public string ReaderName { get; }

    public byte[] Atr { get; }

    public CardPresentedArgs(string readerName, byte[] atr)
    {
        ReaderName = readerName;
        Atr = atr;
    }
}

internal class CardWithdrawnArgs : StateChangedArgs
{
    public string ReaderName { get; }

    public CardWithdrawnArgs(string readerName)
    {
        ReaderName = readerName;
    }
}

internal class PcScTrackingErrorArgs : StateChangedArgs
{
    public Exception Exception { get; }

    public PcScTrackingErrorArgs(Exception exception)
    {
        Exception = exception;
    }
}
