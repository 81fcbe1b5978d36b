/*
 * Holds result codes for remote scanner management, with a sentinel at -1 and results counted from
 * 0. AttributeListInvalid through XmlConfigurationFileReadError continue the count from 29 to 45,
 * so each of them is a distinct code.
 */
namespace NGScannerCommunication {

   /// <summary>
   /// Result codes of remote scanner management operations
   /// </summary>
   public enum RSMStatus {
      /// <summary>
      /// The default value of this enum, including any unset field, is 0, which is Succeeded and
      /// not Default.
      /// </summary>
      Default = -1,
      Succeeded,
      RegistrationFailed,
      NoScannersFound,
      DiscoveryFailed,
      UnknownErrorOccurred,
      Cancelled,
      HostNotRegistered,
      ParameterValidationFailure,
      ConnectionFailure,
      FirmwareUpdateFailure,
      ScnrDisconnDuringFWUpdate,
      InvalidIPAddressRange,
      ScannerNotFound,
      ScannerSearchError,
      FileChecksumError,
      FileNotFound,
      FirmwareAlreadyResident,
      FirmwareDownloadAlreadyUnderway,
      FirmwareUnknown,
      WMIGenericFailure,
      RSMDriverCorrupted,
      XMLReaderExceptionOccurred,
      MethodNotSupported,
      ConfigurationBlockedDuringFirmwareUpdate,
      OperationTimedOut,
      PropertyNotSupported,
      CoreScannerGenericError,
      PluginNotFound,
      PluginIncompatible,
      // Names the callers use; an alias is another spelling of a member above.
      AttributeListInvalid,
      CommunicationFailure,
      ContactServer,
      EntrusionError,
      FailedGetScannerAttributes,
      FailedToOpenCommunicationChannel,
      InvalidConfigName,
      ParameterInvalid,
      Ready,
      RequestAttributeNotListed,
      RSMError,
      RSMUpdateCompletedPrevalidationPassed,
      RSMUserInterrupted,
      ScannerCommunicationError,
      ScannerConfigurationFileReadError,
      ScannerDataInvalid,
      XmlConfigurationFileReadError,
      /// <summary>
      /// NoError through SUCCESS all equal 0. Any of them compares equal to Succeeded, and
      /// converting 0 to text may yield any of these names.
      /// </summary>
      NoError = Succeeded,
      OK = Succeeded,
      RSM_STATUS_SUCCESS = Succeeded,
      RSM_SUCCESS = Succeeded,
      RSMOk = Succeeded,
      Success = Succeeded,
      SUCCESS = Succeeded,
   }
}
