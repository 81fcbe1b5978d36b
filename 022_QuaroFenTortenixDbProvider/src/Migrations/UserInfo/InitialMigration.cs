/*
 * Creates and drops the UserCardInfos table for the user-info database, with the same columns as
 * the default table but under UserInfoContext and its own migration history. Up adds the table
 * with an auto-incrementing SQLite key and two required text columns, Down removes it, and
 * BuildTargetModel records the resulting model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using QuaroFen.Tortenix.DbProvider.Contexts;

namespace QuaroFen.Tortenix.DbProvider.Migrations.UserInfo
{
    public partial class InitialMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "UserCardInfos",
                columns: table => new
                {
                    RecordID = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ATRPattern = table.Column<string>(nullable: false),
                    CardDescription = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    // RecordID alone is the primary key, so nothing in the schema prevents two
                    // rows with the same ATRPattern.
                    table.PrimaryKey("PK_UserCardInfos", x => x.RecordID);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting deletes the table and every user-entered description with it.
            migrationBuilder.DropTable(
                name: "UserCardInfos");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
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

                    b.HasKey("RecordID");

                    b.ToTable("UserCardInfos");
                });
#pragma warning restore 612, 618
        }
    }
}
