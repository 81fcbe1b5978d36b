using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using Hid.Tortenix.Workbench.Wbo.Data;
using Hid.Tortenix.Workbench.Wbo.Data.Aurora;
using Hid.Tortenix.Workbench.Wbo.Data.Enum;
using Hid.Tortenix.Workbench.Wbo.Data.Factories;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Aurora;

namespace Hid.Tortenix.Workbench.Wbo.Builders
{
    /// <summary>
    /// Builder class for aurora firmware updates
    /// </summary>
    public class AuroraWboArchiveBuilder
    {
        /// <summary>
        /// The builder all public methods forward to; it owns the component list and the spec file
        /// for this package.
        /// </summary>
        private readonly AuroraArchiveBuilder _builder;

        /// <summary>
        /// Constructs a new <see cref="AuroraWboArchiveBuilder"/> object.
        /// </summary>
        public AuroraWboArchiveBuilder()
        {
            _builder = new AuroraArchiveBuilder();
        }

        /// <summary>
        /// Adds a firmware component to the wbo 
        /// </summary>
        /// <param name="manifestFilePath">File path that contains the manifest file for the firmware component</param>
        /// <param name="componentBuilderFunc">A function to configure a firmware component to be added to the wbo</param>
        /// <param name="description">A description for the firmware component that will be added to the package to represent this specific firmware component</param>
        /// <returns>this <see cref="AuroraWboArchiveBuilder"/> object</returns>
        public AuroraWboArchiveBuilder AddFirmwareComponent(string manifestFilePath, Func<IAuroraWboFirmwareComponentBuilder<string>, IAuroraWboFirmwareComponentBuilder<string>> componentBuilderFunc, string description = "")
        {
            _builder.AddFirmwareComponent(manifestFilePath, componentBuilderFunc, description);
            return this;
        }

        /// <summary>
        /// Adds a configuration component to the wbo 
        /// </summary>
        /// <param name="manifestFilePath">File path that contains the manifest file for the configuration component</param>
        /// <param name="componentBuilderFunc">A function to configure a configuration component to be added to the wbo</param>
        /// <param name="description">A description for the configuration component that will be added to the package to represent this specific configuration component</param>
        /// <returns>this <see cref="AuroraWboArchiveBuilder"/> object</returns>
        public AuroraWboArchiveBuilder AddConfigurationComponent(string manifestFilePath, Func<IAuroraWboConfigurationComponentBuilder<string>, IAuroraWboConfigurationComponentBuilder<string>> componentBuilderFunc, string description = "")
        {
            _builder.AddConfigurationComponent(manifestFilePath, componentBuilderFunc, description);
            return this;
        }

        /// <summary>
        /// Adds a firmware component to the wbo 
        /// </summary>
        /// <param name="manifestStream">A <see cref="Stream"/> to contain the manifest file for the firmware component</param>
        /// <param name="componentBuilderFunc">A function to configure a firmware component to be added to the wbo</param>
        /// <param name="description">A description for the firmware component that will be added to the package to represent this specific firmware component</param>
        /// <returns>this <see cref="AuroraWboArchiveBuilder"/> object</returns>
        public AuroraWboArchiveBuilder AddFirmwareComponent(Stream manifestStream, Func<IAuroraWboFirmwareComponentBuilder<Stream>, IAuroraWboFirmwareComponentBuilder<Stream>> componentBuilderFunc, string description = "")
        {
            _builder.AddFirmwareComponent(manifestStream, componentBuilderFunc, description);
            return this;
        }

        /// <summary>
        /// Adds a configuration component to the wbo 
        /// </summary>
        /// <param name="manifestStream">A <see cref="Stream"/> to contain the manifest file for the configuration component</param>
        /// <param name="componentBuilderFunc">A function to configure a configuration component to be added to the wbo</param>
        /// <param name="description">A description for the configuration component that will be added to the package to represent this specific configuration component</param>
        /// <returns>this <see cref="AuroraWboArchiveBuilder"/> object</returns>
        public AuroraWboArchiveBuilder AddConfigurationComponent(Stream manifestStream, Func<IAuroraWboConfigurationComponentBuilder<Stream>, IAuroraWboConfigurationComponentBuilder<Stream>> componentBuilderFunc, string description = "")
        {
            _builder.AddConfigurationComponent(manifestStream, componentBuilderFunc, description);
            return this;
        }

        /// <summary>
        /// Provide an overall description about the package that will be stored in the spec file
        /// </summary>
        /// <param name="packageDescription">The description for this package</param>
        /// <returns>this <see cref="AuroraWboArchiveBuilder"/> object</returns>
        public AuroraWboArchiveBuilder AddPackageDescription(string packageDescription)
        {
            _builder.AddPackageDescription(packageDescription);
            return this;
        }

        /// <summary>
        /// Constructs the wbo
        /// </summary>
        /// <param name="outputStream">The stream to output the constructed wbo to</param>
        public void Build(Stream outputStream)
        {
            _builder.Build(outputStream);
        }

        /// <summary>
        /// Aurora form of the generic builder: each component is a manifest plus typed content
        /// files, and the spec file lists their checksums.
        /// </summary>
        internal class AuroraArchiveBuilder : BaseArchiveBuilder<AuroraContent, AuroraContentItem, AuroraComponent, AuroraSpecFileModel>
        {
            public AuroraArchiveBuilder() : base(ArchiveType.AuroraUpdate) { }
            
            public void AddFirmwareComponent(string manifestFilePath, Func<IAuroraWboFirmwareComponentBuilder<string>, IAuroraWboFirmwareComponentBuilder<string>> componentBuilderFunc, string description = "")
            {
                // The cast holds because the lambda argument is always the concrete builder
                // created in AddComponent, which returns itself from every call.
                AddComponent(manifestFilePath, args => (AuroraWboComponentBuilderFilePath)componentBuilderFunc(args), AuroraContentItemType.Firmware, description);
            }
            
            public void AddConfigurationComponent(string manifestFilePath, Func<IAuroraWboConfigurationComponentBuilder<string>, IAuroraWboConfigurationComponentBuilder<string>> componentBuilderFunc, string description = "")
            {
                AddComponent(manifestFilePath, args => (AuroraWboComponentBuilderFilePath)componentBuilderFunc(args), AuroraContentItemType.Configuration, description);
            }
            
            public void AddFirmwareComponent(Stream manifestStream, Func<IAuroraWboFirmwareComponentBuilder<Stream>, IAuroraWboFirmwareComponentBuilder<Stream>> componentBuilderFunc, string description = "")
            {
                AddComponent(manifestStream, args => (AuroraWboComponentBuilderFileStream)componentBuilderFunc(args), AuroraContentItemType.Firmware, description);
            }
            
            public void AddConfigurationComponent(Stream manifestStream, Func<IAuroraWboConfigurationComponentBuilder<Stream>, IAuroraWboConfigurationComponentBuilder<Stream>> componentBuilderFunc, string description = "")
            {
                AddComponent(manifestStream, args => (AuroraWboComponentBuilderFileStream)componentBuilderFunc(args), AuroraContentItemType.Configuration, description);
            }

            private void AddComponent(string manifestFilePath, Func<AuroraWboComponentBuilderFilePath, AuroraWboComponentBuilderFilePath> componentBuilderFunc, AuroraContentItemType supportedContentType, string description = "")
            {
                // At most one firmware and one configuration component per package; a second of
                // the same type throws before anything is built, so the list stays unchanged.
                if (Files.Any(f => f.Type == supportedContentType))
                {
                    throw new NotSupportedException($"Only one {supportedContentType} is supported");
                }
                
                var auroraFirmware = new AuroraComponent(manifestFilePath, supportedContentType, description);
                var auroraWboComponentBuilderFilePath = new AuroraWboComponentBuilderFilePath();
                
                // The caller's function fills the builder; the returned builder's Contents is
                // read, so a function that returns a different instance decides what gets added.
                var wboContent = componentBuilderFunc(auroraWboComponentBuilderFilePath);

                // Contents keep the order the caller added them in, and that order is used for
                // both the spec file and the archive entries.
                foreach ((string filePath, AuroraFileType auroraFileType, string version) in wboContent.Contents)
                {
                    auroraFirmware.AddComponentContent(filePath, version, auroraFileType);
                }

                Files.Add(auroraFirmware);
            }

            /// <summary>
            /// Same rules as the file path overload, with streams in place of paths.
            /// </summary>
            private void AddComponent(Stream manifestStream, Func<AuroraWboComponentBuilderFileStream, AuroraWboComponentBuilderFileStream> componentBuilderFunc, AuroraContentItemType supportedContentType, string description = "")
            {
                if (Files.Any(f => f.Type == supportedContentType))
                {
                    throw new NotSupportedException($"Only one {supportedContentType} is supported");
                }

                var auroraFirmware = new AuroraComponent(manifestStream, supportedContentType, description);
                var auroraWboComponentBuilderFilePath = new AuroraWboComponentBuilderFileStream();
                
                var wboContent = componentBuilderFunc(auroraWboComponentBuilderFilePath);

                foreach ((Stream file, AuroraFileType auroraFileType, string version) in wboContent.Contents)
                {
                    auroraFirmware.AddComponentContent(file, version, auroraFileType);
                }

                Files.Add(auroraFirmware);
            }

            /// <summary>
            /// Each component writes its manifest first and then its content files, under the names
            /// also recorded in the spec file, so the names must match what ConvertFile writes.
            /// </summary>
            protected override void SaveFilesInArchive(ZipArchive newArchive)
            {
                foreach (var component in Files)
                {
                    AddEntryToPackage(newArchive, component.ManifestFileName, () => component.GetManifest());
                    foreach (var content in component.Contents)
                    {
                        AddEntryToPackage(newArchive, content.FileName, () => content.GetContent());
                    }
                }
            }

            /// <summary>
            /// The content function is only called here, once the entry exists, and both streams
            /// are disposed after the copy so the entry is closed before the next one is created.
            /// </summary>
            private static void AddEntryToPackage(ZipArchive newArchive, string entryName, Func<Stream> getContent)
            {
                var entry = newArchive.CreateEntry(entryName);

                // The source stream from GetContent is disposed after copying, so a caller's
                // stream cannot be reused after Build.
                using var sourceStream = getContent();
                using var destinationStream = new StreamWriter(entry.Open());
                sourceStream.CopyTo(destinationStream.BaseStream);
            }

            /// <summary>
            /// Checksums are computed from the same components that SaveFilesInArchive writes, so
            /// the spec file describes exactly the files in the archive.
            /// </summary>
            protected override AuroraContentItem ConvertFile(AuroraComponent component)
            {
                return new AuroraContentItem
                {
                    ManifestFileName = component.ManifestFileName,
                    Description = component.Description,
                    ManifestChecksum = component.GetManifestChecksum(),
                    Type = component.Type,
                    Contents = component.Contents.Select(f => new AuroraContentFileItem
                    {
                        FileName = f.FileName,
                        AuroraFileType = f.AuroraFileType,
                        Version = f.Version,
                        Checksum = f.GetChecksum()
                    }).ToList()
                };
            }
            
            internal class AuroraWboComponentBuilderFilePath : AuroraWboComponentBuilder<string>
            {
                public AuroraWboComponentBuilderFilePath() { }
            }
            
            internal class AuroraWboComponentBuilderFileStream : AuroraWboComponentBuilder<Stream>
            {
                public AuroraWboComponentBuilderFileStream() { }
            }
            
            /// <summary>
            /// One builder class serves both the firmware and configuration interfaces; which
            /// methods a caller can reach depends on the interface it is handed.
            /// </summary>
            internal class AuroraWboComponentBuilder<TFile> : IAuroraWboFirmwareComponentBuilder<TFile>, IAuroraWboConfigurationComponentBuilder<TFile>
            {
                private readonly List<(TFile FilePath, AuroraFileType auroraFileType, string Version)> _contents;

                public AuroraWboComponentBuilder()
                {
                    _contents = new List<(TFile, AuroraFileType, string)>();
                }

                private void AddComponentItem(TFile fileData, AuroraFileType auroraFileType, string version = "")
                {
                    // Each file type may appear only once per component; for example, calling
                    // AddCoreFirmware twice throws on the second call.
                    if (_contents.Exists(c => c.auroraFileType == auroraFileType))
                    {
                        throw new NotSupportedException("Cannot add multiple files the same type");
                    }

                    _contents.Add((fileData, auroraFileType, version));
                }

                public List<ValueTuple<TFile, AuroraFileType, string>> Contents => _contents;

                public IAuroraWboFirmwareComponentBuilder<TFile> AddCoreFirmware(TFile coreFirmwareData,
                    string version = "")
                {
                    return AddFirmwareItem(coreFirmwareData, AuroraFileType.Core, version);
                }

                /// <summary>
                /// The SE firmware and its assemblies are added together under the same version, so
                /// a component never holds one without the other, unless the second add throws
                /// after the first has succeeded.
                /// </summary>
                public IAuroraWboFirmwareComponentBuilder<TFile> AddSeFirmware(TFile seFirmwareData,
                    TFile seAssembliesData, string version = "")
                {
                    return AddFirmwareItem(seFirmwareData, AuroraFileType.SeFirmware, version)
                        .AddFirmwareItem(seAssembliesData, AuroraFileType.SeAssemblies, version);
                }

                public IAuroraWboFirmwareComponentBuilder<TFile> AddBleFirmware(TFile bleFirmwareData,
                    string version = "")
                {
                    return AddFirmwareItem(bleFirmwareData, AuroraFileType.Ble, version);
                }

                private AuroraWboComponentBuilder<TFile> AddFirmwareItem(TFile fileData,
                    AuroraFileType auroraFileType,
                    string version = "")
                {
                    AddComponentItem(fileData, auroraFileType, version);

                    return this;
                }

                public IAuroraWboConfigurationComponentBuilder<TFile> AddConfigurationItem(TFile fileData,
                    string version = "")
                {
                    // Configuration files are stored with type Unknown, so a configuration
                    // component can hold only one file.
                    AddComponentItem(fileData, AuroraFileType.Unknown, version);

                    return this;
                }
            }
        }
    }
}
