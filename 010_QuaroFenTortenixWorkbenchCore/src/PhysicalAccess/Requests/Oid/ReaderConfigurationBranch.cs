/*
 * Builds OIDs for reader configuration items as a chain of nested builder classes that mirrors a
 * tree of configuration nodes. Every Add method calls Build() on the current node and passes that
 * result as parentOid, together with one private string constant as branchOid, to the constructor
 * of a new child node. Reaching a setting takes one Add call per level, from
 * ReaderConfigurationBranch down to a leaf class, which has no Add method. Segments that lead to
 * inner nodes are single numbers, while every segment that leads to a leaf has two parts ending in
 * .0.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Oid
{
    /// <summary>
    /// This class contains logic and value for Reader Configuration branch
    /// </summary>
    internal class ReaderConfigurationBranch : BaseOidBuilder
    {
        /// <summary>
        /// First segment below this node; every path built through this class starts with it, e.g.
        /// the BleEnableBranch path passes segments 2, 3, 1, 11 and then 1.0.
        /// </summary>
        private const string ConfigurationItems = "2";

        public ReaderConfigurationBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
        {
        }

        /// <summary>
        /// The child receives only strings, never a reference to this node, so it depends on this
        /// node only through the Build() result taken at the moment of the call.
        /// </summary>
        public ConfigurationItemsBranch AddConfigurationItemsBranch()
        {
            return new ConfigurationItemsBranch(Build(), ConfigurationItems);
        }

        /// <summary>
        /// Second level of the tree: it splits into SystemConfigurationBranch under segment 1 and
        /// ContactlessInterfaceBranch under segment 3.
        /// </summary>
        public class ConfigurationItemsBranch : BaseOidBuilder
        {
            private const string SystemConfiguration = "1";
            private const string ContactlessInterface = "3";

            public ConfigurationItemsBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
            {
            }

            /// <summary>
            /// Each call creates a new SystemConfigurationBranch, so two calls yield two separate
            /// objects.
            /// </summary>
            public SystemConfigurationBranch AddSystemConfigurationBranch()
            {
                return new SystemConfigurationBranch(Build(), SystemConfiguration);
            }

            /// <summary>
            /// Opens the contactless subtree that holds all the per-technology config branches.
            /// </summary>
            public ContactlessInterfaceBranch AddContactlessInterfaceBranch()
            {
                return new ContactlessInterfaceBranch(Build(), ContactlessInterface);
            }

            /// <summary>
            /// Holds two inner subtrees, HostInterfacesBranch under 1 and CcidInterfaceBranch under
            /// 3, each reached through its own Add method.
            /// </summary>
            public class SystemConfigurationBranch : BaseOidBuilder
            {
                private const string HostInterfaces = "1";
                /// <summary>
                /// Segment 2 is not defined at this level; HostInterfaces and CcidInterface are the
                /// only two children.
                /// </summary>
                private const string CcidInterface = "3";

                public SystemConfigurationBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                {
                }

                /// <summary>
                /// Passes this node's Build() result and segment 3, so the slot table and its
                /// entries sit below that value.
                /// </summary>
                public CcidInterfaceBranch AddCcidInterfaceBranch()
                {
                    return new CcidInterfaceBranch(Build(), CcidInterface);
                }

                public HostInterfacesBranch AddHostInterfacesBranch()
                {
                    return new HostInterfacesBranch(Build(), HostInterfaces);
                }

                /// <summary>
                /// Inner node whose single child method is AddCcidSlotTableBranch.
                /// </summary>
                public class CcidInterfaceBranch : BaseOidBuilder
                {
                    private const string CcidSlotTable = "2";

                    public CcidInterfaceBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                    {
                    }

                    /// <summary>
                    /// Passes segment 2; the slot table is the only path further down from here.
                    /// </summary>
                    public CcidSlotTableBranch AddCcidSlotTableBranch()
                    {
                        return new CcidSlotTableBranch(Build(), CcidSlotTable);
                    }

                    /// <summary>
                    /// Inner node with one child, the slot entry under segment 1.
                    /// </summary>
                    public class CcidSlotTableBranch : BaseOidBuilder
                    {
                        private const string CcidSlotEntry = "1";

                        public CcidSlotTableBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                        {
                        }

                        public CcidSlotEntryBranch AddCcidSlotEntryBranch()
                        {
                            return new CcidSlotEntryBranch(Build(), CcidSlotEntry);
                        }

                        /// <summary>
                        /// Last inner node on this path; its only child is the
                        /// EnhancedPollingBranch leaf.
                        /// </summary>
                        public class CcidSlotEntryBranch : BaseOidBuilder
                        {
                            /// <summary>
                            /// Two-part leaf segment; from ReaderConfigurationBranch the enhanced
                            /// polling path passes 2, 1, 3, 2, 1 and then 5.0.
                            /// </summary>
                            private const string EnhancedPolling = "5.0";

                            public CcidSlotEntryBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }

                            public EnhancedPollingBranch AddEnhancedPollingBranch()
                            {
                                return new EnhancedPollingBranch(Build(), EnhancedPolling);
                            }

                            /// <summary>
                            /// Leaf: no Add method and no constants, so it only forwards parentOid
                            /// and branchOid to BaseOidBuilder.
                            /// </summary>
                            public class EnhancedPollingBranch : BaseOidBuilder
                            {
                                public EnhancedPollingBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                                {
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// In this class the host interfaces node offers only one child, UsbInterfaceBranch
                /// under segment 4.
                /// </summary>
                public class HostInterfacesBranch : BaseOidBuilder
                {
                    private const string UsbInterface = "4";

                    public HostInterfacesBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                    {
                    }

                    public UsbInterfaceBranch AddUsbInterfaceBranch()
                    {
                        return new UsbInterfaceBranch(Build(), UsbInterface);
                    }

                    public class UsbInterfaceBranch : BaseOidBuilder
                    {
                        /// <summary>
                        /// Two-part leaf segment; from ReaderConfigurationBranch the
                        /// EemEnableBranch path passes 2, 1, 1, 4 and then 1.0.
                        /// </summary>
                        private const string EemEnable = "1.0";

                        public UsbInterfaceBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                        {
                        }

                        public EemEnableBranch AddEemEnableBranch()
                        {
                            return new EemEnableBranch(Build(), EemEnable);
                        }

                        /// <summary>
                        /// Leaf with no children; its chain ends here.
                        /// </summary>
                        public class EemEnableBranch : BaseOidBuilder
                        {
                            public EemEnableBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Contactless subtree under segment 3 of the configuration items; its single child is
            /// ContactlessCommonBranch under segment 1.
            /// </summary>
            public class ContactlessInterfaceBranch : BaseOidBuilder
            {
                private const string ContactlessCommon = "1";

                public ContactlessInterfaceBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                {
                }

                public ContactlessCommonBranch AddContactlessCommonBranch()
                {
                    return new ContactlessCommonBranch(Build(), ContactlessCommon);
                }


                /// <summary>
                /// Widest node in the tree: seven Add methods, each leading to its own config
                /// subtree that ends in one or two leaf nodes.
                /// </summary>
                public class ContactlessCommonBranch : BaseOidBuilder
                {
                    /// <summary>
                    /// Segments 3 to 7 are consecutive; ProxConfig and BleConfig jump to 10 and 11,
                    /// and neither 8 nor 9 is defined in this class.
                    /// </summary>
                    private const string Iso14aConfig = "3";
                    private const string Iso14bConfig = "4";
                    private const string Iso15693Config = "5";
                    private const string FelicaConfig = "6";
                    private const string IClassConfig = "7";
                    private const string ProxConfig = "10";
                    private const string BleConfig = "11";

                    public ContactlessCommonBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                    {
                    }

                    /// <summary>
                    /// All seven Add methods here follow one pattern: this node's Build() result
                    /// becomes the child's parent, and the matching constant becomes its segment.
                    /// </summary>
                    public Iso14aConfigBranch AddIso14aConfigBranch()
                    {
                        return new Iso14aConfigBranch(Build(), Iso14aConfig);
                    }

                    public Iso14bConfigBranch AddIso14bConfigBranch()
                    {
                        return new Iso14bConfigBranch(Build(), Iso14bConfig);
                    }

                    public Iso15693ConfigBranch AddIso15693ConfigBranch()
                    {
                        return new Iso15693ConfigBranch(Build(), Iso15693Config);
                    }

                    public FelicaConfigBranch AddFelicaConfigBranch()
                    {
                        return new FelicaConfigBranch(Build(), FelicaConfig);
                    }

                    public IClassConfigBranch AddIClassConfigBranch()
                    {
                        return new IClassConfigBranch(Build(), IClassConfig);
                    }

                    /// <summary>
                    /// Passes the two-digit segment 10, not a single digit.
                    /// </summary>
                    public ProxConfigBranch AddProxConfigBranch()
                    {
                        return new ProxConfigBranch(Build(), ProxConfig);
                    }
                    
                    /// <summary>
                    /// Called on a ContactlessCommonBranch, it passes that node's Build() result
                    /// and 11; a following AddBleEnableBranch then adds 1.0.
                    /// </summary>
                    public BleConfigBranch AddBleConfigBranch()
                    {
                        return new BleConfigBranch(Build(), BleConfig);
                    }

                    /// <summary>
                    /// One of two config branches here with two leaves, the other being
                    /// IClassConfigBranch: an enable leaf under 1.0 and a config cards leaf under
                    /// 10.0.
                    /// </summary>
                    public class Iso14aConfigBranch : BaseOidBuilder
                    {
                        private const string Iso14aEnable = "1.0";
                        /// <summary>
                        /// The first part 10 makes this segment 10.0, not 1.0; both leaves sit
                        /// directly under the same Iso14aConfigBranch.
                        /// </summary>
                        private const string EnableConfigCards = "10.0";

                        public Iso14aConfigBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                        {
                        }

                        public Iso14aEnableBranch AddIso14aEnableBranch()
                        {
                            return new Iso14aEnableBranch(Build(), Iso14aEnable);
                        }

                        public EnableConfigCardsBranch AddEnableConfigCardsBranch()
                        {
                            return new EnableConfigCardsBranch(Build(), EnableConfigCards);
                        }

                        /// <summary>
                        /// Leaf; the chain ends here and only the inherited BaseOidBuilder
                        /// behaviour remains.
                        /// </summary>
                        public class Iso14aEnableBranch : BaseOidBuilder
                        {
                            public Iso14aEnableBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }
                        }

                        /// <summary>
                        /// Leaf reached with segment 10.0 from Iso14aConfigBranch.
                        /// </summary>
                        public class EnableConfigCardsBranch : BaseOidBuilder
                        {

                            public EnableConfigCardsBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Single-leaf shape shared with the Iso15693, Felica, Prox and Ble config
                    /// branches: one enable leaf under segment 1.0.
                    /// </summary>
                    public class Iso14bConfigBranch : BaseOidBuilder
                    {
                        private const string Iso14bEnable = "1.0";

                        public Iso14bConfigBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                        {
                        }

                        public Iso14bEnableBranch AddIso14bEnableBranch()
                        {
                            return new Iso14bEnableBranch(Build(), Iso14bEnable);
                        }

                        public class Iso14bEnableBranch : BaseOidBuilder
                        {
                            public Iso14bEnableBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Reached with segment 5; its only leaf uses 1.0.
                    /// </summary>
                    public class Iso15693ConfigBranch : BaseOidBuilder
                    {
                        private const string Iso15693Enable = "1.0";

                        public Iso15693ConfigBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                        {
                        }

                        public Iso15693EnableBranch AddIso15693EnableBranch()
                        {
                            return new Iso15693EnableBranch(Build(), Iso15693Enable);
                        }

                        public class Iso15693EnableBranch : BaseOidBuilder
                        {
                            public Iso15693EnableBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Reached with segment 6; its only leaf uses 1.0.
                    /// </summary>
                    public class FelicaConfigBranch : BaseOidBuilder
                    {
                        private const string FelicaEnable = "1.0";

                        public FelicaConfigBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                        {
                        }

                        public FelicaEnableBranch AddFelicaEnableBranch()
                        {
                            return new FelicaEnableBranch(Build(), FelicaEnable);
                        }

                        public class FelicaEnableBranch : BaseOidBuilder
                        {
                            public FelicaEnableBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Two enable leaves, IClass14bEnable under 1.0 and IClass15693Enable under
                    /// 4.0; segments 2.0 and 3.0 are not defined here.
                    /// </summary>
                    public class IClassConfigBranch : BaseOidBuilder
                    {
                        private const string IClass14bEnable = "1.0";
                        private const string IClass15693Enable = "4.0";

                        public IClassConfigBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                        {
                        }

                        public IClass14bEnableBranch AddIClass14bEnableBranch()
                        {
                            return new IClass14bEnableBranch(Build(), IClass14bEnable);
                        }

                        public IClass15693EnableBranch AddIClass15693EnableBranch()
                        {
                            // Passes 4.0, so this leaf sits beside the 1.0 leaf under the same
                            // IClassConfigBranch.
                            return new IClass15693EnableBranch(Build(), IClass15693Enable);
                        }

                        public class IClass14bEnableBranch : BaseOidBuilder
                        {
                            public IClass14bEnableBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }
                        }

                        public class IClass15693EnableBranch : BaseOidBuilder
                        {
                            public IClass15693EnableBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Reached with segment 10; its only leaf uses 1.0.
                    /// </summary>
                    public class ProxConfigBranch : BaseOidBuilder
                    {
                        private const string HidProxEnable = "1.0";

                        public ProxConfigBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                        {
                        }

                        public HidProxEnableBranch AddHidProxEnableBranch()
                        {
                            return new HidProxEnableBranch(Build(), HidProxEnable);
                        }

                        public class HidProxEnableBranch : BaseOidBuilder
                        {
                            public HidProxEnableBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Reached with segment 11, the highest segment at this level; its only leaf
                    /// uses 1.0.
                    /// </summary>
                    public class BleConfigBranch : BaseOidBuilder
                    {
                        private const string BleEnable = "1.0";

                        public BleConfigBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                        {
                        }

                        public BleEnableBranch AddBleEnableBranch()
                        {
                            return new BleEnableBranch(Build(), BleEnable);
                        }

                        public class BleEnableBranch : BaseOidBuilder
                        {
                            /// <summary>
                            /// Leaf at the end of the 2, 3, 1, 11, 1.0 path; it only forwards its
                            /// two strings.
                            /// </summary>
                            public BleEnableBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                            {
                            }
                        }
                    }
                }
            }
        }
    }
}
