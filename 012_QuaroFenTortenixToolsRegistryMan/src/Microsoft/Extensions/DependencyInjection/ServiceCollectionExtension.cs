/*
 * Registers a single shared runner that launches regman.exe from the folder holding this assembly.
 */
using System;
using System.IO;
using System.Reflection;
using QuaroFen.Tortenix.Tools.RegistryManipulator;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ServiceCollectionExtension
    {
        public static IServiceCollection AddRegistryManagerRunner(this IServiceCollection services)
        {
            var extensionBundlePath = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            // CodeBase is a file URI, so its path is unescaped before the parent folder is taken,
            // or spaces would stay as %20.
            var regmanFileInfo = new FileInfo(Path.Combine(Directory.GetParent(Uri.UnescapeDataString(extensionBundlePath.Path)).FullName, "regman.exe"));
            return services.AddSingleton<IRegistryManipulatorRunner>(new RegistryManipulatorRunner(regmanFileInfo));
        }
    }
}
