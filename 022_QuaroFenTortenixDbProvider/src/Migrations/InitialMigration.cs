/*
 * Creates and drops the DefaultCardInfos table that holds ATR patterns and their card descriptions
 * for the default-info database. Up builds the table with an auto-incrementing SQLite key, Down
 * removes it, and BuildTargetModel records the model the database has after Up, the same one the
 * context snapshot holds.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using QuaroFen.Tortenix.DbProvider.Contexts;

namespace QuaroFen.Tortenix.DbProvider.Migrations
{
    public partial class InitialMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both text columns are NOT NULL, matching the Required attributes on DefaultCardInfo,
            // and RecordID uses the SQLite autoincrement annotation so ids are assigned by the
            // database.
            migrationBuilder.CreateTable(
                name: "DefaultCardInfos",
                columns: table => new
                {
                    RecordID = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ATRPattern = table.Column<string>(nullable: false),
                    CardDescription = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DefaultCardInfos", x => x.RecordID);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table discards every stored pattern and description, so reverting this
            // migration loses all data.
            migrationBuilder.DropTable(
                name: "DefaultCardInfos");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.1-rtm-30846");

            modelBuilder.Entity("Elbeto.Tortenix.DbProvider.Models.DefaultCardInfo", b =>
                {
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
