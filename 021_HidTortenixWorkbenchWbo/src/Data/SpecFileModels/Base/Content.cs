/*
 * Content section shared by all spec models: archive type, package description and the typed list
 * of items. Each subclass decides whether ArchiveType keeps a value.
 */
using System.Collections.Generic;
using Hid.Tortenix.Workbench.Wbo.Data.Enum;

namespace Hid.Tortenix.Workbench.Wbo.Data.SpecFileModels.Base
{
    internal abstract class Content<TItem> where TItem : ContentItem
    {
        public abstract ArchiveType ArchiveType { get; set; }
        public string PackageDescription { get; set; }
        public List<TItem> Files { get; set; }
    }
}
