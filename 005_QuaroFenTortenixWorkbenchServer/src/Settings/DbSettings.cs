/*
 * Groups the default and user database connection settings.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Settings;


internal class DbSettings
{
    public DbInfo DefaultInfoDb { get; set; }
    public DbInfo UserInfoDb { get; set; }
}
