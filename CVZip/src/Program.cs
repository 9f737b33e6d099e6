/*
 * Packs a directory into a zip file with "-c dir zip", or unpacks a zip into a folder with "-x zip
 * folder". Extraction resolves each entry against the destination and rejects any that would land
 * outside it. Any exception, including too few arguments, prints its message and makes Main return
 * -1; otherwise it returns 0, even for an unrecognised flag.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace CVZip
{
    class Program
    {
        static int Main(string[] args)
        {
            int ret = 0;

            try
            {
                string src;
                if (args[0] == "-c")
                {
                    // Create Zip file   https://msdn.microsoft.com/ja-jp/library/system.io.compression.zipfile.createfromdirectory(v=vs.110).aspx

                    src = args[2];
                    // CreateFromDirectory throws if the zip file already exists, so an old one is
                    // removed first.
                    if (File.Exists(src))
                    {
                        File.Delete(src);
                    }

                    ZipFile.CreateFromDirectory(args[1], src);
                }
                else if (args[0] == "-x")
                {
                    // Extract Zip files   https://msdn.microsoft.com/ja-jp/library/system.io.compression.zipfileextensions(v=vs.110).aspx

                    src = args[1];
                    string dst = args[2];
                    string target;
                    string targetFolder;

                    // An empty destination means the current directory.
                    string baseFolder = Path.GetFullPath(string.IsNullOrEmpty(dst) ? "." : dst);
                    // The trailing separator keeps a sibling such as "/out2/" from passing the
                    // prefix check for "/out". For example, entry "../x" under base "/tmp/out/"
                    // resolves to "/tmp/x" and is rejected.
                    if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                    {
                        baseFolder += Path.DirectorySeparatorChar;
                    }

                    ZipArchive archive = ZipFile.OpenRead(src);
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        target = Path.GetFullPath(Path.Combine(baseFolder, entry.FullName));
                        if (!target.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new IOException("Entry is outside the destination folder: " + entry.FullName);
                        }
                        targetFolder = Path.GetDirectoryName(target);
                        if (!Directory.Exists(targetFolder))
                        {
                            Directory.CreateDirectory(targetFolder);
                        }
                        // Directory entries such as "sub/" resolve to a path with an empty file
                        // name, so only their folder is created.
                        if (string.IsNullOrEmpty(Path.GetFileName(target)) == false)
                        {
                            // Existing files are overwritten.
                            entry.ExtractToFile(target, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                ret = -1;
            }

            return ret;
        }
    }
}
