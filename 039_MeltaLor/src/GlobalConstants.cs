namespace MeltaLor
{
    /// <summary>
    /// Fixed names shared by the parts.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Folder on a staging flash drive that holds the Staging_Files-* folders.
        /// </summary>
        public const string STAGING_FLASH_DRIVE_STAGING_FILEPATH = "\\Staging Flash Drive Files";

        /// <summary>
        /// Earlier location of that folder, still searched and cleared.
        /// </summary>
        public const string STAGING_FLASH_DRIVE_STAGING_FILEPATH_OLD = "\\Staging Files";

        /// <summary>
        /// Text the configuration search box shows while it holds no search.
        /// </summary>
        public const string SEARCH_BAR_DEFAULT_STRING = "Search for a parameter";

        /// <summary>
        /// Index of the first entry (e.g. the one file a single-selection open dialog returns).
        /// </summary>
        public const int ZERO_VALUE = 0;

        /// <summary>
        /// String/array attributes read together in one privileged request instead of one by one
        /// (GetScanner of a connected scanner). None is known to need it yet.
        /// </summary>
        public static readonly System.Collections.Generic.List<string> SAFE_ARRRAY_PARAMETER_LIST = new System.Collections.Generic.List<string>();
    }
}
