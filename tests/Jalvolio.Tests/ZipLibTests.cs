using System;
using System.IO;
using NSZipLib;
using Xunit;

namespace Jalvolio.Tests
{
    public class ZipLibTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own fresh folder tree.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "ziplib_" + Guid.NewGuid().ToString("N"));

        public ZipLibTests()
        {
            Directory.CreateDirectory(Path.Combine(work, "project", "sub"));
            File.WriteAllText(Path.Combine(work, "project", "a.txt"), "PROGRAM main END_PROGRAM");
            File.WriteAllText(Path.Combine(work, "project", "sub", "b.var"), "VAR x : INT; END_VAR");
        }

        public void Dispose()
        {
            // Recursive, because the tree holds subfolders and the archives the tests create.
            Directory.Delete(work, true);
        }

        [Fact]
        public void CompressThenDecompress_GivesSameFilesInEmptyFolder()
        {
            IDZipLib zip = new ZipLib();
            Assert.Equal(string.Empty, zip.CompressFile(work, "project", "copy.zip", null));
            Assert.True(File.Exists(Path.Combine(work, "copy.zip")));
            Directory.CreateDirectory(Path.Combine(work, "copy"));

            // The archive is named by folder plus extension, so "copy" and ".zip" read copy.zip
            // and extract into work/copy.
            Assert.Equal(0, zip.DecompressFile(work, "copy", ".zip", null));

            Assert.Equal("PROGRAM main END_PROGRAM", File.ReadAllText(Path.Combine(work, "copy", "a.txt")));
            Assert.Equal("VAR x : INT; END_VAR", File.ReadAllText(Path.Combine(work, "copy", "sub", "b.var")));
            // Exactly two files means nothing beyond the archived entries lands in the target.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(work, "copy"), "*", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void CompressOntoExistingZipName_LeavesZipAndSourceFolderAndReturnsError()
        {
            File.WriteAllText(Path.Combine(work, "old.zip"), "not replaced");

            // Any non-empty string signals an error.
            Assert.NotEqual(string.Empty, new ZipLib().CompressFile(work, "project", "old.zip", null));

            Assert.Equal("not replaced", File.ReadAllText(Path.Combine(work, "old.zip")));
            Assert.True(Directory.Exists(Path.Combine(work, "project")));
        }

        [Fact]
        public void DecompressMissingZip_ReturnsFailedAndRemovesTargetFolder()
        {
            Assert.Equal(1, new ZipLib().DecompressFile(work, "absent", ".zip", null));
            Assert.False(Directory.Exists(Path.Combine(work, "absent")));
        }
    }
}
