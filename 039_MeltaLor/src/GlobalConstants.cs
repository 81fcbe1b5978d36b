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
    }
}
