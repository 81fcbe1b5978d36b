// Stands in for WPF's solid brushes (PresentationCore) in the Mono test runs only: the brush 039's
// ScannerEx starts its row colour with. A plain stand-in: it holds no colour and paints nothing.
namespace System.Windows.Media
{
    public abstract class Brush : Freezable
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        protected override Freezable CreateInstanceCore()
        {
            return new SolidColorBrush();
        }
    }

    public static class Brushes
    {
        public static SolidColorBrush Black { get; } = new SolidColorBrush();
    }
}
