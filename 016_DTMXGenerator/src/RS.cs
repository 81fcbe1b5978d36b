/*
 * Computes the Reed–Solomon error codewords of one block over GF(256), with pp as the field
 * polynomial. ReedSolomon builds log and antilog tables, forms the generator polynomial with roots
 * 2^1 to 2^nc, and divides the nd data values in wd by it. prod multiplies field elements through
 * those tables.
 */
namespace DTMXGenerator
{
    using System.Text;

    /// <summary>
    /// Encapsulates the Reed Solomon algorithm used in the Datamatrix Encoding
    /// </summary>
    class RS
    {
        private static int prod(int x, int y, int[] log, int[] alog, int gf)
        {
            // Zero has no logarithm, so a factor of 0 gives 0.
            if (x == 0 || y == 0)
            {
                return 0;
            }
            return alog[(log[x] + log[y]) % (gf - 1)];
        }

        public static byte[] ReedSolomon(int[] wd, int nd, int nc, int gf, int pp)
        {
            byte[] ecc = new byte[nc];
            int i, j, lg;
            int[] log = new int[gf];
            int[] alog = new int[gf];
            // A placeholder, since prod never looks up the logarithm of 0.
            log[0] = 1 - gf;
            alog[0] = 1;
            for (i = 1; i < gf; i++)
            {
                alog[i] = alog[i - 1] * 2;
                if (alog[i] >= gf)
                {
                    alog[i] = alog[i] ^ pp;
                }
                log[alog[i]] = i;
            }

            int[] p = new int[nc + 1];
            for (i = 1; i <= nc; i++)
            {
                p[i] = 0;
            }
            p[0] = 1;
            for (i = 1; i <= nc; i++)
            {
                p[i] = p[i - 1];
                for (j = i - 1; j >= 1; j--)
                {
                    p[j] = p[j - 1] ^ prod(p[j], alog[i], log, alog, gf);
                }
                p[0] = prod(p[0], alog[i], log, alog, gf);
            }
            // wd[nd] to wd[nd+nc] is the remainder register, so wd needs at least nd+nc+1 entries.
            for (i = nd; i <= nd + nc; i++)
            {
                wd[i] = 0;
            }

            // Each data value shifts the register by one place. After the last one, ecc holds the
            // remainder, which is all zeros when nd is 0.
            for (i = 0; i < nd; i++)
            {
                lg = wd[nd] ^ wd[i];
                for (j = 0; j < nc; j++)
                {
                    int d = wd[nd + j + 1] ^ prod(lg, p[nc - j - 1], log, alog, gf);
                    ecc[j] = (byte)d;
                    wd[nd + j] = d;
                }

            }
            return ecc;
        }
    }
}
