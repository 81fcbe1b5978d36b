/*
 * Builds skeleton ASN.1 Request objects for reader queries and settings. Each method returns a new
 * Request whose ReaderInformationAPI holds one chain of nested objects, ending in an empty payload
 * object for the caller to fill or leave empty before encoding. Get and Set methods come in pairs
 * with the same shape and differ only in the Get or Set types used at each level. Every call
 * allocates fresh objects, so changing one result never affects another.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    internal static class Asn1ObjectsFactory
    {
        /// <summary>
        /// Shortest chain in the class: RequestType holds a ReaderCapabilitiesGet, which holds an
        /// empty ReaderCapabilitiesPayloadGet. No other RequestType member is set.
        /// </summary>
        public static Request GenerateRequestUpToReaderCapabilitiesPayloadGetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ReaderCapabilitiesGet = new ReaderCapabilitiesGet
                    {
                        ReaderCapabilitiesPayloadGet = new ReaderCapabilitiesPayloadGet()
                    }
                }
            };
        }

        /// <summary>
        /// Contact slot read chain. The slot configuration object wraps a ReaderCapabilitiesGet,
        /// and the empty payload sits inside that, so this tree is one level deeper than the
        /// capabilities request.
        /// </summary>
        public static Request GenerateRequestUpToContactSlotConfigurationPayloadGetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactSlotConfigurationGet = new ContactSlotConfigurationGet
                    {
                        ReaderCapabilitiesGet = new ReaderCapabilitiesGet
                        {
                            ContactSlotConfigurationPayloadGet = new ContactSlotConfigurationPayloadGet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Set counterpart of the contact slot read chain. The empty
        /// ContactSlotConfigurationPayloadSet is held by a ReaderCapabilitiesSet inside
        /// ContactSlotConfigurationSet, mirroring the Get tree level for level.
        /// </summary>
        public static Request GenerateRequestUpToContactSlotConfigurationPayloadSetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactSlotConfigurationSet = new ContactSlotConfigurationSet
                    {
                        ReaderCapabilitiesSet = new ReaderCapabilitiesSet
                        {
                            ContactSlotConfigurationPayloadSet = new ContactSlotConfigurationPayloadSet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Reader configuration control has no intermediate level: the empty
        /// ReaderConfigurationControlPayloadSet sits directly inside ReaderConfigurationControlSet.
        /// No Get form of this chain is built here.
        /// </summary>
        public static Request GenerateRequestUpToReaderConfigurationControlPayloadSetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ReaderConfigurationControlSet = new ReaderConfigurationControlSet
                    {
                        ReaderConfigurationControlPayloadSet = new ReaderConfigurationControlPayloadSet()
                    }
                }
            };
        }

        /// <summary>
        /// All contactless Get methods share the chain ContactlessSlotConfigurationGet, then
        /// ContactlessSlotConfigurationPayloadGet. They differ only in which single member of that
        /// payload is set; here it is an empty ContactlessCommonGet.
        /// </summary>
        public static Request GenerateRequestUpToContactlessCommonGetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationGet = new ContactlessSlotConfigurationGet
                    {
                        ContactlessSlotConfigurationPayloadGet = new ContactlessSlotConfigurationPayloadGet
                        {
                            ContactlessCommonGet = new ContactlessCommonGet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Set form of the contactless common request. Its payload holds an empty
        /// ContactlessCommonSet and leaves every other member unset, so only common contactless
        /// settings travel in this request.
        /// </summary>
        public static Request GenerateRequestUpToContactlessCommonSetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationSet = new ContactlessSlotConfigurationSet
                    {
                        ContactlessSlotConfigurationPayloadSet = new ContactlessSlotConfigurationPayloadSet
                        {
                            ContactlessCommonSet = new ContactlessCommonSet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Contactless read chain whose payload carries only an empty IClassConfigGet. Callers
        /// reach it through ReaderInformationAPI, the slot configuration and the payload object in
        /// turn.
        /// </summary>
        public static Request GenerateRequestUpToiClassConfigGetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationGet = new ContactlessSlotConfigurationGet
                    {
                        ContactlessSlotConfigurationPayloadGet = new ContactlessSlotConfigurationPayloadGet
                        {
                            IClassConfigGet = new IClassConfigGet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Contactless write chain whose payload carries only an empty IClassConfigSet. Any values
        /// the caller wants to send must be assigned to that object before encoding.
        /// </summary>
        public static Request GenerateRequestUpToiClassConfigSetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationSet = new ContactlessSlotConfigurationSet
                    {
                        ContactlessSlotConfigurationPayloadSet = new ContactlessSlotConfigurationPayloadSet
                        {
                            IClassConfigSet = new IClassConfigSet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Contactless read chain ending in an empty FelicaConfigGet. It has the same two outer
        /// levels as the other contactless Get methods.
        /// </summary>
        public static Request GenerateRequestUpToFelicaConfigGetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationGet = new ContactlessSlotConfigurationGet
                    {
                        ContactlessSlotConfigurationPayloadGet = new ContactlessSlotConfigurationPayloadGet
                        {
                            FelicaConfigGet = new FelicaConfigGet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Contactless write chain ending in an empty FelicaConfigSet. It uses the Set types at
        /// both outer levels, like every Set method here.
        /// </summary>
        public static Request GenerateRequestUpToFelicaConfigSetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationSet = new ContactlessSlotConfigurationSet
                    {
                        ContactlessSlotConfigurationPayloadSet = new ContactlessSlotConfigurationPayloadSet
                        {
                            FelicaConfigSet = new FelicaConfigSet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Contactless read chain whose payload sets only Iso14443aConfigGet. The method name
        /// spells the protocol letter in upper case, while the type uses lower case.
        /// </summary>
        public static Request GenerateRequestUpToIso14443AConfigGetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationGet = new ContactlessSlotConfigurationGet
                    {
                        ContactlessSlotConfigurationPayloadGet = new ContactlessSlotConfigurationPayloadGet
                        {
                            Iso14443aConfigGet = new Iso14443aConfigGet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Contactless write chain whose payload sets only Iso14443aConfigSet. It has the same
        /// structure as the Get version above, but with the Set types.
        /// </summary>
        public static Request GenerateRequestUpToIso14443AConfigSetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationSet = new ContactlessSlotConfigurationSet
                    {
                        ContactlessSlotConfigurationPayloadSet = new ContactlessSlotConfigurationPayloadSet
                        {
                            Iso14443aConfigSet = new Iso14443aConfigSet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Contactless read chain whose payload sets only an empty Iso14443bConfigGet. The other
        /// protocol members of the payload stay unset.
        /// </summary>
        public static Request GenerateRequestUpToIso14443BConfigGetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationGet = new ContactlessSlotConfigurationGet
                    {
                        ContactlessSlotConfigurationPayloadGet = new ContactlessSlotConfigurationPayloadGet
                        {
                            Iso14443bConfigGet = new Iso14443bConfigGet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Contactless write chain whose payload sets only an empty Iso14443bConfigSet. The other
        /// protocol members stay unset.
        /// </summary>
        public static Request GenerateRequestUpToIso14443BConfigSetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationSet = new ContactlessSlotConfigurationSet
                    {
                        ContactlessSlotConfigurationPayloadSet = new ContactlessSlotConfigurationPayloadSet
                        {
                            Iso14443bConfigSet = new Iso14443bConfigSet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Contactless read chain ending in an empty Iso15693ConfigGet. The type is written with
        /// its ASN1 namespace prefix but is otherwise built like its siblings.
        /// </summary>
        public static Request GenerateRequestUpToIso15693ConfigGetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationGet = new ContactlessSlotConfigurationGet
                    {
                        ContactlessSlotConfigurationPayloadGet = new ContactlessSlotConfigurationPayloadGet
                        {
                            Iso15693ConfigGet = new ASN1.Iso15693ConfigGet()
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Last Set chain in the class, ending in an empty Iso15693ConfigSet inside
        /// ContactlessSlotConfigurationPayloadSet.
        /// </summary>
        public static Request GenerateRequestUpToIso15693ConfigSetObject()
        {
            return new Request
            {
                ReaderInformationAPI = new RequestType
                {
                    ContactlessSlotConfigurationSet = new ContactlessSlotConfigurationSet
                    {
                        ContactlessSlotConfigurationPayloadSet = new ContactlessSlotConfigurationPayloadSet
                        {
                            Iso15693ConfigSet = new Iso15693ConfigSet()
                        }
                    }
                }
            };
        }
    }
}
