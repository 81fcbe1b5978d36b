/*
 * Sends a copy of Request as a Get Feature report, passing the array by ref, and then hands the
 * resulting array to the subclass's ParseBuffer. A false return from the device throws
 * OperationFailedException.
 */
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    internal abstract class GetFeatureRequest<T> : FeatureRequest, IGetFeatureRequest<T>
    {
        protected abstract T ParseBuffer(byte[] buffer);

        public T GetFeature(IDevice device)
        {
            var request = Request.ToArray();
            if (!device.GetFeature(ref request))
            {
                throw new OperationFailedException("Failed to send " + this.GetType().Name + " Get Feature Report");
            }

            return ParseBuffer(request);
        }
    }
}
