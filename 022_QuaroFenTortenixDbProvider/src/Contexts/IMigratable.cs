namespace QuaroFen.Tortenix.DbProvider.Contexts
{
    /// <summary>
    /// Marks a context whose database is brought up to date with its migrations at startup.
    /// </summary>
    public interface IMigratable
    {
    }
}
