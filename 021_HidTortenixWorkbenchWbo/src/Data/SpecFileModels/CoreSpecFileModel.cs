/*
 * A type-neutral view of the spec file, enough to read version, archive type and package
 * description before the typed model is known. Also holds the YAML load and save helpers.
 */
using System;
using System.IO;
using Hid.Tortenix.Workbench.Wbo.Data.Enum;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base;
using YamlDotNet.Serialization;

namespace Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels
{
    internal class CoreSpecFileModel : SpecFileModel<CoreSpecFileModel.DummyContent>
    {
        internal class DummyContent : Content<DummyContentItem>
        {
            /// <summary>
            /// Unlike the Apollo and Aurora sections, this property stores its value, so the
            /// archive type read from YAML is kept.
            /// </summary>
            public override ArchiveType ArchiveType { get; set; }
        }

        internal class DummyContentItem : ContentItem
        {
        }
    }

    internal static class SpecFileModelParser
    {
        public static CoreSpecFileModel LoadSpecFile(String specFileRawText)
        {
            // DummyContentItem declares only Description. Ignoring unmatched properties lets the
            // Apollo- or Aurora-specific item fields pass without error.
            IDeserializer deserializer = new DeserializerBuilder().IgnoreUnmatchedProperties().Build();
            return deserializer.Deserialize<CoreSpecFileModel>(specFileRawText);
        }

        public static void SaveSpecFileToStream(this CoreSpecFileModel specFileModel, StreamWriter outputStream)
        {
            ISerializer serializer = new Serializer();
            serializer.Serialize(outputStream, specFileModel);
        }
    }
}
