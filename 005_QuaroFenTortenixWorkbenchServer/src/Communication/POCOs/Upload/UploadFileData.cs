/*
 * Describes one Apollo component of a firmware archive for upload screens. The constructor copies
 * the component's version and description and maps its ApolloFileType to a display type name.
 * Several file types share one name. For example, SeProcessorCoreSt25 and SeProcessorCoreSt31 both
 * become "SeProcessorCore", while SeProcessorCoreSt33 keeps its own. Any type not listed throws
 * NotSupportedException, which makes the constructor fail. Type and CurrentVersion are fixed at
 * construction, and only Description can be changed afterwards.
 */
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using Hid.Tortenix.Workbench.Wbo.Data.Apollo;
using System;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.POCOs.Upload
{
    public class UploadFileData
    {
        public string Type { get; }
        public string CurrentVersion { get; }
        public string Description { get; set; }

        public UploadFileData(IApolloComponent file)
        {
            Type = GetFileTypeName(file.ApolloFileType);
            CurrentVersion = file.Version;
            Description = file.Description;
        }

        private static string GetFileTypeName(ApolloFileType apolloFileType) => apolloFileType switch
        {
            ApolloFileType.CoreSt31 => "Core",
            ApolloFileType.CoreSt33 => "CoreSt33",
            ApolloFileType.SeProcessorCoreSt25 => "SeProcessorCore",
            ApolloFileType.SeProcessorCoreSt31 => "SeProcessorCore",
            ApolloFileType.SeProcessorCoreSt33 => "SeProcessorCoreSt33",
            ApolloFileType.SeProcessorAssembliesSt25 => "SeProcessorAssemblies",
            ApolloFileType.SeProcessorAssembliesSt31Or33 => "SeProcessorAssemblies",
            ApolloFileType.Configuration => "Configuration",
            ApolloFileType.CustomCommands => "CustomCommands",
            ApolloFileType.SeProcessorLoaderUpdater => "SeProcessorLoaderUpdater",
            ApolloFileType.Ble => "Ble",
            _ => throw new NotSupportedException($"Application doesn't support file type: {apolloFileType}")
        };
    }
}
