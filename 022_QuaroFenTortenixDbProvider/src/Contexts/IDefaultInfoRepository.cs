using System.Threading.Tasks;

namespace QuaroFen.Tortenix.DbProvider.Contexts
{
    /// <summary>
    /// The default catalogue: descriptions looked up by ATR, loaded from a smart card list file.
    /// </summary>
    public interface IDefaultInfoRepository
    {
        Task<string> GetDefaultCardInfo(string atrValue);

        Task<int> UpdateDefaultCardInfos(string fileName);
    }
}
