/*
 * Bundles a displayable image with the Scanner object given as its configuration, the raw image
 * object it came from, the raw image's type and a time stamp. All members are plain read-write
 * properties with no checks.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace MeltaLor
{
    public class ImageSettings
    {
        /// <summary>
        /// The constructor sets this again, so the stored time is when the object was built;
        /// callers may overwrite it later.
        /// </summary>
        DateTime _TimeStamp = DateTime.Now;

        BitmapSource _Image;
        Scanner _Configuration;
        object _RawImage;
        /// <summary>
        /// BMP is only the field default; the class's single constructor always replaces it with
        /// the supplied type.
        /// </summary>
        GlobalEnumerations.ImageTypes _ImageType = GlobalEnumerations.ImageTypes.BMP;

        
        public ImageSettings(BitmapSource image, Scanner configuration, object rawImage, GlobalEnumerations.ImageTypes rawImageType)
        {
            _TimeStamp = DateTime.Now;
            _Image = image;
            _Configuration = configuration;
            _RawImage = rawImage;
            _ImageType = rawImageType;
        }

        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }

        public BitmapSource Image
        {
            get
            {
                return _Image;
            }
            set
            {
                _Image = value;
            }
        }

        public Scanner Configuration
        {
            get
            {
                return _Configuration;
            }
            set
            {
                _Configuration = value;
            }
        }

        /// <summary>
        /// Stored as an untyped object; ImageType is kept next to it, and nothing here checks that
        /// the two agree.
        /// </summary>
        public object RawImage
        {
            get
            {
                return _RawImage;
            }
            set
            {
                _RawImage = value;
            }
        }

        public GlobalEnumerations.ImageTypes ImageType
        {
            get
            {
                return _ImageType;
            }
            set
            {
                _ImageType = value;
            }
        }

    }
}
