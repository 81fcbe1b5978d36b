/*
 * Holds one database's settings and builds a SQLite connection from them. The file location
 * becomes a file URI, and the mode string becomes an open mode.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Settings;

using System;
using System.IO;
using System.Reflection;
using Castle.Core.Internal;
using Microsoft.Data.Sqlite;

internal class DbInfo
{
    public string DbFileName { get; set; }
    public string DataSourceRoot { get; set; }
    public string DataSourceRelativeToRoot { get; set; }
    public string ConnectionMode { get; set; }

    public SqliteConnection GetConnection()
    {
        var connectionStringBuilder = new SqliteConnectionStringBuilder
        {
            DataSource = GetDbSource(),
            Mode = GetOpenMode(),
        };

        return new SqliteConnection(connectionStringBuilder.ToString());
    }

    private string GetDbSource()
    {
        // An empty root means the executing assembly's folder. A root that names a special folder,
        // matched without regard to case as in 'LocalApplicationData', resolves to that folder's
        // path. Anything else is used as a literal path.
        var root = DataSourceRoot.IsNullOrEmpty()
            ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
            : Enum.TryParse<Environment.SpecialFolder>(DataSourceRoot, true, out var specialFolder) ? Environment.GetFolderPath(specialFolder) : DataSourceRoot;
        return new UriBuilder
        {
            Scheme = "file",
            Path = Path.Combine(root, DataSourceRelativeToRoot, DbFileName),
            Host = "localhost",
        }.Uri.ToString();
    }

    private SqliteOpenMode GetOpenMode()
    {
        // A null or unparsable mode falls back to ReadOnly.
        return Enum.TryParse<SqliteOpenMode>(ConnectionMode, true, out var mode) ? mode : SqliteOpenMode.ReadOnly;
    }
}
