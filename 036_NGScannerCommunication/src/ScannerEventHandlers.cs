/*
 * Declares the delegate types for scanner events. Each one takes the raising object and an
 * argument whose type matches the delegate's name. There are separate types for progress, for RSM
 * and SPCI completion, and for barcode and discovery notices. Because they are distinct types, a
 * delegate instance of one type can't be stored in an event declared with another, even though all
 * of them share the same two-parameter shape.
 */
namespace NGScannerCommunication {

   public delegate void ActivateNewFirmwareProgressChangedEventHandler(object sender, ActivateNewFirmwareProgressChangedEventArgs e);

   public delegate void ConfigureSPCIScannerProgressChangedEventHandler(object sender, ConfigureSPCIScannerProgressChangedEventArgs e);

   public delegate void ConfigureScannersProgressChangedEventHandler(object sender, ConfigureScannersProgressChangedEventArgs e);

   public delegate void GetScannerConfigurationsProgressChangedEventHandler(object sender, GetScannerConfigurationsProgressChangedEventArgs e);

   public delegate void GetScannerModelsProgressChangedEventHandler(object sender, GetScannerModelsProgressChangedEventArgs e);

   public delegate void GetScannersProgressChangedEventHandler(object sender, GetScannersProgressChangedEventArgs e);

   public delegate void RSMAsyncCompletedEventHandler(object sender, RSMAsyncCompletedEventArgs e);

   public delegate void RSMScannerBarcodeEventHandler(object sender, RSMScannerBarcodeDataArgs e);

   public delegate void RSMScannerDiscoveryEventHandler(object sender, RSMScannerDiscoveryArgs e);

   public delegate void SPCIAsyncCompletedEventHandler(object sender, SPCIAsyncCompletedEventArgs e);

   public delegate void UpdateFirmwareProgressChangedEventHandler(object sender, UpdateFirmwareProgressChangedEventArgs e);
}
