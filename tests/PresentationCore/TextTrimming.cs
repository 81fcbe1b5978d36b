// Stands in for WPF's System.Windows.TextTrimming (PresentationCore) in the Mono test runs only: the
// type of the trimming 039's ADF action rows hold.
namespace System.Windows
{
    public enum TextTrimming
    {
        None = 0,
        CharacterEllipsis = 1,
        WordEllipsis = 2,
    }
}
