namespace VeltaVan
{
    using System.Management;

    /// <summary>
    /// Kinds of operation performed. Values after config are implicit, so firmware is 2, asset_info
    /// 3 and comb 4; inserting a member shifts them.
    /// </summary>
    public enum OperationPerformed : int
    {
        /// <summary>Indicates that no operation was performed.</summary>
        non = 0,
        /// <summary>Indicates that a configuration operation was performed.</summary>
        config = 1,
        /// <summary>Indicates that a firmware operation was performed.</summary>
        firmware, 
        /// <summary>Indicates that an asset information operation was performed.</summary>
        asset_info, 
        /// <summary>Indicates that a combination of operations was performed.</summary>
        comb
    }
}
