/*
 * Records the current model of DefaultInfoContext, which Entity Framework Core compares against
 * when it generates the next migration. It declares one entity with a database-generated integer
 * key and two required string columns, mapped to the DefaultCardInfos table.
 */
using QuaroFen.Tortenix.DbProvider.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace QuaroFen.Tortenix.DbProvider.Migrations
{
    [DbContext(typeof(DefaultInfoContext))]
    class DefaultInfoContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.1-rtm-30846");

            modelBuilder.Entity("Elbeto.Tortenix.DbProvider.Models.DefaultCardInfo", b =>
                {
                    // ValueGeneratedOnAdd lets the database assign RecordID when a row is
                    // inserted.
                    b.Property<int>("RecordID")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ATRPattern")
                        .IsRequired();

                    b.Property<string>("CardDescription")
                        .IsRequired();

                    b.HasKey("RecordID");

                    b.ToTable("DefaultCardInfos");
                });
#pragma warning restore 612, 618
        }
    }
}
