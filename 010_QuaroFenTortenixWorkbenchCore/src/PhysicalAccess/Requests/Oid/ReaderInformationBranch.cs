/*
 * Builds OIDs for reader information items under a parent OID. Each Add method passes this node's
 * Build() result as the parent and one constant as the branch segment to a new leaf object. The
 * leaf classes add no children, so every chain from here is one step deep.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Oid
{
    /// <summary>
    /// This class contains logic and value for Reader Information branch
    /// </summary>
    internal class ReaderInformationBranch : BaseOidBuilder
    {
        /// <summary>
        /// Every segment here has two parts ending in .0, the same form the leaf segments of the
        /// configuration tree use; first parts 4, 5, 7 to 11 and 14 are not defined in this class.
        /// </summary>
        private const string FirmwareVersion = "1.0";
        private const string BoardType = "2.0";
        private const string HardwareVersion = "3.0";
        private const string NumberAntennas = "6.0";
        /// <summary>
        /// Two-digit first parts 12, 13 and 15 appear only from here down.
        /// </summary>
        private const string SdrVersion = "12.0";
        private const string IclassSeProcessorVersion = "13.0";
        private const string BleVersion = "15.0";

        public ReaderInformationBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
        {
        }

        /// <summary>
        /// Each call creates a new leaf from the current Build() result, so repeated calls yield
        /// separate objects.
        /// </summary>
        public FirmwareVersionBranch AddFirmwareVersionBranch()
        {
            return new FirmwareVersionBranch(Build(), FirmwareVersion);
        }

        public BoardTypeBranch AddBoardTypeBranch()
        {
            return new BoardTypeBranch(Build(), BoardType);
        }

        public HardwareVersionBranch AddHardwareVersionBranch()
        {
            return new HardwareVersionBranch(Build(), HardwareVersion);
        }

        public NumberAntennasBranch AddNumberAntennasBranch()
        {
            return new NumberAntennasBranch(Build(), NumberAntennas);
        }

        public SdrVersionBranch AddSdrVersionBranch()
        {
            return new SdrVersionBranch(Build(), SdrVersion);
        }

        public IclassSeProcessorVersionBranch AddIclassSeProcessorVersionBranch()
        {
            return new IclassSeProcessorVersionBranch(Build(), IclassSeProcessorVersion);
        }

        /// <summary>
        /// E.g. it hands the current Build() result and 15.0 to the BleVersionBranch constructor.
        /// </summary>
        public BleVersionBranch AddBleVersionBranch()
        {
            return new BleVersionBranch(Build(), BleVersion);
        }

        /// <summary>
        /// Leaf: it defines no Add method, so the chain ends here.
        /// </summary>
        public class FirmwareVersionBranch : BaseOidBuilder
        {
            public FirmwareVersionBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
            {
            }
        }

        public class BoardTypeBranch : BaseOidBuilder
        {
            public BoardTypeBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
            {
            }
        }

        public class HardwareVersionBranch : BaseOidBuilder
        {
            public HardwareVersionBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
            {
            }
        }

        public class NumberAntennasBranch : BaseOidBuilder
        {
            public NumberAntennasBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
            {
            }
        }

        public class SdrVersionBranch : BaseOidBuilder
        {
            public SdrVersionBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
            {
            }
        }

        public class IclassSeProcessorVersionBranch : BaseOidBuilder
        {
            public IclassSeProcessorVersionBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
            {
            }
        }

        /// <summary>
        /// Like the other six leaf classes here, it only forwards both values to BaseOidBuilder.
        /// </summary>
        public class BleVersionBranch : BaseOidBuilder
        {
            public BleVersionBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
            {
            }
        }
    }
}
