/*
 * Turns a parsed core spec model into a SpecFile, or creates a new one for a given archive type
 * and version.
 */
using System;
using EnumsNET;
using Hid.Tortenix.Workbench.Wbo.Data.Enum;
using Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels;

namespace Hid.Tortenix.Workbench.Wbo.Data.Factories
{
    internal class SpecFileFactory
    {
        public static ISpecFile LoadSpecFile(CoreSpecFileModel specFileModel)
        {
            return new SpecFile()
            {
                Version = Enums.Parse<SpecFileVersion>(specFileModel.Version, false, EnumFormat.Description),
                Type = specFileModel.Content.ArchiveType,
                PackageDescription = specFileModel.Content.PackageDescription
            };
        }

        /// <summary>
        /// PackageDescription stays null here.
        /// </summary>
        public static SpecFile CreateSpecFile(ArchiveType archiveType, SpecFileVersion specFileVersion)
        {
            return new SpecFile
            {
                Type = archiveType,
                Version = specFileVersion
            };
        }
    }
}
