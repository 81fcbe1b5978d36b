using Microsoft.EntityFrameworkCore;
using QuaroFen.Tortenix.DbProvider.Models;

namespace QuaroFen.Tortenix.DbProvider.Contexts
{
    /// <summary>
    /// The user catalogue: table UserCardInfos, as created by Migrations.UserInfo.InitialMigration.
    /// </summary>
    public class UserInfoContext : DbContext, IMigratable
    {
        public UserInfoContext(DbContextOptions<UserInfoContext> options) : base(options)
        {
        }

        public DbSet<UserCardInfo> UserCardInfos { get; set; }
    }
}
