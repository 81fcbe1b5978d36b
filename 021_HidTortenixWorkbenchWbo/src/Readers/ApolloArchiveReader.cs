/*
 * Parses the spec text into the Apollo model and creates one ApolloComponent per listed file. Each
 * component is bound to its entry in the zip archive it was given. The archive is only read here,
 * never disposed.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using Hid.Tortenix.Workbench.Wbo.Data.Apollo;
using Hid.Tortenix.Workbench.Wbo.Data.Enum;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Apollo;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace Hid.Tortenix.Workbench.Wbo.Readers
{
    internal class ApolloArchiveReader
    {
        private ZipArchive _zipArchive;
        private readonly ApolloSpecFileModel _specFileModel;

        public ApolloArchiveReader(SpecFileVersion specFileVersion, String specFileText, ZipArchive zipArchive)
        {
            _zipArchive = zipArchive;
            _specFileModel = ParseSpecFile(specFileVersion, specFileText);
        }

        /// <summary>
        /// Each call builds new components with new random FileNames. The first unresolvable entry
        /// name stops the call with an exception.
        /// </summary>
        public List<IApolloComponent> GetComponents()
        {
            List<IApolloComponent> components = new List<IApolloComponent>();
            foreach (ApolloContentItem contentItem in _specFileModel.Content.Files)
            {
                components.Add(new ApolloComponent(contentItem, _zipArchive));
            }
            return components;
        }

        private ApolloSpecFileModel ParseSpecFile(SpecFileVersion specFileVersion, String specFileText)
        {
            var builder = new DeserializerBuilder();
            // For V0_1_0 and V0_2_0, the YAML key for the file type is "FileType" instead of the
            // property name ApolloFileType. Other versions use the default mapping, and unmatched
            // properties are not ignored.
            if (specFileVersion == SpecFileVersion.V0_1_0 || specFileVersion == SpecFileVersion.V0_2_0)
            {
                builder = builder.WithAttributeOverride<ApolloContentItem>(x => x.ApolloFileType,
                    new YamlMemberAttribute {Alias = "FileType"});
            }
            var deserializer = builder.Build();
            return deserializer.Deserialize<ApolloSpecFileModel>(specFileText);
        }
    }
}
