namespace EvraLin
{
    /// <summary>
    /// Ids at 1000001 and above sit outside the normal parameter number range, so program specific
    /// barcodes can be filtered from the parameter list by value.
    /// </summary>
    public class SpecificBarcode
    {

        // Constants for removing program specific barcodes from the parameter list
        public const int DEFAULT_BARCODE = 1000001;
        public const int ENABLE_PARAM_BARCODE = 1000002;
        public const int DISABLE_PARAM_BARCODE = 1000003;
        public const int FACTORY_DEFAULT_BARCODE = 1000004;
        public const int CUSTOM_FACTORY_DEFAULTS_BARCODE = 1000005;
        public const int CS4070_BLUETOOTH_PROFILE = 1303;
    }
}
