/*
 * Turns input bytes into the module grid of an ECC200 Data Matrix symbol. DtmxEncode takes a size
 * from ecc200AllMatrixSizes or leaves the choice to Encode.Ecncode, which writes the data
 * codewords into a shared buffer. AddEcc200 then appends Reed–Solomon codewords, interleaved by
 * block. Ecc200 labels the positions of the borderless mapping grid with a codeword number and
 * bit, through module, ecc200placementblock and the four corner shapes. DtmxEncode finally draws
 * the region borders and sets each data module whose bit is 1. The fields matrix_ID, NC, NR and
 * places carry state between these steps, so they must run in that order.
 */
namespace DTMXGenerator
{
    using System;
    /// <summary>
    /// MatrixStruct is a object that defines a structure of the Datamatrix Code.
    /// </summary>
    struct MatrixStruct
    {
        /// <summary>
        /// Height and Width are the whole symbol in modules. BH and BW are one data region
        /// including its border, so a 32x32 symbol with BH 16 has two regions each way.
        /// </summary>
        public int Height;
        public int Width;
        public int BH;
        public int BW;
        /// <summary>
        /// MaxBytes is the data codeword capacity. Datablock sets the block count in AddEcc200, and
        /// RSblock is the number of error codewords per block.
        /// </summary>
        public int MaxBytes;
        public int Datablock;
        public int RSblock;

        public MatrixStruct(int height, int width, int bh, int bw, int bytes, int dataBlock, int rsblock)
        {
            Height = height;
            Width = width;
            BH = bh;
            BW = bw;
            MaxBytes = bytes;
            Datablock = dataBlock;
            RSblock = rsblock;
        }
    }

    /// <summary>
    /// DTMXEncoder is the class that has as main problem to convert the information in a way that we can use them in the graphic rutines.
    /// It has array of matrix_size for calculate diferent datamatrix codes.
    /// </summary>
    class DTMXEncoder
    {
        /// <summary>
        /// Passed to Encode.Ecncode, which then writes codeword 234 ahead of the data.
        /// </summary>
        internal bool IsReaderPrgramming;
        private string DTMXErrors;

        /// <summary>
        /// Index into ecc200AllMatrixSizes, or -1 while the size is still to be chosen.
        /// </summary>
        private int matrix_ID;
        /// <summary>
        /// NR by NC grid in row-major order. Each entry is the codeword number shifted left 3 plus
        /// the bit index; 0 means unset and 1 marks the fixed corner modules.
        /// </summary>
        private int[] places;
        /// <summary>
        /// Size of the mapping grid: the symbol less two border modules per region in each
        /// direction.
        /// </summary>
        private int NC;
        private int NR;

        public string ErrorMessage
        {
            get { return DTMXErrors; }
        }

        /// <summary>
        /// Rows run in ascending MaxBytes, which Encode.ExactMatching relies on when it takes the
        /// first row that is large enough. Larger rows split into blocks: 52x52 holds 204 data
        /// codewords in two blocks of 102, each with 42 error codewords.
        /// </summary>
        public static MatrixStruct[] ecc200AllMatrixSizes = new MatrixStruct[]{
	    /* Height Width BH* BW* bytes dataBlock , rsBlock */
	    new MatrixStruct(10,   10,   10, 10,   3,   3,  5),  /* 10x10  */
	    new MatrixStruct(12,   12,   12, 12,   5,   5,  7),  /* 12x12  */
	    new MatrixStruct(14,   14,   14, 14,   8,   8, 10),  /* 14x14  */
	    new MatrixStruct(16,   16,   16, 16,  12,  12, 12),  /* 16x16  */
	    new MatrixStruct(18,   18,   18, 18,  18,  18, 14),  /* 18x18  */
	    new MatrixStruct(20,   20,   20, 20,  22,  22, 18),  /* 20x20  */
	    new MatrixStruct(22,   22,   22, 22,  30,  30, 20),  /* 22x22  */
	    new MatrixStruct(24,   24,   24, 24,  36,  36, 24),  /* 24x24  */
	    new MatrixStruct(26,   26,   26, 26,  44,  44, 28),  /* 26x26  */
	    new MatrixStruct(32,   32,   16, 16,  62,  62, 36),  /* 32x32  */
	    new MatrixStruct(36,   36,   18, 18,  86,  86, 42),  /* 36x36  */
	    new MatrixStruct(40,   40,   20, 20, 114, 114, 48),  /* 40x40  */
	    new MatrixStruct(44,   44,   22, 22, 144, 144, 56),  /* 44x44  */
	    new MatrixStruct(48,   48,   24, 24, 174, 174, 68),  /* 48x48  */
	    new MatrixStruct(52,   52,   26, 26, 204, 102, 42),  /* 52x52  */
	    new MatrixStruct(64,   64,   16, 16, 280, 140, 56),  /* 64x64  */
	    new MatrixStruct(72,   72,   18, 18, 368,  92, 36),  /* 72x72  */
	    new MatrixStruct(80,   80,   20, 20, 456, 114, 48),  /* 80x80  */
	    new MatrixStruct(88,   88,   22, 22, 576, 144, 56),  /* 88x88  */
	    new MatrixStruct(96,   96,   24, 24, 696, 174, 68),  /* 96x96  */
	    new MatrixStruct(104, 104,   26, 26, 816, 136, 56),  /* 104x104 */
	    new MatrixStruct(120, 120,   20, 20, 1050, 175, 68), /* 120x120 */
            new MatrixStruct(132, 132,   22, 22, 1304, 163, 62), /* 132x132 */
	    new MatrixStruct(144, 144,   24, 24, 1558, 156, 62), /* 144x144 */
        };

        /// <summary>
        /// Writes one bit label at (row, col). Positions that fall off the top or left edge first
        /// wrap to the opposite edge, with the row or column shift the placement needs. With NR 10,
        /// a row of -1 becomes 9 and the column moves by 4 - (14 % 8) = -2.
        /// </summary>
        private void module(int row, int col, int p, char b)
        {
            if (row < 0)
            {
                row += NR;
                col += 4 - ((NR + 4) % 8);
            }

            if (col < 0)
            {
                col += NC;
                row += 4 - ((NC + 4) % 8);
            }

            // Codeword 3, bit 5 is stored as 3*8+5 = 29. Codeword numbers start at 1, so any label
            // above 7 is data.
            places[row * NC + col] = (p << 3) + b;
        }

        /// <summary>
        /// Places the eight bits of one codeword in the standard shape whose bottom-right module is
        /// (row, col). Bit 7, the most significant, goes top-left and bit 0 goes at (row, col).
        /// </summary>
        void ecc200placementblock(int row, int col, int val)
        {
            module(row - 2, col - 2, val, (char)0x7);
            module(row - 2, col - 1, val, (char)0x6);
            module(row - 1, col - 2, val, (char)0x5);
            module(row - 1, col - 1, val, (char)0x4);
            module(row - 1, col - 0, val, (char)0x3);
            module(row - 0, col - 2, val, (char)0x2);
            module(row - 0, col - 1, val, (char)0x1);
            module(row - 0, col - 0, val, (char)0x0);
        }

        /// <summary>
        /// CornerA to CornerD each place a whole codeword in a shape split across the grid's
        /// corners. Ecc200 calls each one only for the grid sizes and sweep positions its
        /// conditions select.
        /// </summary>
        void CornerA(int val)
        {
            module(NR - 1, 0, val, (char)0x7);
            module(NR - 1, 1, val, (char)0x6);
            module(NR - 1, 2, val, (char)0x5);
            module(0, NC - 2, val, (char)0x4);
            module(0, NC - 1, val, (char)0x3);
            module(1, NC - 1, val, (char)0x2);
            module(2, NC - 1, val, (char)0x1);
            module(3, NC - 1, val, (char)0x0);
        }

        void CornerB(int val)
        {
            module(NR - 3, 0, val, (char)0x7);
            module(NR - 2, 0, val, (char)0x6);
            module(NR - 1, 0, val, (char)0x5);
            module(0, NC - 4, val, (char)0x4);
            module(0, NC - 3, val, (char)0x3);
            module(0, NC - 2, val, (char)0x2);
            module(0, NC - 1, val, (char)0x1);
            module(1, NC - 1, val, (char)0x0);
        }

        void CornerC(int val)
        {
            module(NR - 3, 0, val, (char)0x7);
            module(NR - 2, 0, val, (char)0x6);
            module(NR - 1, 0, val, (char)0x5);
            module(0, NC - 2, val, (char)0x4);
            module(0, NC - 1, val, (char)0x3);
            module(1, NC - 1, val, (char)0x2);
            module(2, NC - 1, val, (char)0x1);
            module(3, NC - 1, val, (char)0x0);
        }

        void CornerD(int val)
        {
            module(NR - 1, 0, val, (char)0x7);
            module(NR - 1, NC - 1, val, (char)0x6);
            module(0, NC - 3, val, (char)0x5);
            module(0, NC - 2, val, (char)0x4);
            module(0, NC - 1, val, (char)0x3);
            module(1, NC - 3, val, (char)0x2);
            module(1, NC - 2, val, (char)0x1);
            module(1, NC - 1, val, (char)0x0);
        }

        void Ecc200()
        {
            int i;
            for (i = 0; i < NR; i++)
            {
                int j;
                for (j = 0; j < NC; j++)
                {
                    // Clearing matters because 0 is how the sweeps tell free positions from placed
                    // ones.
                    places[i * NC + j] = 0;
                }
            }

            // Numbering starts at 1 so that a label of 0 still means unset; codeword k is drawn
            // from binary[k-1].
            int codeword = 1;
            int row = 4;
            int col = 0;
            do
            {
                if (row == NR && col == 0)
                {
                    CornerA(codeword++);
                }
                if ((row == NR - 2) && col == 0 && (NC % 4) != 0)
                {
                    CornerB(codeword++);
                }
                if ((row == NR - 2) && col == 0 && (NC % 8) == 4)
                {
                    CornerC(codeword++);
                }
                if ((row == NR + 4) && col == 2 && (NC % 8) == 0)
                {
                    CornerD(codeword++);
                }

                // Sweeps up and to the right, two rows and two columns at a time, placing a
                // codeword wherever its anchor is inside the grid and still free.
                do
                {
                    if ((row < NR) && (col >= 0) && (places[row * NC + col] == 0))
                    {
                        ecc200placementblock(row, col, codeword++);
                    }
                    row -= 2;
                    col += 2;
                }
                while (row >= 0 && (col < NC));
                // Steps to the start of the next sweep, which runs down and to the left.
                row++;
                col += 3;

                do
                {
                    if ((row >= 0) && (col < NC) && (places[row * NC + col] == 0))
                    {
                        ecc200placementblock(row, col, codeword++);
                    }
                    row += 2;
                    col -= 2;
                }
                while ((row < NR) && (col >= 0));
                // The outer loop ends only once both row and column have passed the grid.
                row += 3;
                col++;

            } while ((row < NR) || (col < NC));

            // If the sweeps left the bottom-right position free, it and the position at row NR-2,
            // column NC-2 get the fixed label 1, which DtmxEncode draws dark.
            if (places[NR * NC - 1] == 0)
            {
                places[NR * NC - 1] = places[NR * NC - NC - 2] = 1;
            }
        }

        /// <summary>
        /// Interleaves the blocks. Block i holds data codewords i, i+blocks, and so on. Its error
        /// codewords go to bytes+i, bytes+i+blocks, and so on. Where the blocks are uneven (144x144:
        /// eight of 156 data codewords, two of 155), whole blocks are interleaved, so the shorter
        /// blocks' error codewords come first in each round and the others' two places on.
        /// </summary>
        private void AddEcc200(byte[] binary, int bytes, int dataBlock, int rsBlock)
        {
            int structureID = matrix_ID;
            // The +2 rounds up where blocks differ in length. 144x144 gives (1558+2)/156 = 10
            // blocks, 52x52 gives 206/102 = 2, and single-block sizes such as 10x10 give 5/3 = 1.
            int blocks = (bytes + 2) / dataBlock;
            for (int i = 0; i < blocks; i++)
            {
                byte[] blockData = new byte[256];
                // Collects block i's data, taking every blocks-th codeword from index i. The
                // 256-entry buffer also holds the RS remainder past the data.
                for (int p = 0, j = i; j < bytes; p++, j += blocks)
                {
                    blockData[p] = binary[j];
                }

                int eccIndex = 0;
                int[] rsWorkArea = new int[blockData.Length];
                for (int j = 0; j < blockData.Length; j++)
                {
                    rsWorkArea[j] = blockData[j];
                }
                // j walks the error positions of block i in steps of blocks, up to rsBlock*blocks
                // in total; 144x144 has 10 x 62 = 620.
                for (int j = (i + blocks - bytes % blocks) % blocks; j < rsBlock * blocks; j += blocks)
                {
                    // nd is the data count of block i, (bytes - i) / blocks rounded up: 156 for
                    // block 0 of 144x144 and 155 for block 8. Each call recomputes the whole
                    // remainder and eccIndex takes the next codeword from it. The result is the
                    // same on every call because ReedSolomon clears and rewrites rsWorkArea only
                    // from index nd onward.
                    binary[bytes + j] = RS.ReedSolomon(rsWorkArea,
                        (bytes - i + blocks - 1) / blocks,
                        ecc200AllMatrixSizes[structureID].RSblock, 256, 0x12d)[eccIndex++];
                }
            }
        }

        public byte[] DtmxEncode(ref int width, ref int height, byte[] barcode, EncodingType encodeType)
        {
            // 3000 bytes covers the largest symbol: 1558 data plus 620 error-correction codewords.
            // A longer text is encoded in full (up to two codewords a byte, and a latch and a length)
            // so that the size check says it is too much data.
            byte[] binary = new byte[Math.Max(3000, 2 * barcode.Length + 4)];
            int colum = 0, row = 0;
            // -1 asks Encode.Ecncode to pick the smallest size that fits.
            matrix_ID = -1;

            if (width != 0)
            {
                colum = width;
            }
            if (height != 0)
            {
                row = height;
            }

            // A size is looked up only when a width is given, and then both width and height must
            // match a row.
            if (colum != 0)
            {
                matrix_ID = 0;

                while (ecc200AllMatrixSizes[matrix_ID].Width != 0 &&
                    (ecc200AllMatrixSizes[matrix_ID].Width != colum ||
                    ecc200AllMatrixSizes[matrix_ID].Height != row))
                {
                    matrix_ID++;
                }
            }

            // Ecncode fills binary with data and padding up to MaxBytes of the size it returns, or
            // throws if the data does not fit.
            matrix_ID = Encode.Ecncode(barcode, binary, encodeType, matrix_ID, IsReaderPrgramming);
            if (matrix_ID > -1)
            {
                colum = ecc200AllMatrixSizes[matrix_ID].Width;
                row = ecc200AllMatrixSizes[matrix_ID].Height;
            }
            else
            {
                throw new Exception(Properties.DTMXGeneratorRes.DataEncodationFailed);
            }
            AddEcc200(binary, ecc200AllMatrixSizes[matrix_ID].MaxBytes, ecc200AllMatrixSizes[matrix_ID].Datablock, ecc200AllMatrixSizes[matrix_ID].RSblock);

            // For 32x32 with BW 16, NC = 32 - 2*2 = 28, which is two 14-module regions side by
            // side.
            NC = colum - 2 * (colum / ecc200AllMatrixSizes[matrix_ID].BW);
            NR = row - 2 * (row / ecc200AllMatrixSizes[matrix_ID].BH);

            places = new int[NC * NR];
            Ecc200();

            // Zero means light. The result is row-major, and row 0 takes the solid border line.
            byte[] modules = new byte[colum * row];
            int j;

            // In each band of regions, the first row is solid and the last row is dark on even
            // columns.
            for (int i = 0; i < row; i += ecc200AllMatrixSizes[matrix_ID].BH)
            {
                for (j = 0; j < colum; j++)
				{
					modules[i * colum + j] = 1;
				}
                for (j = 0; j < colum; j += 2)
                {
                    modules[(i + ecc200AllMatrixSizes[matrix_ID].BH - 1) * colum + j] = 1;
                }
            }
            // Likewise, each region's first column is solid and its last column is dark on even
            // rows.
            for (j = 0; j < colum; j += ecc200AllMatrixSizes[matrix_ID].BW)
            {
                for (int i = 0; i < row; i++)
                {
                    modules[i * colum + j] = 1;
                }
                for (int i = 0; i < row; i += 2)
                {
                    modules[i * colum + j + ecc200AllMatrixSizes[matrix_ID].BW - 1] = 1;
                }
            }
            // Mapping rows are drawn upside down to match the border rows. The term 2*(i/(BH-2))
            // steps over the two border rows between regions, and the column term does the same
            // for columns.
            for (int i = 0; i < NR; i++)
            {
                for (j = 0; j < NC; j++)
                {
                    int p = places[(NR - i - 1) * NC + j];
                    // A label p names bit p&7 of codeword p>>3, read from binary at index
                    // (p>>3)-1. Label 1 is always dark.
                    if ((p == 1) || (p > 7 && (binary[(p >> 3) - 1] & (1 << (p & 7))) != 0))
                    {
                        modules[(1 + i + 2 * (i / (ecc200AllMatrixSizes[matrix_ID].BH - 2))) * colum +
                        (1 + j + 2 * (j / (ecc200AllMatrixSizes[matrix_ID].BW - 2)))] = 1;
                    }
                }
            }
            // Writes the chosen symbol size back to the caller.
            width = colum;
            height = row;
            return modules;
        }
    }
}
