using System.Drawing.Imaging;
using System.Text;

namespace DTMXGenerator
{
    /// <summary>
    /// Diferents types of encodation that you can use to encode the data.
    /// </summary>
    public enum EncodingType
    {
        Ascii,
        C40,
        Text,
        X12,
        Base256,
        // Names the callers use; an alias is another spelling of a member above.
        Auto = Ascii,
    };
    /// <summary>
    /// Diferents Matrix sizes to use in the code DataMatrix.
    /// </summary>
    public enum MatrixSizes
    {
        /// <summary>
        /// Each value is the symbol's side length in modules. _Auto is 0, which the encoder reads
        /// as "choose the size".
        /// </summary>
        _Auto = 0,
        _10x10 = 10,
        _12x12 = 12,
        _14x14 = 14,
        _16x16 = 16,
        _18x18 = 18,
        _20x20 = 20,
        _22x22 = 22,
        _24x24 = 24,
        _26x26 = 26,
        _32x32 = 32,
        _36x36 = 36,
        _40x40 = 40,
        _44x44 = 44,
        _48x48 = 48,
        _52x52 = 52,
        _64x64 = 64,
        _72x72 = 72,
        _80x80 = 80,
        _88x88 = 88,
        _96x96 = 96,
        _104x104 = 104,
        _120x120 = 120,
        _132x132 = 132,
        _144x144 = 144
    };
}
