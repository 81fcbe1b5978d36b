/*
 * SHA-256 checksum of a stream's full content, returned as 64 uppercase hex characters. For
 * example, BitConverter gives "AB-CD…", which becomes "ABCD…".
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Hid.Tortenix.Workbench.Wbo.Data.Helpers
{
    internal static class StreamHelper
    {
        public static String GetChecksum(this Stream content)
        {
            var sha256 = new SHA256Managed();
            using (MemoryStream ms = new MemoryStream())
            {
                content.CopyTo(ms);
                // Rewinding lets callers read the content again, but it needs a seekable source
                // stream.
                content.Position = 0;
                ms.Position = 0;
                return BitConverter.ToString(sha256.ComputeHash(ms)).Replace("-", string.Empty);
            }
        }
    }
}
