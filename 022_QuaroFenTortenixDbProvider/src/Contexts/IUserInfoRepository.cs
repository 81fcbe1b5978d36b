using System.Threading.Tasks;
using QuaroFen.Tortenix.DbProvider.Repositories.Helpers;

namespace QuaroFen.Tortenix.DbProvider.Contexts
{
    /// <summary>
    /// The user catalogue: descriptions the user entered, kept by ATR.
    /// </summary>
    public interface IUserInfoRepository
    {
        Task<string> GetUserCardInfo(string atrValue);

        Task<int> UpdateUserCardInfo(string atrValue, string userDescription);

        Task<CardDescriptionDictionary> GetAllUserCardInfos();
    }
}
