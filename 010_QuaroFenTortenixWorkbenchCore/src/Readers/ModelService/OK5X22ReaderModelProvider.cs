/*
 * Builds a model for Aviator-platform readers whose names contain "5122" or "5422". It chooses the
 * model class from the name and from whether the reader is contactless. The contactless test uses
 * the name alone on Windows, or when the name contains "CL". On other systems it sends a fixed
 * PC/SC command up to twice and checks for an 18-byte success reply. A PcScException during this
 * probing gives NotRecognizedQuaroFenReaderModel. Any other exception reaches the caller.
 */
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ModelService
{
    internal class OK5X22ReaderModelProvider : BaseConcreteModelProvider
    {

        //All checks are done using name with Contains method because people can play with reader name

        private const string OK5122NameIdentifier = "5122";
        /// <summary>
        /// Name fragments are matched with Contains and OrdinalIgnoreCase, so they may appear
        /// anywhere in the reader name.
        /// </summary>
        private const string OK5422NameIdentifier = "5422";
        private const string DualNameIdentifier = "Dual";
        /// <summary>
        /// Two letters matched as a substring, so any name containing "cl" in any case counts as
        /// contactless.
        /// </summary>
        private const string CLNameIdentifier = "CL";


        
        /// <summary>
        /// Used only to ask whether the process runs on Windows, which decides how
        /// IsContactlessReader works.
        /// </summary>
        private readonly AppEnvironmentInformationProvider _appEnvironmentInformationProvider;

        public OK5X22ReaderModelProvider(AppEnvironmentInformationProvider appEnvironmentInformationProvider)
        {
            _appEnvironmentInformationProvider = Guard.ThrowIf.ArgumentIsNull(appEnvironmentInformationProvider, nameof(appEnvironmentInformationProvider));
        }

        /// <summary>
        /// Chooses the model from the name and from whether the reader is contactless. Unknown
        /// names and PC/SC failures give NotRecognizedQuaroFenReaderModel.
        /// </summary>
        public override BaseReaderModel GetModel(string readerName, string serialNumber,
                                                 ICommunicationProvider communicationProvider,
                                                 IReaderApisFactory readerApiFactory,
                                                 IReaderCapabilitiesFactory capabilitiesFactory)
        {
            // The Aviator API is created before the try block, so the NotRecognized fallback can
            // wrap the same API instance.
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);
            var api = readerApiFactory.CreateAviatorReaderApi(readerName, communicationProvider);


            try
            {
                //On Windows OS reader name property always contain "CL" but on other operating system we need to check it by pcsc command
                var isContactlessReader = IsContactlessReader(readerName, api);

                // The 5422 test comes first and ignores "Dual", so "OK5422 Dual" becomes an OK5422
                // model. A name holding both "5122" and "5422" also goes here.
                if (IsOK5422Reader(readerName))
                {
                    return !isContactlessReader ? new OK5422ReaderModel(api, capabilitiesFactory, serialNumber) : new OK5422CLReaderModel(api, capabilitiesFactory, serialNumber);
                }

                if (IsOK5122Reader(readerName))
                {
                    return !isContactlessReader ? new OK5122ReaderModel(api, capabilitiesFactory, serialNumber) : new OK5122CLReaderModel(api, capabilitiesFactory, serialNumber);
                }

                // Reached only when the name has "5122" and "Dual", because IsOK5122Reader
                // excludes "Dual". For example, "OK5122 Dual CL" gives OK5122CLDualReaderModel.
                if (IsOK5122DualReader(readerName))
                {
                    return !isContactlessReader ? new OK5122DualReaderModel(api, capabilitiesFactory, serialNumber) : new OK5122CLDualReaderModel(api, capabilitiesFactory, serialNumber);
                }

            }
            catch (PcScException)
            {
                //Possibly if the reader is not callable due to high load of execution, simply return NotRecognizedQuaroFenReaderModel.
            }
          
            // Reached when no name test matched or when the PC/SC probe threw PcScException.
            return new NotRecognizedQuaroFenReaderModel(api);
        }

        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName,
                                          ICommunicationProvider communicationProvider)
        {
            Guard.ThrowIf.ArgumentIsNull(readerName, nameof(readerName));
            // Needs the HID vendor value, the Aviator platform and either name fragment. A null
            // name throws from the guard.
            return vendorName == VendorName.HID
                   && readerPlatform == ReaderPlatform.Aviator
                   && (readerName.Contains(OK5122NameIdentifier, System.StringComparison.OrdinalIgnoreCase)
                   || readerName.Contains(OK5422NameIdentifier, System.StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsOK5422Reader(string readerName)
        {
            return readerName.Contains(OK5422NameIdentifier, System.StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsOK5122Reader(string readerName)
        {
            return readerName.Contains(OK5122NameIdentifier, System.StringComparison.OrdinalIgnoreCase) &&
                   !readerName.Contains(DualNameIdentifier, System.StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsOK5122DualReader(string readerName)
        {
            return readerName.Contains(OK5122NameIdentifier, System.StringComparison.OrdinalIgnoreCase) &&
                   readerName.Contains(DualNameIdentifier, System.StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsContactlessCheckViaPcscName(string readerName)
        {
            return readerName.Contains(CLNameIdentifier, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// On Windows the name alone decides. Elsewhere a name with "CL" returns true at once, and
        /// only names without it trigger the PC/SC round trips.
        /// </summary>
        private bool IsContactlessReader(string readerName, IReaderApi api)
        {
            var isContactlessViaPcscName = IsContactlessCheckViaPcscName(readerName);
            //If the name contains CL the reader is always CL, its faster and enough to do pcsc commands only relevant for linux and mac
            if (_appEnvironmentInformationProvider.IsWindows() || isContactlessViaPcscName)
            {
                return isContactlessViaPcscName;
            }
            
            //Do additional pcsc commands
            return CheckCLViaPcscCommand(api);
        }

        /// <summary>
        /// Five fixed command bytes sent as a custom request by CheckCLViaPcscCommand.
        /// </summary>
        private static readonly byte[] GetRandx16 = new byte[] {0xFF, 0x72, 0x00, 0x44, 0x00};

        private static bool CheckCLViaPcscCommand(IReaderApi api)
        {
            // Two attempts. The method returns true on the first success and false only if both
            // replies fail the check.
            for (var i=0; i<2; i++)
            {
                var request = api.RequestsFactory.CreateCustomRequest(GetRandx16, null);
                api.SendRequest(request);
                var response = request.GetRawResponse();
                // Success needs exactly 18 bytes ending in the ISO 7816 status word 0x90 0x00,
                // which is 16 data bytes plus 2 status bytes. A 2-byte error reply or a reply with
                // another status counts as a failure.
                if (response.Length == 18 && response[response.Length - 2] == 0x90 && response[response.Length - 1] == 0x00)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
