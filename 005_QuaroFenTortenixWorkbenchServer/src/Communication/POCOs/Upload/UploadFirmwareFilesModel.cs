/*
 * Bundles an archive's Apollo files with its file name and an old-Apollo flag. Files is a deferred
 * Select. Each enumeration builds new UploadFileData objects, so an unsupported file type throws
 * when Files is enumerated, not when the constructor runs.
 */
using Hid.Tortenix.Workbench.Wbo.Data;
using System.Collections.Generic;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.POCOs.Upload
{
    public struct UploadFirmwareFilesModel
    {
        public IEnumerable<UploadFileData> Files { get; set; }
        public string FileName { get; set; }
        public bool IsOldApollo { get; set; }

        public UploadFirmwareFilesModel(IWboArchive archive, string fileName, bool isOldApollo)
        {
            var apolloComponents = archive.GetApolloFiles();
            Files = apolloComponents.Select(f => new UploadFileData(f));
            FileName = fileName;
            IsOldApollo = isOldApollo;
        }
    }
}
