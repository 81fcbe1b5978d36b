/*
 * Holds the current model of UserInfoContext, which Entity Framework Core compares with the code
 * model when it builds the next migration for the user-info database. It declares a single entity
 * mapped to UserCardInfos with a database-generated integer key and two required string columns.
 */
using QuaroFen.Tortenix.DbProvider.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace QuaroFen.Tortenix.DbProvider.Migrations.UserInfo
{
    [DbContext(typeof(UserInfoContext))]
    class UserInfoContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.1-rtm-30846");

            modelBuilder.Entity("Elbeto.Tortenix.DbProvider.Models.UserCardInfo", b =>
                {
                    b.Property<int>("RecordID")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ATRPattern")
                        .IsRequired();

                    b.Property<string>("CardDescription")
                        .IsRequired();

                    // No index is declared on ATRPattern, so only RecordID is indexed.
                    b.HasKey("RecordID");

                    b.ToTable("UserCardInfos");
                });
#pragma warning restore 612, 618
        }
    }
}
