/*
 * Public fluent front end for building an Apollo update archive. Each call is forwarded to a
 * nested builder that derives from BaseArchiveBuilder and is fixed to ArchiveType.ApolloUpdate.
 * Components only record a local file path when added; the file is read later, through ConvertFile
 * and SaveFilesInArchive. ConvertFile produces the spec-file entry, checksum included, and
 * SaveFilesInArchive writes the file bodies. Both use the component's random FileName, so a spec
 * entry and its zip entry share one name.
 */
using System;
using System.IO;
using System.IO.Compression;
using Hid.Tortenix.Workbench.Wbo.Data.Apollo;
using Hid.Tortenix.Workbench.Wbo.Data.Enum;
using Hid.Tortenix.Workbench.Wbo.Data.Factories;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Apollo;

namespace Hid.Tortenix.Workbench.Wbo.Builders
{
    public class ApolloWboArchiveBuilder
    {
        private readonly ApolloArchiveBuilder _builder;

        public ApolloWboArchiveBuilder() => _builder = new ApolloArchiveBuilder();

        /// <summary>
        /// Returns this so calls can be chained. The file is not opened here, so a bad path only
        /// fails once the archive is built.
        /// </summary>
        public ApolloWboArchiveBuilder AddComponent(String fileToAddPath, ApolloFileType apolloFileType, String version = "", String description = "")
        {
            _builder.AddComponent(fileToAddPath, apolloFileType, version, description);
            return this;
        }

        public ApolloWboArchiveBuilder AddPackageDescription(String packageDescription)
        {
            _builder.AddPackageDescription(packageDescription);
            return this;
        }

        public void Build(Stream outputStream) => _builder.Build(outputStream);

        internal class ApolloArchiveBuilder :
            BaseArchiveBuilder<ApolloContent, ApolloContentItem, ApolloComponent, ApolloSpecFileModel>
        {
            public ApolloArchiveBuilder() : base(ArchiveType.ApolloUpdate)
            {
            }

            public void AddComponent(String fileToAddPath, ApolloFileType apolloFileType, String version = "", String description = "")
            {
                ApolloComponent apolloComponent = new ApolloComponent(fileToAddPath, version, apolloFileType, description);
                Files.Add(apolloComponent);
            }

            /// <summary>
            /// GetChecksum opens the file again, so each component file is read once for its
            /// checksum and once more when it is saved.
            /// </summary>
            protected override ApolloContentItem ConvertFile(ApolloComponent component) =>
                new ApolloContentItem()
                {
                    Name = component.FileName,
                    ApolloFileType = component.ApolloFileType,
                    Version = component.Version,
                    Description = component.Description,
                    Checksum = component.GetChecksum()
                };

            protected override void SaveFilesInArchive(ZipArchive newArchive)
            {
                foreach (ApolloComponent component in Files)
                {
                    // The entry name matches the Name written by ConvertFile, which is how readers
                    // find the entry again.
                    ZipArchiveEntry apolloFileEntry = newArchive.CreateEntry(component.FileName);
                    // Copying to BaseStream skips the writer's text encoding. Disposing the writer
                    // also closes the entry stream.
                    using (Stream fileStream = component.GetContent())
                    using (StreamWriter fileWriter = new StreamWriter(apolloFileEntry.Open()))
                        fileStream.CopyTo(fileWriter.BaseStream);
                }
            }
        }
    }
}
