using Microsoft.EntityFrameworkCore;
using QuaroFen.Tortenix.DbProvider.Contexts;
using QuaroFen.Tortenix.DbProvider.Repositories;
using Xunit;

namespace Workbench.Tests.DbProvider
{
    public class CardInfoRepositoryTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory().FullName;

        private T Context<T>(Func<DbContextOptions<T>, T> create) where T : DbContext
        {
            // There is one database file per context type; opening the same type again reopens
            // that file, which is how the tests check what was stored.
            var context = create(new DbContextOptionsBuilder<T>().UseSqlite($"Data Source={Path.Combine(_dir, typeof(T).Name)}.db").Options);
            context.Database.Migrate();
            return context;
        }

        [Fact]
        public async Task DefaultDescriptionIsFoundByAtrAfterImportingAList()
        {
            var list = Path.Combine(_dir, "smartcard_list.txt");
            // An entry is an ATR line, tab-indented description lines and a blank line; # lines
            // are comments and .. stands for any one byte. Two entries, so 2.
            File.WriteAllText(list, "# list\n3B 02 14 50\n\tMultiflex 3k\n\n3B 8F 80 01 .. ..\n\tSome card\n\tsecond line\n\n");
            Assert.Equal(2, await new DefaultInfoRepository(Context<DefaultInfoContext>(o => new(o))).UpdateDefaultCardInfos(list));

            var repository = new DefaultInfoRepository(Context<DefaultInfoContext>(o => new(o)));

            // AA BB fill the two wildcard bytes, and the description lines are joined with a
            // newline.
            Assert.Equal("Some card\nsecond line", await repository.GetDefaultCardInfo("3B8F8001AABB"));
            // No match gives an empty string, not null.
            Assert.Equal("", await repository.GetDefaultCardInfo("3B00"));
            // A pattern matches the whole ATR, also as the server gives it (with its 0x marker).
            Assert.Equal("Multiflex 3k", await repository.GetDefaultCardInfo("0x3B021450"));
            Assert.Equal("", await repository.GetDefaultCardInfo("3B02145001"));
        }

        [Fact]
        public async Task UserDescriptionIsKeptAndReadBack()
        {
            await new UserInfoRepository(Context<UserInfoContext>(o => new(o))).UpdateUserCardInfo("3B021450", "My badge");

            var repository = new UserInfoRepository(Context<UserInfoContext>(o => new(o)));

            Assert.Equal("My badge", await repository.GetUserCardInfo("3B021450"));
            Assert.Equal("My badge", (await repository.GetAllUserCardInfos())["3B021450"]);
        }
    }
}
