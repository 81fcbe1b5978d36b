/*
 * Declares an empty settings class with no members or behavior.
 */
namespace MeltaLor
{
    public class AppSettings
    {
    }
}
