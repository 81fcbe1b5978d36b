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
      GenericFailure,
      // Names the callers use; an alias is another spelling of a member above.
      BadPacket,
      ConfigNotSupported,
      CRCError,
      DataTooLong,
      ErrorReadingConfig,
      IncompatibleConfig,
      IncompatibleConfigFromSPCI,
      IncompatibleConfigFromWPCIL,
      NoScanner,
      PacketTimeout,
      RunTimeError,
      ScannerNotFound,
      UnknownError,
      OK = Success,
      SUCCESS = Success,
   }
}
