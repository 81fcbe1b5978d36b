/*
 * Static entry points that each return a new, independent Apollo or Aurora fluent builder.
 */
using Hid.Tortenix.Workbench.Wbo.Builders;

namespace Hid.Tortenix.Workbench.Wbo
{
    public class WboArchiveBuilder
    {
        public static ApolloWboArchiveBuilder CreateApolloBuilder() =>
            new ApolloWboArchiveBuilder();

        public static AuroraWboArchiveBuilder CreateAuroraBuilder() =>
            new AuroraWboArchiveBuilder();
    }
}
