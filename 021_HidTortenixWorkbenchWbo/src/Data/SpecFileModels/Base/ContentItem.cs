/*
 * Base for spec entries, carrying only the per-item description.
 */
namespace Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base
{
    internal abstract class ContentItem
    {
        public string Description { get; set; }
    }
}
