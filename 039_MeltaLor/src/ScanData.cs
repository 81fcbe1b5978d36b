/*
 * Holds one captured scan for display, as a formatted time, barcode fields kept as strings, and
 * either a raw code array or an image. Each of the three constructors fills a different subset.
 * The raw-array constructor builds BarCodeText by turning each int into one char. The
 * DataDisplayMode and IsSelected setters raise their change events on every assignment, including
 * ones that leave the value unchanged.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace MeltaLor
{
    public class ScanData
    {
        private System.Guid _ImageGuid;
        private string _ImageFormat = string.Empty;
        private BitmapSource _ImageData;
        private bool _IsImage;
        private string _TimeStamp = string.Empty;
        private string _BarCodeType = string.Empty;
        private string _BarCodeLength = string.Empty;
        private string _BarCodeText = string.Empty;
        private string _BarCodeComMode = string.Empty;
        private int[] _RawDataArray;
        private GlobalEnumerations.SpecialCharacterViewMode _DataDisplayMode;
        private bool _IsSelected;
        private MemoryStream _ImageStream;

        public ScanData()
        {
        }

        public ScanData(DateTime ScannedAt, string BarcodeType, string Mode, int BarcodeLength, string BarcodeData)
        {
            // "hh" is the 12-hour hour with no AM/PM marker, so a scan at 13:05:09 shows as
            // "01:05:09".
            _TimeStamp = ScannedAt.ToString("hh:mm:ss");
            _BarCodeType = BarcodeType;
            // A negative length shows as "-". For example, -1 gives "-", while 0 gives "0".
            if (BarcodeLength < 0)
            {
                _BarCodeLength = "-";
            }
            else
            {
                _BarCodeLength = BarcodeLength.ToString();
            }
            _BarCodeText = BarcodeData;
            _BarCodeComMode = Mode;
        }
        public ScanData(DateTime ScannedAt, string BarcodeType, string Mode, int BarcodeLength, int[] BarcodeData)
        {
            _TimeStamp = ScannedAt.ToString("hh:mm:ss");
            _BarCodeType = BarcodeType;
            _BarCodeLength = BarcodeLength.ToString();
            _RawDataArray = BarcodeData;
            _BarCodeComMode = Mode;
            // Compared case-sensitively after the length string is built, so a scale reading
            // always shows "-" whatever length was passed.
            if (_BarCodeType == "SCALE WEIGHT")
                _BarCodeLength = "-";
            UpdateDisplay();
        }
        /// <summary>
        /// IsImage is not set here and stays false unless assigned. UpdateDisplay returns at once
        /// because no raw array exists.
        /// </summary>
        public ScanData(DateTime ScannedAt, BitmapSource ImageData, string Mode)
        {
            _TimeStamp = ScannedAt.ToString("hh:mm:ss");
            _ImageData = ImageData;
            _BarCodeComMode = Mode;
            UpdateDisplay();
        }
        /// <summary>
        /// Returns the stored array itself. Changes a caller makes to it do not rebuild
        /// BarCodeText.
        /// </summary>
        public int[] GetRawData()
        {
            return _RawDataArray;
        }
        public System.Guid ImageGuid
        {
            get { return _ImageGuid; }
            set { _ImageGuid = value; }
        }
        /// <summary>
        /// Appends to the current text rather than replacing it. For example, [65, 66] gives "AB".
        /// The cast keeps only the low 16 bits, so 65601 also becomes 'A'.
        /// </summary>
        private void UpdateDisplay()
        {
            if (_RawDataArray == null)
                return;
            for (int index = 0; index < _RawDataArray.Length; index++)
            {
                char temp = (char)_RawDataArray[index];
                _BarCodeText += temp.ToString();
            }
        }
        public BitmapSource ImageData
        {
            get { return _ImageData; }
            set { _ImageData = value; }
        }
        public string ImageFormat
        {
            get { return _ImageFormat; }
            set { _ImageFormat = value; }
        }
        public bool IsImage
        {
            get { return _IsImage; }
            set { _IsImage = value; }
        }
        public string TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }
        public string BarCodeType
        {
            get { return _BarCodeType; }
            set { _BarCodeType = value; }
        }
        public string BarCodeLength
        {
            get { return _BarCodeLength; }
            set { _BarCodeLength = value; }
        }
        public string BarCodeComMode
        {
            get { return _BarCodeComMode; }
            set { _BarCodeComMode = value; }
        }

        public string BarCodeText
        {
            get { return _BarCodeText; }
            set { _BarCodeText = value; }
        }
        public GlobalEnumerations.SpecialCharacterViewMode DataDisplayMode
        {
            get { return _DataDisplayMode; }
            set
            {
                _DataDisplayMode = value;
                // The null check lets the setter run with no subscribers attached.
                if (DataDisplayModeChanged != null)
                {
                    DataDisplayModeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler DataDisplayModeChanged;

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                // Subscribers are notified after the field is updated, so reading IsSelected in
                // the handler gives the new value.
                if (IsSelectedChanged != null)
                {
                    IsSelectedChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler IsSelectedChanged;
        public MemoryStream ImageStream
        {
            get { return _ImageStream; }
            set { _ImageStream = value; }
        }
    }
}
