/*
 * Builds and extracts System.IO.Packaging packages on disk. CreatePackage gathers the files
 * directly in a folder and in each of its immediate subfolders, gives each one a part URI, picks a
 * content type and compression from its extension, and copies its bytes into the new package.
 * UncompressPackage reverses this, writing every part under a destination folder and refusing any
 * part whose path would resolve outside it. Both copy their bytes through CopyStream.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Collections.Generic;

namespace RentaNex
{
    public class CompressionHandler
    {
        public static bool CreatePackage(string sourceDirectory, string packageFullPath)
        {
            try
            {
                // The files list and partUris are filled in the same order, so index i in one
                // always matches index i in the other; the copy loop below depends on this.
                List<string> files = Directory.GetFiles(sourceDirectory).ToList();

                List<Uri> partUris = new List<Uri>();
                for (int i = 0; i < files.Count; i++)
                {
                    partUris.Add(PackUriHelper.CreatePartUri(new Uri(Path.GetFileName(files[i]), UriKind.Relative)));
                }

                // Only one level of subfolders is read; files in deeper folders are not packaged.
                foreach (string directory in Directory.GetDirectories(sourceDirectory))
                {
                    foreach (string fileName in Directory.GetFiles(directory))
                    {
                        files.Add(directory + "\\" + Path.GetFileName(fileName));
                        partUris.Add(PackUriHelper.CreatePartUri(new Uri(Path.GetFileName(directory) + "\\" + Path.GetFileName(fileName), UriKind.Relative)));
                    }

                }

                // FileMode.Create replaces any existing package at this path.
                using (Package package = Package.Open(packageFullPath, FileMode.Create))
                {
                    for (int i = 0; i < partUris.Count; i++)
                    {
                        PackagePart packagePart;
                        string resultExt = Path.GetExtension(partUris[i].ToString()).ToLower();
                        switch (resultExt)
                        {
                            // .scnplg parts are stored uncompressed as application/zip; .scncfg,
                            // .xml and .ldf are compressed as text/xml; any other extension is
                            // compressed as text/plain.
                            case ".scnplg":
                                packagePart = package.CreatePart(partUris[i], "application/zip", CompressionOption.NotCompressed);
                                break;
                            case ".scncfg":
                                packagePart = package.CreatePart(partUris[i], "text/xml", CompressionOption.Normal);
                                break;
                            case ".xml":
                                packagePart = package.CreatePart(partUris[i], "text/xml", CompressionOption.Normal);
                                break;
                            case ".ldf":
                                packagePart = package.CreatePart(partUris[i], "text/xml", CompressionOption.Normal);
                                break;
                            default:
                                packagePart = package.CreatePart(partUris[i], "text/plain", CompressionOption.Normal);
                                break;
                        }

                        using (FileStream stream = new FileStream(files[i], FileMode.Open, FileAccess.Read))
                        {
                            CopyStream(stream, packagePart.GetStream());
                        }
                    }
                }
                return true;

            }
            catch (Exception)
            {
                // Any exception, such as a missing folder or a duplicate part URI, makes the
                // method return false instead of throwing, and a partly written package may be
                // left behind.
                return false;
            }

        }
        public static void UncompressPackage(string sourcePackagePath, string destinationPackagePath, bool Overwrite)
        {
            try
            {
                using (Package package = Package.Open(sourcePackagePath, FileMode.Open, FileAccess.Read))
                {
                    PackagePartCollection parts = package.GetParts();

                    if (!Directory.Exists(destinationPackagePath)) Directory.CreateDirectory(destinationPackagePath);

                    // The trailing separator keeps the prefix check exact: with root C:\out\, a
                    // sibling folder such as C:\out2\x does not pass.
                    string destinationRoot = Path.GetFullPath(destinationPackagePath);
                    if (!destinationRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        destinationRoot += Path.DirectorySeparatorChar;

                    foreach (PackagePart p in parts)
                    {
                        // For a destination of C:\out and a part URI of /a/b.xml, this gives
                        // C:\out/a/b.xml, which becomes C:\out\a\b.xml after the slash
                        // replacement.
                        string destFileName = destinationPackagePath + p.Uri.OriginalString;
                        destFileName = destFileName.Replace('/', '\\');
                        // GetFullPath resolves any .. segments before the check, so a part that
                        // climbs above the destination is caught here.
                        destFileName = Path.GetFullPath(destFileName);
                        if (!destFileName.StartsWith(destinationRoot, StringComparison.OrdinalIgnoreCase))
                            throw new IOException("Package part " + p.Uri.OriginalString + " resolves outside the destination folder.");
                        string destDirectory = Path.GetDirectoryName(destFileName);
                        if (!Directory.Exists(destDirectory)) Directory.CreateDirectory(destDirectory);
                        // Existing files are kept when Overwrite is false; otherwise FileMode.Create
                        // truncates them.
                        if (!Overwrite && File.Exists(destFileName)) continue;
                        using (FileStream stream = new FileStream(destFileName, FileMode.Create, FileAccess.ReadWrite))
                        {
                            CopyStream(p.GetStream(), stream);
                        }
                    }

                    package.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private static void CopyStream(System.IO.Stream source, System.IO.Stream target)
        {
            // Copies in 4096-byte chunks until Read returns 0; the target is neither flushed nor
            // closed here, so the caller must dispose it.
            const int bufSize = 0x1000;
            byte[] buf = new byte[bufSize];
            int bytesRead = 0;
            while ((bytesRead = source.Read(buf, 0, bufSize)) > 0)
                target.Write(buf, 0, bytesRead);
        }
    }
}
