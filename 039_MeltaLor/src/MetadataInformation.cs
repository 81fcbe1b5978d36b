namespace MeltaLor
{
    /// <summary>
    /// Firmware details attached to an application update entry.
    /// </summary>
    public class MetadataInformation
    {
        public MetadataInformation()
        { 
        
        }

        /// <summary>
        /// Property specifies a firmware file associated with the application update file.
        /// </summary>
        public bool IsFirmwareFile
        {
            get;
            set;
        } 

        /// <summary>
        /// Name of the associated firmware file.
        /// </summary>
        public string FirmwareFileName
        {
            get;
            set;
        }
        
        /// <summary>
        /// Hash of the associated firmware file.
        /// </summary>
        public string FirmwareFileHash
        {
            get;
            set;
        }
    }
}
