/*
 * Stores and retrieves user-entered card descriptions in the user-info database. GetUserCardInfo
 * loads all rows, keeps those whose pattern matches the ATR and returns the first description
 * after sorting, or an empty string. UpdateUserCardInfo stores the ATR itself as the pattern,
 * editing or deleting a row with that exact text or adding a new one, then saves.
 * GetAllUserCardInfos returns every row as a pattern-to-description map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using QuaroFen.Tortenix.DbProvider.Contexts;
using QuaroFen.Tortenix.DbProvider.Models;
using QuaroFen.Tortenix.DbProvider.Repositories.Helpers;

namespace QuaroFen.Tortenix.DbProvider.Repositories
{
    public class UserInfoRepository : IUserInfoRepository
    {
        private UserInfoContext DbContext { get; }

        public UserInfoRepository(UserInfoContext dbContext)
        {
            this.DbContext = dbContext ?? throw new ArgumentNullException(nameof(dbContext));
        }

        public async Task<string> GetUserCardInfo(string atrValue)
        {
            var matchingCardInfos = await GetMatchingCardInfos(atrValue);

            var description = matchingCardInfos.Select(x => x.CardDescription).DefaultIfEmpty("").First();
            return new string(description.ToCharArray());
        }

        /// <summary>
        /// Patterns are used without anchors, so a stored ATR also matches any longer ATR that
        /// contains it, and an invalid stored pattern throws on every lookup.
        /// </summary>
        private async Task<List<UserCardInfo>> GetMatchingCardInfos(string atrValue)
        {
            var userCardInfos  = await DbContext.UserCardInfos.ToListAsync();

            // Find the matching cardInfos whose ATRPattern can match the Atr of the connected card.
            // Sort the found cardInfos by ATR pattern and return the list.
            return userCardInfos.Where((a) => new Regex(a.ATRPattern).IsMatch(atrValue))
                .OrderByDescending((a) => a.ATRPattern).ToList();
        }

        public Task<int> UpdateUserCardInfo(string atrValue, string userDescription)
        {
            if (!UserDescriptionUpdated(atrValue, userDescription))
            {
                var newCardInfo = new UserCardInfo() { ATRPattern = atrValue, CardDescription = userDescription };

                DbContext.UserCardInfos.Add(newCardInfo);
            }

            return DbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Same rule as the default repository: true when a row with this exact pattern exists,
        /// with a changed non-empty description applied and an empty one marking the row for
        /// removal. The fallback query loads the whole table before filtering.
        /// </summary>
        private bool UserDescriptionUpdated(string atrValue, string userDescription)
        {
            var cardInfo = DbContext.UserCardInfos.Local.ToList()
                .Where((a) => a.ATRPattern == atrValue)
                .DefaultIfEmpty(null)
                .First() ??
               DbContext.UserCardInfos.ToList()
                .Where((a) => a.ATRPattern == atrValue)
                .DefaultIfEmpty(null)
                .First();

            if (cardInfo == null)
            {
                return false;
            }

            if (cardInfo.CardDescription != userDescription)
            {
                if (userDescription.Length > 0)
                {
                    cardInfo.CardDescription = userDescription;
                }
                else
                {
                    DbContext.UserCardInfos.Remove(cardInfo);
                }
            }

            return true;
        }

        public async Task<CardDescriptionDictionary> GetAllUserCardInfos()
        {
            var cardMap = new CardDescriptionDictionary();

            var cardInfos = await DbContext.UserCardInfos.ToListAsync();
            foreach (var cardInfo in cardInfos)
            {
                // Add throws ArgumentException if two rows share a pattern.
                cardMap.Add(cardInfo.ATRPattern, cardInfo.CardDescription);
            }

            return cardMap;
        }
    }
}
