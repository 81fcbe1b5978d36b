/*
 * One content file of an Aurora component. Its source is an archive entry, a local path or a
 * caller's stream. Two flags pick the source, and the private constructor gives every instance its
 * version, type and a random 32-hex-digit FileName.
 */
using System;
using System.IO;
using System.IO.Compression;
using Hid.Tortenix.Workbench.Wbo.Data.Helpers;

namespace Hid.Tortenix.Workbench.Wbo.Data.Aurora
{
    internal class AuroraComponentContent : IAuroraComponentContent
    {
        private readonly String _filePath;
        private readonly Boolean _isLocalFile;
        private readonly Stream _localFileStream;
        private readonly Boolean _isLocalFileFromStream;
        private readonly ZipArchiveEntry _zipArchiveEntry;

        public AuroraFileType AuroraFileType { get; }
        public String Version { get; }
        public String FileName { get; }

        /// <summary>
        /// _isLocalFile stays false here, so GetContent opens the zip entry.
        /// </summary>
        public AuroraComponentContent(ZipArchiveEntry zipArchiveEntry, String version, AuroraFileType auroraFileType) :
            this(version, auroraFileType)
        {
            _zipArchiveEntry = zipArchiveEntry;
        }

        public AuroraComponentContent(String filePath, String version, AuroraFileType auroraFileType) :
            this(version, auroraFileType)
        {
            _filePath = filePath;
            _isLocalFile = true;
        }

        public AuroraComponentContent(Stream fileStream, String version, AuroraFileType auroraFileType) :
            this(version, auroraFileType)
        {
            _localFileStream = fileStream;
            _isLocalFile = true;
            _isLocalFileFromStream = true;
        }

        private AuroraComponentContent(String version, AuroraFileType auroraFileType)
        {
            Version = version;
            FileName = Guid.NewGuid().ToString("N");
            AuroraFileType = auroraFileType;
        }

        /// <summary>
        /// The checks run in order: archive entry, then path, then stream. The path opens a new
        /// stream each call, while the stream case returns the same instance every time.
        /// </summary>
        public Stream GetContent()
        {
            if (!_isLocalFile) return _zipArchiveEntry.Open();
            if (!_isLocalFileFromStream) return File.OpenRead(_filePath);
            return _localFileStream;
        }

        public String GetChecksum()
        {
            // Hashes the whole content with SHA-256 and returns uppercase hex.
            return GetContent().GetChecksum();
        }
    }
}
