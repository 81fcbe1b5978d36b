namespace EvraLin
{
    /// <summary>
    /// Fixed captions the report shows.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Caption of the slowest-image symbology list when none of its codes is selected.
        /// </summary>
        public const string SLOWEST_IMAGE_NO_SYMBOLOGY_SELECTED = "No Symbology Selected";
    }
}
