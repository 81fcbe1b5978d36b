using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace GarnoBex
{
    /// <summary>
    /// Helper class to compute hash values for xml and binary files
    /// </summary>
    public class HashComputer
    {
        /// <summary>
        /// Takes in a string and calculates it's hash into hex
        /// </summary>
        /// <param name="text">text for which the hash has to be computed</param>
        /// <returns></returns>
        public static String GetHash(String text)
        {
            //Compute hash based on byte array value of the supplied string.
            byte[] hashBytes = MD5.Create().ComputeHash(Encoding.GetEncoding(1252).GetBytes(text));
            // Each byte becomes two lowercase hex digits, so the 16-byte MD5 gives a 32-character
            // string. The text is encoded as code page 1252 first, so stored hashes depend on that
            // encoding.
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                hex.Append(hashBytes[i].ToString("x2"));
            }
            return hex.ToString();
        }

        /// <summary>
        /// Computes Expected root hash of the whole folder 
        /// </summary>
        /// <param name="rootPath"></param>
        /// <returns></returns>
        public static String GetRootHash(String rootPath)
        {
            // Paths are sorted so the hash does not depend on enumeration order. OrderBy uses the
            // current culture's comparer, so the order follows that culture.
            List<String> files = Directory.GetFiles(rootPath, "*.*", SearchOption.AllDirectories).OrderBy(p => p).ToList();

            MD5 md5obj = MD5.Create();
            if (files.Count > 0)
            {
                for (int i = 0; i < files.Count; i++)
                {
                    // rootPath must not end with a separator: the +1 below skips the separator
                    // after it in each returned path, e.g. root "r" and file "r/a.dll" give
                    // "a.dll".
                    String file = files[i];
                    // hash path
                    String relativePath = file.Substring(rootPath.Length + 1);
                    // Paths are lower-cased, so changing only the case of a file name leaves the
                    // hash unchanged.
                    byte[] pathBytes = Encoding.UTF8.GetBytes(relativePath.ToLower());
                    md5obj.TransformBlock(pathBytes, 0, pathBytes.Length, pathBytes, 0);
                    // hash contents
                    byte[] contentBytes = File.ReadAllBytes(file);
                    // Only the last file closes the transform; md5obj.Hash is available only after
                    // TransformFinalBlock.
                    if (i == files.Count - 1)
                    {
                        md5obj.TransformFinalBlock(contentBytes, 0, contentBytes.Length);
                    }
                    else
                    {
                        md5obj.TransformBlock(contentBytes, 0, contentBytes.Length, contentBytes, 0);
                    }
                }
            }
            else
            {
                // An empty folder hashes a new GUID, so its result differs on every call and never
                // matches a stored hash.
                byte[] randomBytes = Guid.NewGuid().ToByteArray();
                md5obj.TransformFinalBlock(randomBytes, 0, randomBytes.Length);
            }
            // Normalized to the same lowercase, dash-free 32-character form as GetHash, since
            // callers compare the strings case-sensitively.
            return BitConverter.ToString(md5obj.Hash).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Takes in an array of bytes and returns it's hash into hex
        /// </summary>
        /// <param name="bytesInFile">Bytes in file</param>
        /// <returns></returns>
        public static String GetHash(byte[] bytesInFile)
        {
            byte[] hashBytes = MD5.Create().ComputeHash(bytesInFile);
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                hex.Append(hashBytes[i].ToString("x2"));
            }
            return hex.ToString();
        }
    }
}
