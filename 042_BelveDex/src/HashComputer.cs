using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace BelveDex
{
    /// <summary>
    /// Hash Computer Class.
    /// </summary>
    public class HashComputer
    {
        /// <summary>
        /// To get Hash of byte array.  
        /// </summary>
        /// <param name="bytesInFile">byte array to be hashed</param>
        /// <returns>Hashed string of Input as MD5</returns>
        internal static string GetHash(Byte[] bytesInFile)
        {
            // Compute MD5 hash for data.
            byte[] hash = MD5.Create().ComputeHash(bytesInFile);

            // Turn hash into a convenient string.
            StringBuilder stb = new StringBuilder();
            // Each byte becomes text through the format string from resources, so this output must
            // match the hashes written in metadata.
            for (int i = 0; i < hash.Length; i++)
            {
                stb.Append(hash[i].ToString(PluginManagerResource.HashComputer1));
            }
            return stb.ToString();
        }

        /// <summary>
        /// To get Hash of byte array.  
        /// </summary>
        /// <param name="text">string to be hashed</param>
        /// <returns>Hashed string of Input as MD5</returns>
        internal static string GetHash(string text)
        {
            // Compute MD5 hash for data.
            byte[] hash = MD5.Create().ComputeHash(Encoding.Default.GetBytes(text));

            // Turn hash into a convenient string.
            StringBuilder stb = new StringBuilder();
            // "x2" gives two lower-case hex digits per byte, so an MD5 digest yields 32
            // characters.
            for (int i = 0; i < hash.Length; i++)
            {
                stb.Append(hash[i].ToString("x2"));
            }
            return stb.ToString();
        }
    }
}
