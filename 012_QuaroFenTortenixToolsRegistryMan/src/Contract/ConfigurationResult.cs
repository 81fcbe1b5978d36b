/*
 * One configuration item's name, integer value and status, as the tool returns it.
 */
namespace QuaroFen.Tortenix.Tools.RegistryManipulator.Contract
{
    public struct ConfigurationResult
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public StatusCode Status { get; set; }
    }
}
