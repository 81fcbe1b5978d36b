/*
 * Holds the components a subclass collects in Files and writes them out as a package. Build first
 * converts each component to a spec item through ConvertFile. It then opens a zip archive over a
 * CryptoStream on the output, writes the spec model as YAML into the first entry, and leaves the
 * remaining entries to SaveFilesInArchive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using EnumsNET;
using Hid.Tortenix.Workbench.Wbo.Data;
using Hid.Tortenix.Workbench.Wbo.Data.Base;
using Hid.Tortenix.Workbench.Wbo.Data.Enum;
using Hid.Tortenix.Workbench.Wbo.Data.Factories;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base;
using YamlDotNet.Serialization;

namespace Hid.Tortenix.Workbench.Wbo.Builders
{
    internal abstract class BaseArchiveBuilder<TContent, TContentItem, TComponent, TSpecFileModel> where TContent : Content<TContentItem>, new()
        where TContentItem : ContentItem, new()
        where TComponent : IComponent
        where TSpecFileModel : SpecFileModel<TContent>, new()
    {
        /// <summary>
        /// Created from the builder's archive type, with the spec version fixed at 3.0.0;
        /// AddPackageDescription later sets its description.
        /// </summary>
        internal readonly SpecFile _specFile;

        public IList<TComponent> Files { get; }

        protected BaseArchiveBuilder(ArchiveType archiveType)
        {
            Files = new List<TComponent>();
            _specFile = SpecFileFactory.CreateSpecFile(archiveType, SpecFileVersion.V3_0_0);
        }

        public void AddPackageDescription(string packageDescription)
        {
            _specFile.PackageDescription = packageDescription;
        }

        protected abstract void SaveFilesInArchive(ZipArchive newArchive);

        protected abstract TContentItem ConvertFile(TComponent component);

        public void Build(Stream outputStream)
        {
            var encoder = CryptoTransformProvider.GetEncoder();
            // Not disposed here: disposing the zip archive below closes this stream, which writes
            // the final crypto block and also closes outputStream.
            var cryptoStream = new CryptoStream(outputStream, encoder, CryptoStreamMode.Write);

            var specFileModel = GenerateSpecFileModel();

            using (var newArchive = new ZipArchive(cryptoStream, ZipArchiveMode.Create))
            {
                var specStream = newArchive.CreateEntry(WboArchive.SpecFileName).Open();
                // The writer must be disposed before SaveFilesInArchive runs, since an archive in
                // Create mode allows only one open entry at a time.
                using (var specFileModelStreamWriter = new StreamWriter(specStream))
                {
                    var serializer = new Serializer();
                    serializer.Serialize(specFileModelStreamWriter, specFileModel);
                }

                SaveFilesInArchive(newArchive);
            }
        }

        protected TSpecFileModel GenerateSpecFileModel()
        {
            // Version is the enum's Description text, so V3_0_0 becomes "3.0.0". Files keep their
            // insertion order in the spec content.
            return new TSpecFileModel
            {
                Version = _specFile.Version.AsString(EnumFormat.Description),
                Content = new TContent
                {
                    PackageDescription = _specFile.PackageDescription,
                    Files = Files.Select(ConvertFile).ToList()
                }
            };
        }
    }
}
