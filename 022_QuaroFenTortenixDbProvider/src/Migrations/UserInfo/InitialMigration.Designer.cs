using QuaroFen.Tortenix.DbProvider.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace QuaroFen.Tortenix.DbProvider.Migrations.UserInfo
{
    [DbContext(typeof(UserInfoContext))]
    [Migration("20180803064230_InitialMigration")]
    partial class InitialMigration
    {
    }
}
