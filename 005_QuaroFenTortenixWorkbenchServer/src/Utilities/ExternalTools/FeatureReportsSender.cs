namespace QuaroFen.Tortenix.Workbench.Server.Utilities.ExternalTools
{
    using System;
    using System.IO;
    using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
    using ProcessHelper;

    /// <summary>
    /// Internal tool to send feature reports to an Tortenix reader.
    /// </summary>
    /// <seealso cref="IFeatureReportsSender" />
    internal class FeatureReportsSender : IFeatureReportsSender
    {
        private const string BackendFolderName = "backend";
        private const string AppName = "FeatureReportsSender";

        private readonly IAppEnvironmentInformationProvider _appEnvironment;
        private readonly IAdminProcessRunner _processRunner;

        /// <summary>
        /// A folder of this user's own (only its owner may write in it) made in the temp folder on
        /// first use, so no other user can put another program in place of the one run as admin.
        /// </summary>
        private readonly Lazy<string> _privateTempFolderPath = new Lazy<string>(() => Directory.CreateTempSubdirectory().FullName);

        private string MainBackendFolderPath => _appEnvironment.GetCurrentDirectoryPath();

        private string TempBackendFolderPath => Path.Combine(_privateTempFolderPath.Value, BackendFolderName);

        /// <summary>
        /// On Linux the helper runs from a copy in a private folder under the temp folder instead of
        /// the application directory, so Initialize must have run before Execute there.
        /// </summary>
        private string BackendFolderPath => _appEnvironment.IsLinux() ? TempBackendFolderPath : MainBackendFolderPath;

        /// <summary>
        /// Only Windows gets the ".exe" suffix; on Linux and other platforms the bare name is used.
        /// </summary>
        private string ExecutablePath => Path.Combine(BackendFolderPath, AppName) + (_appEnvironment.IsWindows() ? ".exe" : "");

        public FeatureReportsSender(IAppEnvironmentInformationProvider appEnvironment,
                                    IAdminProcessRunnerFactory processRunnerFactory)
        {
            _appEnvironment = appEnvironment ?? throw new ArgumentNullException(nameof(appEnvironment));
            if (processRunnerFactory == null)
            {
                throw new ArgumentNullException(nameof(processRunnerFactory));
            }

            _processRunner = processRunnerFactory.CreateAdminProcessRunner();
        }

        /// <summary>
        /// Arguments go in a fixed order: serial number (null becomes empty), then the enum names
        /// of the mode and state. The return value is whatever the admin runner reports for the
        /// helper.
        /// </summary>
        public int Execute(string readerSerialNumber, ApolloModeAction operatingMode, EemState eemState) => _processRunner.ExecuteProcess(
            ExecutablePath,
            new[] { readerSerialNumber ?? "", $"{operatingMode}", $"{eemState}" });

        /// <summary>
        /// Only does work on Linux. Any stale copy is deleted first, so files removed from the main
        /// folder do not linger in the temp copy.
        /// </summary>
        public void Initialize()
        {
            if (!_appEnvironment.IsLinux())
            {
                return;
            }

            if (TempBackendFolderExists())
            {
                EraseTempBackendFolder();
            }

            CopyBackendToTempFolder();
        }

        private bool TempBackendFolderExists() => Directory.Exists(TempBackendFolderPath);

        private void EraseTempBackendFolder()
        {
            Directory.Delete(TempBackendFolderPath, true);
        }

        private void CopyBackendToTempFolder()
        {
            // copy backend folder content to temp backend folder, considering that some files have been deleted in the update
            foreach (var dirPath in Directory.GetDirectories(MainBackendFolderPath, "*", SearchOption.AllDirectories))
            {
                // Paths are rebased by plain substring replacement, so every occurrence of the
                // main folder path inside a path is replaced, not only the prefix.
                Directory.CreateDirectory(dirPath.Replace(MainBackendFolderPath, TempBackendFolderPath, StringComparison.CurrentCulture));
            }

            foreach (var newPath in Directory.GetFiles(MainBackendFolderPath, "*.*", SearchOption.AllDirectories))
            {
                // Existing files are overwritten; directories were created first so each target
                // folder exists before its files are copied.
                File.Copy(newPath, newPath.Replace(MainBackendFolderPath, TempBackendFolderPath, StringComparison.CurrentCulture), true);
            }
        }
    }
}
