using Microsoft.EntityFrameworkCore;
using QuaroFen.Tortenix.DbProvider.Models;

namespace QuaroFen.Tortenix.DbProvider.Contexts
{
    /// <summary>
    /// The default catalogue: table DefaultCardInfos, as created by Migrations.InitialMigration.
    /// </summary>
    public class DefaultInfoContext : DbContext, IMigratable
    {
        public DefaultInfoContext(DbContextOptions<DefaultInfoContext> options) : base(options)
        {
        }

        public DbSet<DefaultCardInfo> DefaultCardInfos { get; set; }
    }
}
