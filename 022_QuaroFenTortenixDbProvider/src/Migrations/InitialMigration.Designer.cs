using QuaroFen.Tortenix.DbProvider.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace QuaroFen.Tortenix.DbProvider.Migrations
{
    [DbContext(typeof(DefaultInfoContext))]
    [Migration("20180803064204_InitialMigration")]
    partial class InitialMigration
    {
    }
}
