/*
 * Builds ASN.1 get and set requests for Aviator reader settings and decodes the reader's replies.
 * A get request asks Asn1ObjectsFactory for a Request already filled down to one configuration
 * payload node and attaches an empty get leaf there. Its CheckAndDecodeResponse wraps
 * GetRawResponse() in a matching response class. That class decodes PayloadBytes in its
 * constructor, and its GetValue returns one field's Value bytes. Set requests keep the caller's
 * bytes, place them in the matching set leaf, and inherit reply handling from CommonSetRequest.
 * Because decoding runs in constructors, any failure from MessageBuilder.Decode surfaces during
 * CheckAndDecodeResponse, before GetValue is reached.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    #region CommonSetRequest
    /// <summary>
    /// Base for every set request here. It leaves GenerateASN1Request to the subclass and fixes
    /// reply handling, so a new set request only needs to derive from it and build its own request
    /// tree.
    /// </summary>
    internal abstract class CommonSetRequest : BaseASN1Request
    {
        public CommonSetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }
        
        /// <summary>
        /// Every set reply goes through CommonSetResponse, whichever setting was written.
        /// </summary>
        public override IResponse CheckAndDecodeResponse()
        {
            return new CommonSetResponse(MessageBuilder, GetRawResponse());
        }
    }
    #endregion
    #region CommonSetResponse
    /// <summary>
    /// Reply to a set request: GetValue returns a new empty array, so callers get no setting value
    /// back from a set, while the constructor still decodes each reply.
    /// </summary>
    internal class CommonSetResponse : MinimalValidResponse
    {
        readonly ResponseSet _response;

        public CommonSetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // An empty payload makes data[0] throw IndexOutOfRangeException before any decoding
            // takes place.
            byte[] data = PayloadBytes;
            // 0xDF masks out only bit 5, the 0x20 bit: a first byte of 0x61 becomes 0x41, and 0x41
            // stays 0x41, so replies that already have the bit clear pass through unchanged.
            data[0] &= 0xDF; // clear bit 5 of the first byte - compatibility with non-standardized Aviator/OM5793                   
            // The mask must come before Decode; swapping these two lines would decode the first
            // byte unmodified.
            _response = MessageBuilder.Decode<ResponseSet>(data);
        }

        public override byte[] GetValue()
        {
            return new byte[] { };
        }
    }
    #endregion
    #region ContactSlotEnableGetRequest 
    /// <summary>
    /// Reads the contact slot enable setting through the ContactSlotConfigurationGet and
    /// ReaderCapabilitiesGet levels of the request tree.
    /// </summary>
    internal class ContactSlotEnableGetRequest : BaseASN1Request
    {
        public ContactSlotEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new ContactSlotEnableGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override Request GenerateASN1Request()
        {
            // The factory returns a Request whose nodes are filled down to
            // ContactSlotConfigurationPayloadGet. The chained member access on the next line steps
            // through each of those nodes, so a node the factory left null would throw
            // NullReferenceException.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToContactSlotConfigurationPayloadGetObject();
            // The empty ContactSlotEnableGet leaf selects which field the reader reports;
            // ExchangeLevelGetRequest uses the same factory path with a different leaf.
            request.ReaderInformationAPI.ContactSlotConfigurationGet.ReaderCapabilitiesGet.ContactSlotConfigurationPayloadGet.ContactSlotEnableGet = new ContactSlotEnableGet();
            return request;
        }
    }
    #endregion
    #region ContactSlotEnableGetResponse
    internal class ContactSlotEnableGetResponse : MinimalValidResponse
    {
        readonly ResponseContactSlotConfigurationGet _response;

        public ContactSlotEnableGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // The reply is decoded as ResponseContactSlotConfigurationGet, the type that matches
            // the node this request filled.
            _response = MessageBuilder.Decode<ResponseContactSlotConfigurationGet>(base.PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Returns the raw Value bytes of the ContactSlotEnableSet member of the decoded reply,
            // with no interpretation.
            return _response.Value.ContactSlotEnableSet.Value;
        }
    }
    #endregion
    #region ContactSlotEnableSetRequest 
    internal class ContactSlotEnableSetRequest : CommonSetRequest
    {
        /// <summary>
        /// Holds the caller's array reference without a copy or null check. It is read only when
        /// GenerateASN1Request runs, so changes the caller makes to the array before then end up in
        /// the request.
        /// </summary>
        readonly byte[] _value;

        public ContactSlotEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder) { _value = value; }

        protected override Request GenerateASN1Request()
        {
            // Uses the Set branch of the tree, ContactSlotConfigurationSet then
            // ReaderCapabilitiesSet, mirroring the Get path of ContactSlotEnableGetRequest.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToContactSlotConfigurationPayloadSetObject();
            request.ReaderInformationAPI.ContactSlotConfigurationSet.ReaderCapabilitiesSet.ContactSlotConfigurationPayloadSet.ContactSlotEnableSet = new ContactSlotEnableSet(_value);
            return request;
        }
    }
    #endregion 
    #region EmdSupressionEnableGetRequest 
    internal class EmdSupressionEnableGetRequest : BaseASN1Request
    {
        public EmdSupressionEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new EmdSupressionEnableGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override Request GenerateASN1Request()
        {
            // Contactless settings take a different path: ContactlessSlotConfigurationGet, then
            // ContactlessSlotConfigurationPayloadGet, then ContactlessCommonGet, with no
            // ReaderCapabilities level in between.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToContactlessCommonGetObject();
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.ContactlessCommonGet.EmdSuppresionEnableGet = new EmdSupressionEnableGet();
            return request;
        }
    }
    #endregion
    #region EmdSupressionEnableGetResponse
    internal class EmdSupressionEnableGetResponse : MinimalValidResponse
    {
        readonly ResponseContactlessCommonGet _response;

        public EmdSupressionEnableGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // The reply type ResponseContactlessCommonGet matches the ContactlessCommonGet node
            // the request filled.
            _response = MessageBuilder.Decode<ResponseContactlessCommonGet>(base.PayloadBytes);
        }

        public override byte[] GetValue() 
        {
            // Returns the Value bytes of the EmdSuppresionEnableSet member.
            return _response.Value.EmdSuppresionEnableSet.Value;
        }
    }
    #endregion
    #region EmdSupressionEnableSetRequest 
    internal class EmdSupressionEnableSetRequest : CommonSetRequest
    {
        readonly byte[] _value;

        public EmdSupressionEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder) { _value = value; }

        protected override Request GenerateASN1Request()
        {
            // Same contactless common path as the get request, but on the Set branch, with the
            // stored bytes as the leaf.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToContactlessCommonSetObject();
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.ContactlessCommonSet.EmdSuppresionEnableSet = new EmdSupressionEnableSet(_value);
            return request;
        }
    }
    #endregion    
    #region ExchangeLevelGetRequest 
    internal class ExchangeLevelGetRequest : BaseASN1Request
    {
        public ExchangeLevelGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new ExchangeLevelGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override Request GenerateASN1Request()
        {
            // Shares its factory path and reply type with ContactSlotEnableGetRequest; only the
            // leaf it sets differs.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToContactSlotConfigurationPayloadGetObject();
            request.ReaderInformationAPI.ContactSlotConfigurationGet.ReaderCapabilitiesGet.ContactSlotConfigurationPayloadGet.ExchangeLevelGet = new ExchangeLevelGet();
            return request;
        }
    }
    #endregion
    #region ExchangeLevelGetResponse
    internal class ExchangeLevelGetResponse : MinimalValidResponse
    {
        readonly ResponseContactSlotConfigurationGet _response;

        public ExchangeLevelGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            _response = MessageBuilder.Decode<ResponseContactSlotConfigurationGet>(base.PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Reads the Value of the ExchangeLevelSet member from the shared contact slot reply
            // type.
            return _response.Value.ExchangeLevelSet.Value;
        }
    }
    #endregion
    #region ExchangeLevelSetRequest 
    internal class ExchangeLevelSetRequest : CommonSetRequest
    {
        readonly byte[] _value;

        public ExchangeLevelSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder) { _value = value; }

        protected override Request GenerateASN1Request()
        {
            Request request = Asn1ObjectsFactory.GenerateRequestUpToContactSlotConfigurationPayloadSetObject();
            request.ReaderInformationAPI.ContactSlotConfigurationSet.ReaderCapabilitiesSet.ContactSlotConfigurationPayloadSet.ExchangeLevelSet = new ExchangeLevelSet(_value);
            return request;
        }
    }
    #endregion 
    #region FelicaEnableGetRequest 
    internal class FelicaEnableGetRequest : BaseASN1Request
    {
        public FelicaEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new FelicaEnableGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override Request GenerateASN1Request()
        {
            // FeliCa settings sit under FelicaConfigGet inside the contactless payload, one level
            // below ContactlessSlotConfigurationPayloadGet.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToFelicaConfigGetObject();
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.FelicaConfigGet.FelicaEnableGet = new FelicaEnableGet();
            return request;
        }
    }
    #endregion
    #region FelicaEnableGetResponse
    internal class FelicaEnableGetResponse : MinimalValidResponse
    {
        readonly ResponseFelicaConfigGet _response;

        public FelicaEnableGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            _response = MessageBuilder.Decode<ResponseFelicaConfigGet>(base.PayloadBytes);
        }

        public override byte[] GetValue()
        {
            // Returns the Value bytes of the FelicaEnableSet member of the decoded FeliCa config
            // reply.
            return _response.Value.FelicaEnableSet.Value;
        }
    }
    #endregion
    #region FelicaEnableSetRequest 
    internal class FelicaEnableSetRequest : CommonSetRequest
    {
        readonly byte[] _value;

        public FelicaEnableSetRequest(IMessageBuilder messageBuilder, byte[] value) : base(messageBuilder) { _value = value; }

        protected override Request GenerateASN1Request()
        {
            // Mirrors the get path on the Set branch and places the stored bytes under
            // FelicaConfigSet.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToFelicaConfigSetObject();
            request.ReaderInformationAPI.ContactlessSlotConfigurationSet.ContactlessSlotConfigurationPayloadSet.FelicaConfigSet.FelicaEnableSet = new FelicaEnableSet(_value);
            return request;
        }
    }
    #endregion 
    #region FelicaRxTxBaudRatesGetRequest 
    /// <summary>
    /// Reads the FeliCa receive and transmit baud rates through the same FelicaConfigGet node as
    /// FelicaEnableGetRequest.
    /// </summary>
    internal class FelicaRxTxBaudRatesGetRequest : BaseASN1Request
    {
        public FelicaRxTxBaudRatesGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        public override IResponse CheckAndDecodeResponse()
        {
            return new FelicaRxTxBaudRatesGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override Request GenerateASN1Request()
        {
            Request request = Asn1ObjectsFactory.GenerateRequestUpToFelicaConfigGetObject();
            // Only the leaf differs from FelicaEnableGetRequest: FelicaRxTxBaudRateGet replaces
            // FelicaEnableGet.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.FelicaConfigGet.FelicaRxTxBaudRateGet = new FelicaRxTxBaudRateGet();
            return request;
        }
    }
    #endregion
}
