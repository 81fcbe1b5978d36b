using System.Text;
using Hid.Tortenix.Workbench.Wbo;
using Hid.Tortenix.Workbench.Wbo.Data.Apollo;
using Hid.Tortenix.Workbench.Wbo.Data.Aurora;
using Hid.Tortenix.Workbench.Wbo.Data.Enum;
using Xunit;

namespace Workbench.Tests.Wbo
{
    public class WboArchiveTests
    {
        private static string Read(Stream s) => new StreamReader(s).ReadToEnd();

        [Fact]
        public void ApolloArchiveBuiltIsReadBackWithTheSameFiles()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(dir, "core.bin"), "core");
            File.WriteAllText(Path.Combine(dir, "ble.bin"), "ble");
            var output = new MemoryStream();
            WboArchiveBuilder.CreateApolloBuilder()
                .AddComponent(Path.Combine(dir, "core.bin"), ApolloFileType.CoreFirmware, "1.2", "Core")
                .AddComponent(Path.Combine(dir, "ble.bin"), ApolloFileType.Ble, "3.4")
                .AddPackageDescription("package").Build(output);

            // The archive is read from a copy of the bytes, so it does not depend on where writing
            // left the output stream.
            using var archive = new WboArchive(new MemoryStream(output.ToArray()));
            var files = archive.GetApolloFiles();

            Assert.Equal((SpecFileVersion.V3_0_0, ArchiveType.ApolloUpdate, "package"),
                (archive.SpecFile.Version, archive.SpecFile.Type, archive.SpecFile.PackageDescription));
            // A file added as CoreFirmware reads back as Core, and files come back in the order
            // they were added.
            Assert.Equal(new[] { (ApolloFileType.Core, "1.2", "core"), (ApolloFileType.Ble, "3.4", "ble") },
                files.Select(f => (f.ApolloFileType, f.Version, Read(f.GetContent()))));
            // An Apollo archive refuses to be read as Aurora.
            Assert.Throws<ArgumentException>(() => archive.GetAuroraFiles());
        }

        [Fact]
        public void AuroraArchiveBuiltIsReadBackWithTheSameFiles()
        {
            Stream Text(string s) => new MemoryStream(Encoding.UTF8.GetBytes(s));
            var output = new MemoryStream();
            WboArchiveBuilder.CreateAuroraBuilder()
                .AddFirmwareComponent(Text("manifest"), b => b.AddCoreFirmware(Text("core"), "1").AddBleFirmware(Text("ble"), "2"))
                .Build(output);

            using var archive = new WboArchive(new MemoryStream(output.ToArray()));
            var component = Assert.Single(archive.GetAuroraFiles());

            Assert.Equal("manifest", Read(component.GetManifest()));
            // Contents keep the order the builder added them, core before ble.
            Assert.Equal(new[] { "Core 1 core", "Ble 2 ble" },
                component.Contents.Select(c => $"{c.AuroraFileType} {c.Version} {Read(c.GetContent())}"));
        }
    }
}
