namespace NGScannerCommunication {

   /// <summary>
   /// Result codes of SPCI scanner operations
   /// </summary>
   public enum SPCIStatus {
      /// <summary>
      /// Success is 0, so an unset SPCIStatus reads as Success.
      /// </summary>
      Success,
      FailedToOpenDevice,
      FailedToInitializeSPCI,
      FailedToGetFirmwareVersion,
      SPCIScannerObjectNotValid,
      FailedToGetConfiguration,
      FailedToReadConfigFile,
      ConfigFilepathNotSpecified,
      FailedToConfigureScanner,
      FailedToCloseDevice,
      GenericFailure
   }
}
