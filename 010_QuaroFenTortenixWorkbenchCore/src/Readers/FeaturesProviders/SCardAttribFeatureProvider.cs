/*
 * Reads and writes one smart card attribute chosen at construction. It uses the reader API's
 * GetAttrib and SetAttrib directly instead of building a request through the factory.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class SCardAttribFeatureProvider : BaseFeatureProvider<byte[]>
    {
        /// <summary>
        /// The attribute that every get and set call addresses; it is fixed for the provider's
        /// lifetime.
        /// </summary>
        private readonly SmartCardAttributeId _attribID;

        public SCardAttribFeatureProvider(IReaderApi readerApi, SmartCardAttributeId attrId) : base(readerApi)
        {
            _attribID = attrId;
        }

        public override byte[] GetFeature()
        {
            return ReaderApi.GetAttrib(_attribID);
        }

        public override void SetFeature(byte[] feature)
        {
            ReaderApi.SetAttrib(_attribID, feature);
        }
    }
}
