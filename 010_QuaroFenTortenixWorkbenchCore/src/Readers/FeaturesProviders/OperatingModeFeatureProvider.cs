/*
 * Reads and writes the reader's operating mode as one byte, converted to and from the
 * OperatingMode enum. Both directions pass the value through ThrowIf.EnumIsNotDefined, then
 * exchange a single-byte payload with the reader.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class OperatingModeFeatureProvider : BaseFeatureProvider<OperatingMode>
    {
        public OperatingModeFeatureProvider(IReaderApi readerApi) :base(readerApi) { }

        public override OperatingMode GetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreateOperatingModeGetRequest();
            ReaderApi.SendRequest(request);
            byte operatingModeRaw = request.CheckAndDecodeResponse().GetValue().First();
            // The raw byte is cast to OperatingMode and checked before it is returned. The name
            // "operatingMode" is what gets reported for this value.
            ThrowIf.EnumIsNotDefined((OperatingMode)operatingModeRaw, "operatingMode");
            return (OperatingMode)operatingModeRaw;
        }

        public override void SetFeature(OperatingMode value)
        {
            // The check runs before the request is built, so it comes ahead of any traffic to the
            // reader.
            ThrowIf.EnumIsNotDefined(value, nameof(value));
            IRequest request = ReaderApi.RequestsFactory.CreateOperatingModeSetRequest(new[] { (byte)(value) });
            ReaderApi.SendRequest(request);
            request.CheckAndDecodeResponse();
        }
    }
}
