/*
 * Keeps one PC/SC reader state entry in a form shared by all platforms, and converts it to and
 * from the Linux, Windows and macOS native structs that the status-change call fills in.
 * CurrentState holds the flags the caller last knew and EventState holds the flags reported back.
 * The derived properties compare the two to detect card insertion or removal and reader arrival or
 * removal. Outbound conversions cut the ATR to the platform limit and recompute its length from
 * the cut array.
 */
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;


internal class CommonReaderState
{
    /// <summary>
    /// Upper ATR sizes used when building native structs: 36 bytes for the Windows and macOS
    /// structs and 33 for the Linux one. Longer arrays are cut, not rejected.
    /// </summary>
    private const int MaxWinAtrLen = 36;
    private const int MaxUnixAtrLen = 33;

    /// <summary>
    /// Builds a fresh entry on every read for the PC/SC pseudo reader that reports reader attach
    /// and detach, so callers may change the returned object freely. Both states are Unaware, so
    /// the first status-change call reports the state as it is.
    /// </summary>
    public static CommonReaderState ReaderAttachDetachEventState => new()
    {
        ReaderName = "\\\\?PnP?\\Notification",
        UserData = IntPtr.Zero,
        CurrentState = (uint)DeviceStates.Unaware,
        EventState = (uint)DeviceStates.Unaware,
        Atr = null!,
        AtrLength = default
    };

    public string ReaderName { get; set; } = default!;

    public IntPtr UserData { get; set; }

    public uint CurrentState { get; set; }

    public uint EventState { get; set; }

    public uint AtrLength { get; set; }

    public byte[] Atr { get; set; } = default!;

    public bool DeviceStateChanged => (EventState & (uint)DeviceStates.Changed) != 0;

    public bool CardIsMuted => (EventState & (uint)DeviceStates.Muted) != 0;

    public bool CardIsUnpowered => (EventState & (uint)DeviceStates.Unpowered) != 0;

    public bool CardIsPresent => (EventState & (uint)DeviceStates.Present) != 0;

    /// <summary>
    /// True when the reader reports Empty or lacks Present, so a state carrying both Empty and
    /// Present still counts as not available.
    /// </summary>
    public bool CardIsNotAvailable => (EventState & (uint)DeviceStates.Empty) > 0 ||
                                      (EventState & (uint)DeviceStates.Present) == 0;

    private bool CardWasPresent => (CurrentState & (uint)DeviceStates.Present) != 0;

    private bool CardWasNotAvailable => (CurrentState & (uint)DeviceStates.Empty) > 0 ||
                                        (CurrentState & (uint)DeviceStates.Present) == 0;

    /// <summary>
    /// Detects the edge from old to new state. With CurrentState Empty and EventState Present this
    /// returns true; with Present on both sides CardWasNotAvailable is false, so a card that stayed
    /// in gives false.
    /// </summary>
    public bool CardHasBeenPresented => CardWasNotAvailable && CardIsPresent;

    public bool CardHasBeenWithdrawn => CardWasPresent && CardIsNotAvailable;

    /// <summary>
    /// Needs a reported change and a new state free of Ignore and Unknown. The old state must have
    /// had Ignore or Unknown, or equal Unaware exactly; Unaware combined with any other bit does
    /// not match.
    /// </summary>
    public bool ReaderHasBeenAdded => DeviceStateChanged && !MarkedAsIgnored && !MarkedAsUnknown &&
                                      (PreviouslyMarkedAsIgnored || PreviouslyMarkedAsUnknown ||
                                       CurrentState == (uint)DeviceStates.Unaware);

    public bool ReaderHasBeenRemoved => DeviceStateChanged && (MarkedAsIgnored || MarkedAsUnknown);

    private bool MarkedAsIgnored => (EventState & (uint)DeviceStates.Ignore) != 0;

    private bool MarkedAsUnknown => (EventState & (uint)DeviceStates.Unknown) != 0;

    private bool PreviouslyMarkedAsIgnored => (CurrentState & (uint)DeviceStates.Ignore) != 0;

    private bool PreviouslyMarkedAsUnknown => (CurrentState & (uint)DeviceStates.Unknown) != 0;

    /// <summary>
    /// Copies at most 33 ATR bytes and sets AtrLength from the copy, ignoring this object's
    /// AtrLength; a 40-byte Atr becomes 33 bytes with length 33. A null Atr gives a null array and
    /// length 0.
    /// </summary>
    public static implicit operator LinuxReaderStateStruct(CommonReaderState readerState)
    {
        var atr = readerState.Atr?.Take(MaxUnixAtrLen).ToArray();

        return new LinuxReaderStateStruct
        {
            ReaderName = readerState.ReaderName,
            UserData = readerState.UserData,
            CurrentState = readerState.CurrentState,
            EventState = readerState.EventState,
            AtrLength = atr?.Length ?? 0,
            Atr = atr
        };
    }

    /// <summary>
    /// Takes AtrLength from the struct rather than from the array, and narrows the state and length
    /// fields to uint.
    /// </summary>
    public static explicit operator CommonReaderState(LinuxReaderStateStruct readerState)
    {
        return new CommonReaderState
        {
            ReaderName = readerState.ReaderName,
            UserData = readerState.UserData,
            CurrentState = (uint)readerState.CurrentState,
            EventState = (uint)readerState.EventState,
            AtrLength = (uint)readerState.AtrLength,
            Atr = readerState.Atr,
        };
    }
    public static implicit operator WinReaderStateStruct(CommonReaderState readerState)
    {
        var atr = readerState.Atr?.Take(MaxWinAtrLen).ToArray();

        return new WinReaderStateStruct
        {
            ReaderName = readerState.ReaderName,
            UserData = readerState.UserData,
            CurrentState = readerState.CurrentState,
            EventState = readerState.EventState,
            AtrLength = (uint)(atr?.Length ?? 0),
            Atr = atr
        };
    }

    public static explicit operator CommonReaderState(WinReaderStateStruct readerState)
    {
        return new CommonReaderState
        {
            ReaderName = readerState.ReaderName,
            UserData = readerState.UserData,
            CurrentState = readerState.CurrentState,
            EventState = readerState.EventState,
            AtrLength = readerState.AtrLength,
            Atr = readerState.Atr,
        };
    }

    /// <summary>
    /// Uses the 36-byte limit, the same as the Windows struct.
    /// </summary>
    public static implicit operator OsxReaderStateStruct(CommonReaderState readerState)
    {
        var atr = readerState.Atr?.Take(MaxWinAtrLen).ToArray();

        return new OsxReaderStateStruct
        {
            ReaderName = readerState.ReaderName,
            UserData = readerState.UserData,
            CurrentState = readerState.CurrentState,
            EventState = readerState.EventState,
            AtrLength = (uint)(atr?.Length ?? 0),
            Atr = atr
        };
    }

    public static explicit operator CommonReaderState(OsxReaderStateStruct readerState)
    {
        return new CommonReaderState
        {
            ReaderName = readerState.ReaderName,
            UserData = readerState.UserData,
            CurrentState = readerState.CurrentState,
            EventState = readerState.EventState,
            AtrLength = readerState.AtrLength,
            Atr = readerState.Atr,
        };
    }

    public override string ToString()
    {
        var newFlag = (DeviceStates)EventState;
        var oldFlag = (DeviceStates)CurrentState;

        // AtrLength, not the array size, decides how many bytes are shown; zero prints the word
        // null.
        var atr = AtrLength > 0 ? Atr.Take((int)AtrLength).ToHexString() : "null";

        // Each flag description is turned into a string and joined with single spaces; old flags
        // come from CurrentState and new flags from EventState.
        return "Reader name:\t " + ReaderName + " \n" +
               "Old state flags: " +
               oldFlag.GetDescriptionByFlags().Select(x => x.ToString()).Aggregate((current, item) => current + " " + item) +
               "\n" +
               "New state flags: " +
               newFlag.GetDescriptionByFlags().Select(x => x.ToString()).Aggregate((current, item) => current + " " + item) +
               "\n" +
               "Card Atr:\t\t " + atr
            ;
    }
}
