/*
 * Parses the spec text into the Aurora model and creates one AuroraComponent per item. Each
 * component resolves its manifest and content entries in the given zip archive.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using Hid.Tortenix.Workbench.Wbo.Data.Aurora;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Aurora;
using YamlDotNet.Serialization;

namespace Hid.Tortenix.Workbench.Wbo.Readers
{
    public class AuroraArchiveReader
    {
        private readonly ZipArchive _zipArchive;
        private readonly AuroraSpecFileModel _specFileModel;

        public AuroraArchiveReader(String specFileText, ZipArchive zipArchive)
        {
            _zipArchive = zipArchive;
            _specFileModel = DeserializeSpecFile(specFileText);
        }

        /// <summary>
        /// Each call builds a fresh list. An item whose manifest or content file name has no single
        /// matching entry makes the call throw.
        /// </summary>
        public List<IAuroraComponent> GetComponents()
        {
            List<IAuroraComponent> components = new List<IAuroraComponent>();
            foreach (AuroraContentItem contentItem in _specFileModel.Content.Files)
            {
                components.Add(new AuroraComponent(contentItem, _zipArchive));
            }
            return components;
        }

        /// <summary>
        /// Uses the default deserializer: no version-specific aliases, and unmatched properties are
        /// not ignored.
        /// </summary>
        private AuroraSpecFileModel DeserializeSpecFile(String specFileText)
        {
            var deserializerBuilder = new DeserializerBuilder();
            var deserializer = deserializerBuilder.Build();

            return deserializer.Deserialize<AuroraSpecFileModel>(specFileText);
        }
    }
}
