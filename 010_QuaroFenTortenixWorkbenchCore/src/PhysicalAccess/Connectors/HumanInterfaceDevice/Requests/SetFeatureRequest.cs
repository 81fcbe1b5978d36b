/*
 * Sends the subclass's Request bytes as a Set Feature report. A false return from the device
 * becomes an OperationFailedException that names the concrete request type.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    internal abstract class SetFeatureRequest : FeatureRequest, ISetFeatureRequest
    {
        public void SetFeature(IDevice device)
        {
            if (!device.SetFeature(Request))
            {
                throw new Utilities.OperationFailedException("Failed to send " + this.GetType().Name + " Set Feature Report");
            }
        }
    }
}
