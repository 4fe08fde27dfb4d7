using System;
using System.IO;
using System.IO.Compression;
using System.Windows;

namespace NSZipLib
{
    public interface IDZipLib
    {
        string CompressFile(string subPath, string subDirectory, string prjVarFileName, string password);
        int DecompressFile(string subPath, string prjVarFileName, string zipExt, string password);
    }

    public class ZipLib : IDZipLib
    {
        public ZipLib()
        {
        }

        /// <summary>
        /// Reports failure as false instead of throwing, so callers may ignore a missing or locked
        /// folder.
        /// </summary>
        internal bool DeleteDirectoryRecursively(string path)
        {
            try
            {
                Directory.Delete(path, true);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public string CompressFile(string subPath, string subDirectory, string prjZipFileName, string password)
        {
            string zipPath = Path.Combine(subPath, prjZipFileName);
            string sourcePath = Path.Combine(subPath, subDirectory);
            try
            {
                ZipFile.CreateFromDirectory(sourcePath, zipPath);
            }
            catch (Exception ex)
            {
                // On any failure the source folder is kept and the error message is returned; the
                // empty string means success.
                return ex.Message;
            }
            return string.Empty;
        }

        public int DecompressFile(string subPath, string prjVarFileName, string zipExt, string password)
        {
            string targetPath = Path.Combine(subPath, prjVarFileName);
            string zipPath = Path.Combine(subPath, prjVarFileName + zipExt);
            DirectoryInfo di = new DirectoryInfo(targetPath);
            // Check if subdirectory exist and it is not empty.
            if (Directory.Exists(targetPath) && di.GetFiles().Length + di.GetDirectories().Length > 0)
            {
                ShowErrorMessage(String.Format(Properties.Resources.String_Msg_Subdirectory_Exist, prjVarFileName), Properties.Resources.String_Title_Error);
                return 2;
            }
            // This point is reached only when the folder is missing or empty, so nothing with
            // content is removed here.
            DeleteDirectoryRecursively(targetPath);
            Directory.CreateDirectory(targetPath);
            try
            {
                // Extraction throws if an entry already exists, which the freshly created empty
                // target rules out.
                ZipFile.ExtractToDirectory(zipPath, targetPath);
            }
            catch (Exception)
            {
                // Removes partly extracted files. Return codes are 0 for success, 1 for failed
                // extraction and 2 for a non-empty folder.
                DeleteDirectoryRecursively(targetPath);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The WPF message box stands in its own method, so DecompressFile itself is JIT-compiled
        /// where the WPF assemblies are missing (Mono) and only this path needs them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ShowErrorMessage(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
        }

    }
}
