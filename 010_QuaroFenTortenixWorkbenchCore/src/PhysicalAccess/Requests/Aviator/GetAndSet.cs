/*
 * Defines reader configuration commands as small request and response classes built on a shared
 * ASN.1 Request tree. Each GenerateASN1Request asks Asn1ObjectsFactory for a Request filled down
 * to a given container node. It then places one leaf there: an empty Get marker, a Set object
 * wrapping the caller's bytes, or a RestoreFactoryDefaults marker. Get requests override
 * CheckAndDecodeResponse to wrap GetRawResponse in a matching response class. That class decodes
 * PayloadBytes into a typed response when it is constructed, and its GetValue returns the answered
 * element's bytes. Set requests and the restore command derive from CommonSetRequest and leave
 * response handling to it.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    ////////////////////////////////////////////////////////////////////////
    // Set MIFARE PREFERRED options
    ////////////////////////////////////////////////////////////////////////
    internal class MifarePreferredSetRequest : CommonSetRequest
    {
        /// <summary>
        /// Holds the caller's array itself, not a copy. Changes the caller makes to it before the
        /// request is generated reach the request.
        /// </summary>
        private readonly byte[] _value;

        public MifarePreferredSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            _value = value;
        }

        /// <summary>
        /// Builds a new Request on every call, with the MIFARE preferred setting as the single leaf
        /// under Iso14443aConfigSet.
        /// </summary>
        protected override ASN1.Request GenerateASN1Request()
        {
            // The next line walks the property chain down to Iso14443aConfigSet. It relies on this
            // call having built every level of that chain.
            var request = Asn1ObjectsFactory.GenerateRequestUpToIso14443AConfigSetObject();
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.Iso14443aConfigSet.MifarePreferredSet = new MifarePreferredSet(_value);
            return request;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Get the operating mode (contact slot)
    ////////////////////////////////////////////////////////////////////////
    internal class OperatingModeGetRequest : BaseASN1Request
    {
        public OperatingModeGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        /// <summary>
        /// The response decodes in its constructor, so any exception from decoding surfaces here
        /// rather than later in GetValue.
        /// </summary>
        public override IResponse CheckAndDecodeResponse()
        {
            return new OperatingModeGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Goes through the contact slot branch: ContactSlotConfigurationGet, then
        /// ReaderCapabilitiesGet, then ContactSlotConfigurationPayloadGet. This is the nesting the
        /// factory call prepares.
        /// </summary>
        protected override ASN1.Request GenerateASN1Request()
        {
            var request = Asn1ObjectsFactory.GenerateRequestUpToContactSlotConfigurationPayloadGetObject();
            // An empty OperatingModeGet only marks which value is being asked for; it carries no
            // data.
            request.ReaderInformationAPI.ContactSlotConfigurationGet.ReaderCapabilitiesGet.ContactSlotConfigurationPayloadGet.OperatingModeGet = new OperatingModeGet();

            return request;
        }
    }

    internal class OperatingModeGetResponse : MinimalValidResponse
    {
        private readonly ResponseContactSlotConfigurationGet _response;

        public OperatingModeGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoded once and kept, so repeated GetValue calls don't decode again.
            _response = MessageBuilder.Decode<ResponseContactSlotConfigurationGet>(PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // The reply carries the value in an element shaped like a Set, so this read returns
            // the bytes of OperatingModeSet. It assumes the decoded response contains that element
            // and does no check of its own.
            return _response.Value.OperatingModeSet.Value;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Set the operating mode (contact slot)
    ////////////////////////////////////////////////////////////////////////
    internal class OperatingModeSetRequest : CommonSetRequest
    {
        private readonly byte[] _value;

        public OperatingModeSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            _value = value;
        }

        /// <summary>
        /// Mirrors the Get path above, using the Set chain with the same nesting through
        /// ReaderCapabilitiesSet.
        /// </summary>
        protected override ASN1.Request GenerateASN1Request()
        {
            var request = Asn1ObjectsFactory.GenerateRequestUpToContactSlotConfigurationPayloadSetObject();
            request.ReaderInformationAPI.ContactSlotConfigurationSet.ReaderCapabilitiesSet.ContactSlotConfigurationPayloadSet.OperatingModeSet = new OperatingModeSet(_value);

            return request;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Get the polling search order (PCD MODE)
    ////////////////////////////////////////////////////////////////////////
    internal class PollingSearchOrderGetRequest : BaseASN1Request
    {
        public PollingSearchOrderGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new PollingSearchOrderGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            // The polling order sits in the contactless common group, so this read fills the
            // ContactlessCommonGet CHOICE instead of a slot payload node.
            var request = Asn1ObjectsFactory.GenerateRequestUpToContactlessCommonGetObject();
            // The setter calls selectPollingSearchOrderGet, which makes this the CHOICE's only
            // selected alternative, tag 9.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.ContactlessCommonGet.PollingSearchOrderGet = new PollingSearchOrderGet();
            return request;
        }
    }

    internal class PollingSearchOrderGetResponse : MinimalValidResponse
    {
        private readonly ResponseContactlessCommonGet _response;

        public PollingSearchOrderGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // The sleep mode reads below decode the same ResponseContactlessCommonGet type. They
            // differ only in which element GetValue reads.
            _response = MessageBuilder.Decode<ResponseContactlessCommonGet>(PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Returns the raw bytes and leaves their interpretation to the caller.
            return _response.Value.PollingSearchOrderSet.Value;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Set the polling search order (PCD Mode)
    ////////////////////////////////////////////////////////////////////////
    internal class PollingSearchOrderSetRequest : CommonSetRequest
    {
        private readonly byte[] _value;

        public PollingSearchOrderSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            _value = value;
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            // Builds a ContactlessCommonSet that carries the new polling order bytes taken from
            // _value.
            var request = Asn1ObjectsFactory.GenerateRequestUpToContactlessCommonSetObject();
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.ContactlessCommonSet.PollingSearchOrderSet = new PollingSearchOrderSet(_value);
            return request;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Get the product Name
    ////////////////////////////////////////////////////////////////////////
    internal class ProductNameGetRequest : BaseASN1Request
    {
        public ProductNameGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new ProductNameGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            // The product name, product platform, TLV version and vendor name reads all use
            // ReaderCapabilitiesPayloadGet. They differ only in which marker they set.
            var request = Asn1ObjectsFactory.GenerateRequestUpToReaderCapabilitiesPayloadGetObject();
            request.ReaderInformationAPI.ReaderCapabilitiesGet.ReaderCapabilitiesPayloadGet.ProductNameGet = new ProductNameGet();
            return request;
        }
    }

    internal class ProductNameGetResponse : MinimalValidResponse
    {
        private readonly ResponseReaderCapabilitiesGet _response;

        public ProductNameGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // ResponseReaderCapabilitiesGet is the response type shared by all four reader
            // capability reads.
            _response = MessageBuilder.Decode<ResponseReaderCapabilitiesGet>(PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Returns the bytes of ProductNameSet. Turning them into text is left to the caller.
            return _response.Value.ProductNameSet.Value;
        }
    }


    /////////////////////////////////////////////////////////////////
    // Get the product platform
    ////////////////////////////////////////////////////////////////////////
    internal class ProductPlatformGetRequest : BaseASN1Request
    {
        public ProductPlatformGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new ProductPlatformGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            var request = Asn1ObjectsFactory.GenerateRequestUpToReaderCapabilitiesPayloadGetObject();
            // Same node as the product name read, with the ProductPlatformGet marker instead.
            request.ReaderInformationAPI.ReaderCapabilitiesGet.ReaderCapabilitiesPayloadGet.ProductPlatformGet = new ProductPlatformGet();

            return request;
        }
    }

    internal class ProductPlatformGetResponse : MinimalValidResponse
    {
        private readonly ResponseReaderCapabilitiesGet _response;

        public ProductPlatformGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            _response = MessageBuilder.Decode<ResponseReaderCapabilitiesGet>(PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Assumes the decoded response contains ProductPlatformSet.
            return _response.Value.ProductPlatformSet.Value;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Restore the factory defaults
    ////////////////////////////////////////////////////////////////////////
    internal class RestoreFactoryDefaultsCommand : CommonSetRequest
    {

        /// <summary>
        /// Takes no value, because the empty RestoreFactoryDefaults marker fully describes the
        /// command.
        /// </summary>
        public RestoreFactoryDefaultsCommand(IMessageBuilder messageBuilder) : base(messageBuilder)
        {

        }

        protected override ASN1.Request GenerateASN1Request()
        {
            // Uses the reader configuration control branch rather than a capability or slot
            // branch.
            var request = Asn1ObjectsFactory.GenerateRequestUpToReaderConfigurationControlPayloadSetObject();
            request.ReaderInformationAPI.ReaderConfigurationControlSet.ReaderConfigurationControlPayloadSet.RestoreFactoryDefaults = new RestoreFactoryDefaults();
            return request;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Get the sleep mode card detection enable
    ////////////////////////////////////////////////////////////////////////
    internal class SleepModeCardDetectionEnableGetRequest : BaseASN1Request
    {
        public SleepModeCardDetectionEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new SleepModeCardDetectionEnableGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            var request = Asn1ObjectsFactory.GenerateRequestUpToContactlessCommonGetObject();
            // Selecting this alternative clears any other selection on the same
            // ContactlessCommonGet object, tag 14.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.ContactlessCommonGet.SleepModeCardDetectionEnableGet = new SleepModeCardDetectionEnableGet();

            return request;
        }
    }

    internal class SleepModeCardDetectionEnableGetResponse : MinimalValidResponse
    {
        private readonly ResponseContactlessCommonGet _response;

        public SleepModeCardDetectionEnableGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoded at construction, as in the other contactless common reads.
            _response = MessageBuilder.Decode<ResponseContactlessCommonGet>(PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Returns the bytes of SleepModeCardDetectionEnableSet as received.
            return _response.Value.SleepModeCardDetectionEnableSet.Value;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Set the sleep mode card detection enable
    ////////////////////////////////////////////////////////////////////////
    internal class SleepModeCardDetectionEnableSetRequest : CommonSetRequest
    {
        private readonly byte[] _value;

        public SleepModeCardDetectionEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            // Keeps the caller's array by reference, like the other Set requests.
            _value = value;
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            var request = Asn1ObjectsFactory.GenerateRequestUpToContactlessCommonSetObject();
            // The only leaf set under ContactlessCommonSet for this request.
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.ContactlessCommonSet.SleepModeCardDetectionEnableSet = new SleepModeCardDetectionEnableSet(_value);
            return request;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Get the sleep mode polling frequency
    ////////////////////////////////////////////////////////////////////////
    internal class SleepModePollingFrequencyGetRequest : BaseASN1Request
    {
        public SleepModePollingFrequencyGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new SleepModePollingFrequencyGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            var request = Asn1ObjectsFactory.GenerateRequestUpToContactlessCommonGetObject();
            // Tag 13 alternative of the CHOICE. Setting it clears the other three flags.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.ContactlessCommonGet.SleepModePollingFrequencyGet = new SleepModePollingFrequencyGet();

            return request;
        }
    }

    internal class SleepModePollingFrequencyGetResponse : MinimalValidResponse
    {
        private readonly ResponseContactlessCommonGet _response;

        public SleepModePollingFrequencyGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            _response = MessageBuilder.Decode<ResponseContactlessCommonGet>(PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Assumes the decoded response contains SleepModePollingFrequencySet.
            return _response.Value.SleepModePollingFrequencySet.Value;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Set the sleep mode polling frequency
    ////////////////////////////////////////////////////////////////////////
    internal class SleepModePollingFrequencySetRequest : CommonSetRequest
    {
        private readonly byte[] _value;

        public SleepModePollingFrequencySetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            _value = value;
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            var request = Asn1ObjectsFactory.GenerateRequestUpToContactlessCommonSetObject();
            // The frequency bytes go into the request unchanged; this class does no range check.
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.ContactlessCommonSet.SleepModePollingFrequencySet = new SleepModePollingFrequencySet(_value);
            return request;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Get the TLV Version
    ////////////////////////////////////////////////////////////////////////
    internal class TlvVersionGetRequest : BaseASN1Request
    {
        public TlvVersionGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new TlvVersionGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            var request = Asn1ObjectsFactory.GenerateRequestUpToReaderCapabilitiesPayloadGetObject();
            // The ASN.1 class is spelled TLVVersionGet while the property is TlvVersionGet.
            request.ReaderInformationAPI.ReaderCapabilitiesGet.ReaderCapabilitiesPayloadGet.TlvVersionGet = new TLVVersionGet();
            return request;
        }
    }

    internal class TlvVersionGetResponse : MinimalValidResponse
    {
        private readonly ResponseReaderCapabilitiesGet _response;

        public TlvVersionGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            _response = MessageBuilder.Decode<ResponseReaderCapabilitiesGet>(PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Returns the bytes of TlvVersionSet as received.
            return _response.Value.TlvVersionSet.Value;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Get the vendor name
    ////////////////////////////////////////////////////////////////////////
    internal class VendorNameGetRequest : BaseASN1Request
    {
        public VendorNameGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new VendorNameGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            var request = Asn1ObjectsFactory.GenerateRequestUpToReaderCapabilitiesPayloadGetObject();
            // Last of the four capability reads on ReaderCapabilitiesPayloadGet.
            request.ReaderInformationAPI.ReaderCapabilitiesGet.ReaderCapabilitiesPayloadGet.VendorNameGet = new VendorNameGet();
            return request;
        }
    }

    internal class VendorNameGetResponse : MinimalValidResponse
    {
        private readonly ResponseReaderCapabilitiesGet _response;

        public VendorNameGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            _response = MessageBuilder.Decode<ResponseReaderCapabilitiesGet>(PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Assumes the decoded response contains VendorNameSet.
            return _response.Value.VendorNameSet.Value;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Get the voltage sequence (contact slot)
    ////////////////////////////////////////////////////////////////////////
    internal class VoltageSequenceGetRequest : BaseASN1Request
    {
        public VoltageSequenceGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new VoltageSequenceGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            // Shares the contact slot path with the operating mode read.
            var request = Asn1ObjectsFactory.GenerateRequestUpToContactSlotConfigurationPayloadGetObject();
            request.ReaderInformationAPI.ContactSlotConfigurationGet.ReaderCapabilitiesGet.ContactSlotConfigurationPayloadGet.VoltageSequenceGet = new VoltageSequenceGet();

            return request;
        }
    }

    internal class VoltageSequenceGetResponse : MinimalValidResponse
    {
        private readonly ResponseContactSlotConfigurationGet _response;

        public VoltageSequenceGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoded as ResponseContactSlotConfigurationGet, the same type the operating mode
            // response uses.
            _response = MessageBuilder.Decode<ResponseContactSlotConfigurationGet>(PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Returns the bytes of VoltageSequenceSet as received.
            return _response.Value.VoltageSequenceSet.Value;
        }
    }


    ////////////////////////////////////////////////////////////////////////
    // Set the voltage sequence (contact slot)
    ////////////////////////////////////////////////////////////////////////
    internal class VoltageSequenceSetRequest : CommonSetRequest
    {
        private readonly byte[] _value;

        public VoltageSequenceSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder)
        {
            _value = value;
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            var request = Asn1ObjectsFactory.GenerateRequestUpToContactSlotConfigurationPayloadSetObject();
            // Mirrors the operating mode Set path, with VoltageSequenceSet as the leaf.
            request.ReaderInformationAPI.ContactSlotConfigurationSet.ReaderCapabilitiesSet.ContactSlotConfigurationPayloadSet.VoltageSequenceSet = new VoltageSequenceSet(_value);
            return request;
        }
    }
}
