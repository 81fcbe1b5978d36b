using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DTMXGenerator
{
    /// <summary>
    /// The main class that is the heart of the code.
    /// </summary>
    public class DataMatrix
    {
        /// <summary>
        /// _width and _height hold the requested side, 0 for auto. After encoding they hold the
        /// actual symbol size.
        /// </summary>
        byte[] _data;
        int _width;
        int _height;
        byte[,] _imageArray;
        Bitmap _bmp = null;
        EncodingType _encodingSchem;
        MatrixSizes _matrixSize;
        bool _isProgrammingSymbol;

        /// <summary>
        /// Return the Bitmap that represents the DataMatrix Code.
        /// </summary>
        public Bitmap SymbolImage
        {
            get
            {
                // The bitmap is built on first access and cached until the next encode. Any
                // failure, including having no matrix yet, is rethrown with the message prefixed.
                if (_bmp == null)
                {
                    try
                    {
                        BuildBitmap();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Properties.DTMXGeneratorRes.NoSymbolHasConstruct_Message + ex.Message);
                    }
                }
                return _bmp;
            }
        }

        /// <summary>
        /// Retrun the Matrix of the DataMatrix Code, where 1 is black and 0 is white.
        /// </summary>
        public byte[,] PixelArray
        {
            get
            {
                // Returns a copy, so callers cannot change the stored matrix. Before any
                // successful encode _imageArray is null and this throws.
                return (byte[,])_imageArray.Clone();
            }
        }

        /// <summary>
        /// Represent the width size of the matrix.
        /// </summary>
        public int Width
        {
            get
            {
                return _width;
            }
        }

        /// <summary>
        /// Represent the height size of the matrix.
        /// </summary>
        public int Height
        {
            get
            {
                return _height;
            }
        }

        /// <summary>
        /// Encode the stored data using the current encoding scheme and matrix size, and fill the pixel matrix.
        /// </summary>
        void BuildMatrix()
        {
            // Drops the cached bitmap so SymbolImage reflects the new data.
            _bmp = null;
            DTMXEncoder dtmxEncoder = new DTMXEncoder();
            dtmxEncoder.IsReaderPrgramming = _isProgrammingSymbol;
            // DtmxEncode reads _width and _height as the requested size and writes back the size
            // it used.
            byte[] matrix = dtmxEncoder.DtmxEncode(ref _width, ref _height, _data, _encodingSchem);
            if (matrix == null)
            {
                throw new DataMatrixException(Properties.DTMXGeneratorRes.ErrorBuildingDatamtr_Message + " " + dtmxEncoder.ErrorMessage);
            }
            // Indexed [column, row]. Row 0 of the encoder output is the bottom row, the one with
            // the solid finder edge, so y counts upward.
            _imageArray = new Byte[_width, _height];
            for (int i = 0; i < _width; i++)
            {
                for (int j = 0; j < _height; j++)
                {
                    _imageArray[i, j] = matrix[_width * j + i];
                }
            }
        }

        /// <summary>
        /// Prepare a Bitmap image using the given Matrix, and represent the DataMatrix code image
        /// </summary>
        void BuildBitmap()
        {
            // Dimension 0 is the width because _imageArray is indexed [x, y].
            int width = _imageArray.GetLength(0);
            int height = _imageArray.GetLength(1);

            // 24 bpp uses three bytes per pixel, and each row is padded to Stride. For example, 10
            // pixels take 30 bytes in a Stride of 32. That is why the buffer is Stride * Height.
            Bitmap img = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            BitmapData imgData = img.LockBits(new Rectangle(0, 0, width, height),
                ImageLockMode.ReadWrite, img.PixelFormat);

            IntPtr ptr = imgData.Scan0;
            int bytes = imgData.Stride * img.Height;
            byte[] rgbValues = new byte[bytes];

            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    // Flips vertically, because y counts up from the bottom while bitmap rows run
                    // top-down.
                    int pos = (height - j - 1) * imgData.Stride + i * 3;
                    if (_imageArray[i, j] == 0)
                    {
                        // All three channels are equal, so the channel order does not matter.
                        rgbValues[pos] = 255;
                        rgbValues[pos + 1] = 255;
                        rgbValues[pos + 2] = 255;
                    }
                    else
                    {
                        rgbValues[pos] = 0;
                        rgbValues[pos + 1] = 0;
                        rgbValues[pos + 2] = 0;
                    }
                }
            }

            // Copy the RGB values back to the bitmap
            Marshal.Copy(rgbValues, 0, ptr, bytes);
            img.UnlockBits(imgData);

            _bmp = img;
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public DataMatrix()
        {
            // Defaults: ASCII encodation and automatic size.
            this.EncodingScheme = EncodingType.Ascii;
            this.MatrixSize = MatrixSizes._Auto;
        }

        /// <summary>
        /// Has the Encoding type that should be used, but you can specify other type when you use the encode procedure.
        /// </summary>
        public EncodingType EncodingScheme
        {
            get
            {
                return _encodingSchem;
            }
            set
            {
                _encodingSchem = value;
            }
        }

        /// <summary>
        /// Has the size that can have the Matrix, but you can specify other size when you use the encode procedure.
        /// </summary>
        public MatrixSizes MatrixSize
        {
            get
            {
                return _matrixSize;
            }
            set
            {
                _matrixSize = value;
                // Setting the size also resets _width and _height, to 0 for _Auto, and BuildMatrix
                // reads these as the request.
                _width = (int)_matrixSize;
                _height = (int)_matrixSize;
            }
        }

        /// <summary>
        /// Is a flag to indicate if the code will be used as a Programming Symbol
        /// </summary>
        public bool IsProgrammingSymbol
        {
            get
            {
                return _isProgrammingSymbol;
            }
            set
            {
                _isProgrammingSymbol = value;
            }
        }

        /// <summary>
        /// Encode the message using the diferents codes according to the EncodingScheme proprty, to construct the DataMatrix code.
        /// </summary>
        /// <param name="message"></param> Message or data to encode
        public void Encode(string message)
        {
            // Encoding.ASCII turns characters above 0x7F into '?'. Use EncodeBuffer to pass bytes
            // above 127.
            _data = Encoding.ASCII.GetBytes(message);
            _imageArray = null;
            _width = (int)_matrixSize;
            _height = (int)_matrixSize;
            try
            {
                BuildMatrix();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Encode the message using the diferents codes according to the EncodingScheme proprty, to construct the DataMatrix code in Auto size Matrix.
        /// </summary>
        /// <param name="buffer"></param> Data to encode in byte format
        /// <param name="encType"></param> Encoding shecme to be used
        public void EncodeBuffer(byte[] buffer, EncodingType encType)
        {
            // Always uses automatic size. This overwrites MatrixSize, and encType stays as
            // EncodingScheme for later calls.
            this.MatrixSize = MatrixSizes._Auto;
            _encodingSchem = encType;
            _data = buffer;
            _imageArray = null;
            try
            {
                BuildMatrix();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Encode the message using the  diferents codes according to the given encoding sheme, to construct the DataMatrix code in Auto size Matrix.
        /// </summary>
        /// <param name="message"></param> Message or data to encode
        /// <param name="encType"></param> Encoding shecme to be used
        public void Encode(string message, EncodingType encType)
        {
            // Both the scheme and the automatic size persist for later calls.
            this.MatrixSize = MatrixSizes._Auto;
            _encodingSchem = encType;
            Encode(message);
        }

        /// <summary>
        /// Encode the message using the diferents codes according to the EncodingScheme proprty, to construct the DataMatrix code in the specified Matrix size.
        /// </summary>
        /// <param name="message"></param> Message or data to encode
        /// <param name="matrxSize"></param> Matrix size to use
        public void Encode(string message, MatrixSizes matrixSize)
        {
            // The given size persists for later calls.
            this.MatrixSize = matrixSize;
            Encode(message);
        }

        /// <summary>
        /// Encode the message using the  diferents codes according to the given encoding sheme, to construct the DataMatrix code in the specified Matrix size.
        /// </summary>
        /// <param name="message"></param> Message or data to encode
        /// <param name="encType"></param> Encoding shecme to be used
        /// <param name="matrxSize"></param> Matrix size to use
        public void Encode(string message, EncodingType encType, MatrixSizes matrxSize)
        {
            _encodingSchem = encType;
            this.MatrixSize = matrxSize;
            Encode(message);
        }
    }
    /// <summary>
    /// Represent the exception errors specific for this class
    /// </summary>
    public class DataMatrixException : Exception
    {
        public DataMatrixException(string message)
            : base(message)
        {
        }

        public DataMatrixException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
