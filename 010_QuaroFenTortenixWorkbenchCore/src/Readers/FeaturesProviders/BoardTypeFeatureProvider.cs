/*
 * Reads the board type with one request and casts the first reply byte to BoardType; setting is
 * not overridden, so SetFeature throws NotSupportedException from the base class.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for reading board type.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider{QuaroFen.Tortenix.Workbench.Core.Readers.Data.BoardType}" />
    internal class BoardTypeFeatureProvider : BaseFeatureProvider<BoardType>
    {
        public BoardTypeFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        public override BoardType GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateBoardTypeGetRequest();
            ReaderApi.SendRequest(request);

            var data = request.CheckAndDecodeResponse().GetValue();

            // The cast does not check the byte against BoardType's members, so a byte with no
            // matching member comes back as a bare numeric enum value.
            return (BoardType)data[0];
        }
    }
}
