using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;

namespace NGSFDManager
{
    /// <summary>
    /// Packs a folder tree into an Open Packaging Conventions file and unpacks such a file back
    /// into a folder.
    /// </summary>
    public class CompressionHandler
    {
        /// <summary>
        /// Returns false on any failure instead of throwing, so callers cannot tell which file or
        /// step failed.
        /// </summary>
        public static bool CreatePackage(string sourceDirectory, string packageFullPath)
        {
            try
            {
                var allFiles = Directory.GetFiles(sourceDirectory, "*.*", SearchOption.AllDirectories).ToList();
                // Each part name is the file path with the source folder prefix cut off, so the
                // prefix must match how GetFiles reports paths. A folder with a trailing separator
                // loses one extra character. Part URIs must be unique, so two files differing only
                // in case would collide.
                var partUris = allFiles.Select(t => PackUriHelper.CreatePartUri(new Uri(t.Substring(sourceDirectory.Length), UriKind.Relative))).ToList();
                using (var package = Package.Open(packageFullPath, FileMode.Create))
                {
                    for (var i = 0; i < partUris.Count; i++)
                    {
                        PackagePart packagePart;
                        // Extension matching is case-insensitive, so ".SCNPLG" and ".scnplg" are
                        // stored the same way.
                        var extension = Path.GetExtension(partUris[i].ToString()).ToLower();
                        switch (extension)
                        {
                            // Uncompress these file extentions.
                            case ".scnplg":
                                // Plug-in files are stored without compression; every other type
                                // is compressed.
                                packagePart = package.CreatePart(partUris[i], "application/zip", CompressionOption.NotCompressed);
                                break;
                            // Compress these file extentions.
                            case ".scncfg":
                                packagePart = package.CreatePart(partUris[i], "text/xml", CompressionOption.Normal);
                                break;
                            // Compress these file extentions.
                            case ".xml":
                                packagePart = package.CreatePart(partUris[i], "text/xml", CompressionOption.Normal);
                                break;
                            // Compress these file extentions.
                            case ".ldf":
                                packagePart = package.CreatePart(partUris[i], "text/xml", CompressionOption.Normal);
                                break;

                            default:
                                packagePart = package.CreatePart(partUris[i], "text/plain", CompressionOption.Normal);
                                break;
                        }

                        // Part i always pairs with file i because both lists come from the same
                        // ordered sequence.
                        using (var fileStream = new FileStream(allFiles[i], FileMode.Open, FileAccess.Read))
                        {
                            CopyStream(fileStream, packagePart.GetStream());
                        }
                    }
                }

                // A failure partway leaves a partial package file at packageFullPath, because
                // FileMode.Create has already truncated it.
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Throws on failure. Existing files are kept when Overwrite is false; otherwise they are
        /// replaced through FileMode.Create.
        /// </summary>
        public static void UncompressPackage(string sourcePackagePath, string destinationPackagePath, bool Overwrite)
        {
            using (var package = Package.Open(sourcePackagePath, FileMode.Open))
            {
                //Gets the parts from the package. These parts represent the mapped directory structure.  
                var parts = package.GetParts();

                if (!Directory.Exists(destinationPackagePath))
                    Directory.CreateDirectory(destinationPackagePath);

                // The base path ends in a separator so that "C:\dest" cannot match a sibling such
                // as "C:\dest2" in the prefix check below.
                var basePath = Path.GetFullPath(destinationPackagePath);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    basePath += Path.DirectorySeparatorChar;

                foreach (var packagePart in parts)
                {
                    // Part URIs begin with "/", so concatenating gives "dest/part", and the
                    // slashes are then turned into backslashes. A part name may hold the packed
                    // file name escaped (a space as %20); unescaping gives that name back.
                    var partTargetPath = destinationPackagePath + Uri.UnescapeDataString(packagePart.Uri.OriginalString);
                    partTargetPath = partTargetPath.Replace('/', '\\');
                    partTargetPath = Path.GetFullPath(partTargetPath);
                    // Rejects a part whose resolved path escapes the destination, for example
                    // through "..", before any file is written. Parts already extracted remain on
                    // disk.
                    if (!partTargetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        throw new IOException("Package part lies outside the destination folder: " + packagePart.Uri.OriginalString);
                    var directory = Path.GetDirectoryName(partTargetPath);

                    //If the part represents a file in a sub directory, create the directory if it does not exist  
                    if (!Directory.Exists(directory))
                        Directory.CreateDirectory(directory);

                    if (!Overwrite && File.Exists(partTargetPath))
                        continue;
                    using (var fileStream = new FileStream(partTargetPath, FileMode.Create, FileAccess.ReadWrite))
                    {
                        CopyStream(packagePart.GetStream(), fileStream);
                    }
                }
                package.Close();
            }
        }


        /// <summary>
        /// Copies until Read returns 0. The target is neither flushed nor closed here.
        /// </summary>
        private static void CopyStream(Stream source, Stream target)
        {
            var buffer = new byte[4096];
            var bytesRead = 0;
            while ((bytesRead = source.Read(buffer, 0, 4096)) > 0)
            {
                target.Write(buffer, 0, bytesRead);
            }
        }
    }
}
