namespace VeltaVan
{
    using System.Collections.Generic;
    using System.Management;

    /// <summary>Represents the information passed back by the RSM for an attribute value get group.</summary>
    public interface IScannerAttributeValues
    {
        /// <summary>Gets the attribute value pair XML response.</summary>
        /// <returns>An attribute value pair XML response.</returns>
        string AttributeValues { get; }

        /// <summary>Gets the attributes that did not apply to the target scanners.</summary>
        /// <returns>A list of attribute numbers.</returns>
        List<int> ExceptionList { get; }

        /// <summary>Gets the attributes that have restricted values.</summary>
        /// <returns>A list of attribute numbers.</returns>
        List<int> ExclusionList { get; }

        /// <summary>Gets the group delay that was applied, if any.</summary>
        /// <returns>A milisecond group delay count.</returns>
        int GroupDelay { get; }

        /// <summary>Gets the group size that was applied, if any.</summary>
        /// <returns>The number of items in the group.</returns>
        int GroupSize { get; }

        /// <summary>Gets the IScanner witht the XML response.</summary>
        /// <returns>An IScanner instance.</returns>
        IScanner Scanner { get; }
    }
}
