namespace Hid.Tortenix.Workbench.Wbo.Data.Base
{
    /// <summary>
    /// Interface that represents a component in the wbo archive
    /// </summary>
    public interface IComponent
    {
        /// <summary>
        /// The description of this component
        /// </summary>
        string Description { get; }
    }
}
