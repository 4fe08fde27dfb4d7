using System;
using System.IO;
using NSZipLib;

namespace ZipExample
{
    /// <summary>
    /// Example for NSZipLib: compresses a folder into a zip next to it, then unpacks that zip
    /// into a folder of the same name under another directory.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: ZipExample.exe <folder to compress> <directory to unpack into>");
                return 1;
            }
            string folder = Path.GetFullPath(args[0]).TrimEnd(Path.DirectorySeparatorChar);
            string parent = Path.GetDirectoryName(folder);
            string name = Path.GetFileName(folder);
            string zipName = name + ".zip";
            IDZipLib zip = new ZipLib();
            string error = zip.CompressFile(parent, name, zipName, null);
            if (error != string.Empty)
            {
                Console.WriteLine(error);
                return 1;
            }
            Console.WriteLine("compressed " + folder + " -> " + Path.Combine(parent, zipName));

            string target = Path.GetFullPath(args[1]);
            Directory.CreateDirectory(target);
            File.Copy(Path.Combine(parent, zipName), Path.Combine(target, zipName), true);
            int result = zip.DecompressFile(target, name, ".zip", null);
            Console.WriteLine("decompressed into " + Path.Combine(target, name) + ": " + result + " (0 ok, 1 failed, 2 folder not empty)");
            return result;
        }
    }
}
