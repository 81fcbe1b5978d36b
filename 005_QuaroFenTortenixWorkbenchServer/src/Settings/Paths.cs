/*
 * Holds the Base, Log and Persistance path settings as strings.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Settings;


internal class Paths
{
    public string Base { get; set; }
    public string Log { get; set; }
    public string Persistance { get; set; }
}
