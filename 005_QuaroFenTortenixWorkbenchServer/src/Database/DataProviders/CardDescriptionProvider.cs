using System;
using QuaroFen.Tortenix.DbProvider.Contexts;

namespace QuaroFen.Tortenix.Workbench.Server.Database.DataProviders;

/// <summary>
/// Reads default descriptions from the shipped catalogue and keeps user descriptions in the user
/// catalogue, both through the DbProvider repositories.
/// </summary>
public class CardDescriptionProvider : ICardDescriptionProvider
{
    private readonly IDefaultInfoRepository _defaultInfoRepository;
    private readonly IUserInfoRepository _userInfoRepository;

    public CardDescriptionProvider(IDefaultInfoRepository defaultInfoRepository, IUserInfoRepository userInfoRepository)
    {
        // Both repositories are required; null fails at construction rather than on first use.
        _defaultInfoRepository = defaultInfoRepository ?? throw new ArgumentNullException(nameof(defaultInfoRepository));
        _userInfoRepository = userInfoRepository ?? throw new ArgumentNullException(nameof(userInfoRepository));
    }

    /// <summary>
    /// Blocks the calling thread until the repository task completes. GetResult rethrows the task's
    /// own exception rather than an AggregateException.
    /// </summary>
    public string GetDefaultCardDescription(string atr) => _defaultInfoRepository.GetDefaultCardInfo(atr).GetAwaiter().GetResult();

    public string GetUserCardDescription(string atr) => _userInfoRepository.GetUserCardInfo(atr).GetAwaiter().GetResult();

    public void SetUserCardDescription(string atr, string description) => _userInfoRepository.UpdateUserCardInfo(atr, description).GetAwaiter().GetResult();
}
