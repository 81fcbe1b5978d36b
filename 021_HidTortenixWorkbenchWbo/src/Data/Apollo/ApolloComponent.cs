/*
 * An Apollo file backed either by a local path, used while building, or by an entry of an opened
 * archive, used while reading. Both public constructors run the private one first, and it sets
 * version, type and a fresh random file name. GetContent chooses the source from the
 * _isFileFromPath flag.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Hid.Tortenix.Workbench.Wbo.Data.Base;
using Hid.Tortenix.Workbench.Wbo.Data.Helpers;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Apollo;

namespace Hid.Tortenix.Workbench.Wbo.Data.Apollo
{
    internal class ApolloComponent : Component, IApolloComponent
    {
        private readonly String _filePath;
        private readonly Boolean _isFileFromPath;
        private readonly ZipArchiveEntry _zipArchiveEntry;

        public String FileName { get; }
        public String Version { get; }
        public ApolloFileType ApolloFileType { get; }

        public ApolloComponent(String filePath, String version, ApolloFileType apolloFileType, String description) :
            this(version, apolloFileType, description)
        {
            _filePath = filePath;
            _isFileFromPath = true;
        }

        public ApolloComponent(ApolloContentItem apolloContentItem, ZipArchive zipArchive) :
            this(apolloContentItem.Version, apolloContentItem.ApolloFileType, apolloContentItem.Description)
        {
            // Single throws unless exactly one entry has this Name. Name is the last path segment,
            // not FullName.
            _zipArchiveEntry = zipArchive.Entries.Single(e => e.Name == apolloContentItem.Name);
        }

        private ApolloComponent(String version, ApolloFileType apolloFileType, String description) : base(description)
        {
            Version = version;
            // The "N" format gives 32 hex digits without hyphens. An archive-loaded component gets
            // a new name too, which is not the stored entry name.
            FileName = Guid.NewGuid().ToString("N");
            ApolloFileType = apolloFileType;
        }

        public Stream GetContent()
        {
            // Each call opens a new stream, and the caller must dispose it.
            if (!_isFileFromPath) return _zipArchiveEntry.Open();
            return File.OpenRead(_filePath);
        }

        public String GetChecksum()
        {
            return GetContent().GetChecksum();
        }
    }
}
