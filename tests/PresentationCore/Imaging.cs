// Stands in for WPF's bitmap types (PresentationCore) in the Mono test runs only: the members NGVendor's
// VendorInfo holds and calls. A plain stand-in: it keeps the stream it is given and decodes nothing.
using System.ComponentModel;
using System.IO;

namespace System.Windows.Media
{
    public abstract class ImageSource : Freezable
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : ImageSource
    {
    }

    public enum BitmapCacheOption
    {
        Default = 0,
        OnDemand = 0,
        OnLoad = 1,
        None = 2
    }

    public sealed class BitmapImage : BitmapSource, ISupportInitialize
    {
        public BitmapCacheOption CacheOption { get; set; }

        public Stream StreamSource { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override Freezable CreateInstanceCore()
        {
            return new BitmapImage();
        }
    }
}
