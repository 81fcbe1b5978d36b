/*
 * Looks up and refreshes default card descriptions keyed by ATR patterns. A lookup loads every
 * stored row, keeps those whose regex matches the ATR and returns the first description after
 * sorting. An update parses a card list file, then for each record edits, deletes or adds a row
 * and saves all changes in one call.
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
    public class DefaultInfoRepository : IDefaultInfoRepository
    {
        private DefaultInfoContext DbContext { get; }

        public DefaultInfoRepository(DefaultInfoContext dbContext)
        {
            this.DbContext = dbContext ?? throw new ArgumentNullException(nameof(dbContext));
        }

		/// <summary>
		/// Returns the description of the highest-sorted matching pattern, or an empty string when
		/// nothing matches; the result is a fresh copy of that string.
		/// </summary>
		public async Task<string> GetDefaultCardInfo(string atrValue)
		{
            var matchingCardInfos = await GetMatchingCardInfos(atrValue);

            var description = matchingCardInfos.Select(x => x.CardDescription).DefaultIfEmpty("").First();
            return new string(description.ToCharArray());
        }
        private async Task<List<DefaultCardInfo>> GetMatchingCardInfos(string atrValue)
        {
            var defaultCardInfos = await DbContext.DefaultCardInfos.ToListAsync();

            // Each stored pattern is compiled per call, so an invalid pattern throws here for
            // every lookup. A pattern must match the whole ATR, which may carry the 0x marker the
            // server's ATRs start with. Sorting descending by pattern text makes the first result
            // deterministic when several patterns match.
            return defaultCardInfos.Where((a) => new Regex(@"\A(?:0x)?(?:" + a.ATRPattern + @")\z").IsMatch(atrValue))
                .OrderByDescending((a) => a.ATRPattern).ToList();
        }

        /// <summary>
        /// Returns true when a row with exactly this pattern text exists: a changed non-empty
        /// description overwrites it, an empty one marks it for deletion, and an equal one leaves
        /// it untouched. Tracked rows are searched first so that a second record with the same
        /// pattern in one batch updates the row added for the first instead of adding another.
        /// </summary>
        private bool CardDescriptionUpdated(DefaultCardInfo card)
        {
            var cardInfo = DbContext.DefaultCardInfos.Local
                .Where((a) => a.ATRPattern == card.ATRPattern)
                .DefaultIfEmpty(null)
                .First() ??
                DbContext.DefaultCardInfos
                .Where((a) => a.ATRPattern == card.ATRPattern)
                .AsEnumerable()
                .DefaultIfEmpty(null)
                .First();

            if (cardInfo == null)
            {
                return false;
            }

            if (cardInfo.CardDescription != card.CardDescription)
            {
                if (card.CardDescription.Length > 0)
                {
                    cardInfo.CardDescription = card.CardDescription;
                }
                else
                {
                    DbContext.DefaultCardInfos.Remove(cardInfo);
                }
            }

            return true;
        }
		
		internal Task<int> UpdateDefaultCardInfos(List<DefaultCardInfo> cardDescriptions)
		{
            foreach (var cardDescription in cardDescriptions)
            {
                if (!CardDescriptionUpdated(cardDescription))
                {
                    DbContext.DefaultCardInfos.Add(cardDescription);
                }
            }

            // Nothing reaches the database until this single save, whose result is the number of
            // state entries written.
            return DbContext.SaveChangesAsync();
        }

        public async Task<int> UpdateDefaultCardInfos(string fileName)
        {
            var cardDescriptions = new SmartCardFileParser(fileName);
            var cards = await cardDescriptions.ParseFilAsync();

            return await UpdateDefaultCardInfos(cards);
        }
    }
}
