using System;
using System.Collections.Generic;
using Hid.Tortenix.Workbench.Wbo.Data.Apollo;
using Hid.Tortenix.Workbench.Wbo.Data.Aurora;

namespace Hid.Tortenix.Workbench.Wbo.Data
{
    /// <summary>
    /// Interface for entire wbo archive
    /// </summary>
    public interface IWboArchive : IDisposable
    {
        /// <summary>
        /// The spec file component of the wbo archive
        /// </summary>
        ISpecFile SpecFile { get; }
        
        /// <summary>
        /// Gets all the apollo components in this wbo
        /// </summary>
        /// <returns>List of apollo components</returns>
        IList<IApolloComponent> GetApolloFiles();
        
        /// <summary>
        /// Gets all the aurora components in this wbo
        /// </summary>
        /// <returns>List of aurora components</returns>
        IList<IAuroraComponent> GetAuroraFiles();
    }
}
