/*
 * Opens a WBO archive from a stream by first trying AES decryption and falling back to a plain
 * zip. It then reads SpecFile.yaml and parses it into the core model to learn the type and
 * version. The typed getters parse the same saved text again with the reader for that type. The
 * instance owns the zip archive, and components it returns read from that archive, so use them
 * before Dispose.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Collections.Generic;
using Hid.Tortenix.Workbench.Wbo.Data;
using Hid.Tortenix.Workbench.Wbo.Data.Apollo;
using Hid.Tortenix.Workbench.Wbo.Data.Aurora;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels;
using Hid.Tortenix.Workbench.Wbo.Data.Factories;
using Hid.Tortenix.Workbench.Wbo.Readers;

namespace Hid.Tortenix.Workbench.Wbo
{
    public class WboArchive : IWboArchive, IDisposable
    {
        /// <summary>
        /// Matched against entry Name, so the file may sit in any folder, but exactly one entry
        /// must have this name.
        /// </summary>
        internal static String SpecFileName = "SpecFile.yaml";

        private ZipArchive _zipArchive;
        private String _specFileModelText;
        public ISpecFile SpecFile { get; private set; }

        public WboArchive(Stream zipEntryStream)
        {
            try
            {
                OpenArchive(zipEntryStream);
            }
            catch (InvalidDataException)
            {
                // InvalidDataException from opening is replaced by a format message, and the
                // original is not kept as the inner exception.
                throw new InvalidDataException("Loaded file doesn't have WBO Format");
            }
            LoadArchive();
        }

        private void OpenArchive(Stream zipEntryStream)
        {
            try
            {
                // Opening the zip reads from the decrypting stream, so a decryption failure shows
                // up here as CryptographicException. Only that exception leads to the plain-zip
                // attempt; others propagate.
                CryptoStream cryptoStream = new CryptoStream(zipEntryStream, CryptoTransformProvider.GetDecoder(), CryptoStreamMode.Read);
                _zipArchive = new ZipArchive(cryptoStream);
            }
            catch (CryptographicException)
            { // If the file isn't encrypted, open it directly
                _zipArchive = new ZipArchive(zipEntryStream);
            }
        }

        private void LoadArchive()
        {
            // Single throws when no entry or more than one entry has the spec file name.
            using (Stream spec = _zipArchive.Entries.Single(entry => entry.Name == SpecFileName).Open())
            using (StreamReader reader = new StreamReader(spec))
            {
                // The raw text is kept because GetApolloFiles and GetAuroraFiles parse it again
                // into their typed models.
                _specFileModelText = reader.ReadToEnd();
            }
            CoreSpecFileModel specFileModel = SpecFileModelParser.LoadSpecFile(_specFileModelText);
            SpecFile = SpecFileFactory.LoadSpecFile(specFileModel);
        }

        public IList<IApolloComponent> GetApolloFiles()
        {
            // Only archives whose spec declares ApolloUpdate can be read this way; any other type
            // throws ArgumentException.
            if (SpecFile.Type == Data.Enum.ArchiveType.ApolloUpdate)
            {
                return new ApolloArchiveReader(SpecFile.Version, _specFileModelText, _zipArchive).GetComponents();
            }
            else
            {
                throw new ArgumentException(String.Format("Invalid Archive type: {0}", SpecFile.Type));
            }
        }

        public IList<IAuroraComponent> GetAuroraFiles()
        {
            // Only archives whose spec declares AuroraUpdate can be read this way; any other type
            // throws ArgumentException.
            if (SpecFile.Type == Data.Enum.ArchiveType.AuroraUpdate)
            {
                return new AuroraArchiveReader(_specFileModelText, _zipArchive).GetComponents();
            }
            else
            {
                throw new ArgumentException(String.Format("Invalid Archive type: {0}", SpecFile.Type));
            }
        }

        public void Dispose()
        {
            // Disposing the zip archive also ends the entries that returned components open.
            _zipArchive?.Dispose();
        }
    }
}
