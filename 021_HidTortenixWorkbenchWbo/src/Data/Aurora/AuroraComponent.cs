/*
 * An Aurora component: one manifest plus a list of content files. The manifest comes from a path,
 * from a caller's stream or from an archive entry. Every public constructor chains to the private
 * one first, so _contents already exists before the archive constructor fills it. When reading,
 * each content file listed in the spec item is resolved to its zip entry at once, by file name.
 * When building, contents are added later through AddComponentContent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Hid.Tortenix.Workbench.Wbo.Data.Base;
using Hid.Tortenix.Workbench.Wbo.Data.Helpers;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Aurora;

namespace Hid.Tortenix.Workbench.Wbo.Data.Aurora
{
    internal class AuroraComponent : Component, IAuroraComponent
    {
        private readonly String _manifestFilePath;
        private readonly Stream _manifestStream;
        private readonly Boolean _isLocalFile;
        private readonly Boolean _localFileFromStream;
        private readonly ZipArchiveEntry _manifestFile;
        private readonly List<AuroraComponentContent> _contents;

        public String ManifestFileName { get; }

        public AuroraComponent(String manifestFilePath, AuroraContentItemType type, String description) : this(type, description)
        {
            _manifestFilePath = manifestFilePath;
            _isLocalFile = true;
        }

        public AuroraComponent(Stream manifestFileStream, AuroraContentItemType type, String description) : this(type, description)
        {
            _manifestStream = manifestFileStream;
            _isLocalFile = true;
            _localFileFromStream = true;
        }

        /// <summary>
        /// Entries are resolved eagerly: one missing or duplicated name makes Single throw, and the
        /// component is never created.
        /// </summary>
        public AuroraComponent(AuroraContentItem auroraContentItem, ZipArchive zipArchive) : this(auroraContentItem.Type, auroraContentItem.Description)
        {
            _manifestFile = zipArchive.Entries.Single(e => e.Name == auroraContentItem.ManifestFileName);
            foreach (AuroraContentFileItem auroraContentFileItem in auroraContentItem.Contents)
            {
                ZipArchiveEntry content = zipArchive.Entries.Single(e => e.Name == auroraContentFileItem.FileName);
                _contents.Add(new AuroraComponentContent(content, auroraContentFileItem.Version, auroraContentFileItem.AuroraFileType));
            }
        }

        private AuroraComponent(AuroraContentItemType type, String description) : base(description)
        {
            // A fresh random name is made even for archive-loaded components, so it differs from
            // the ManifestFileName in the spec.
            ManifestFileName = Guid.NewGuid().ToString("N");
            _contents = new List<AuroraComponentContent>();
            Type = type;
        }

        /// <summary>
        /// The path source opens a new stream on every call. The stream source returns the same
        /// instance each time, so its position and lifetime stay with the caller who passed it in.
        /// </summary>
        public Stream GetManifest()
        {
            if (!_isLocalFile) return _manifestFile.Open();
            if (!_localFileFromStream) return File.OpenRead(_manifestFilePath);
            return _manifestStream;
        }

        public String GetManifestChecksum()
        {
            // StreamHelper rewinds the stream after hashing, so a caller-supplied manifest stream
            // can still be read afterwards.
            return GetManifest().GetChecksum();
        }

        public IEnumerable<IAuroraComponentContent> Contents => _contents;
        public AuroraContentItemType Type { get; }

        /// <summary>
        /// Only the path is stored here; the file is first read when its content or checksum is
        /// requested.
        /// </summary>
        public void AddComponentContent(String filePath, String version, AuroraFileType auroraFileType)
        {
            _contents.Add(new AuroraComponentContent(filePath, version, auroraFileType));
        }

        public void AddComponentContent(Stream fileStream, String version, AuroraFileType auroraFileType)
        {
            _contents.Add(new AuroraComponentContent(fileStream, version, auroraFileType));
        }
    }
}
