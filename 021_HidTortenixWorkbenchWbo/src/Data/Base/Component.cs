/*
 * Base for components; it holds the description given at construction, which stays settable.
 */
namespace Hid.Tortenix.Workbench.Wbo.Data.Base
{
    internal abstract class Component : IComponent
    {
        public string Description { get; set; }

        protected Component(string description) => Description = description;
    }
}
