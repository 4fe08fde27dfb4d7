using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LanguageSwitch;
using Microsoft.Win32;
using Xunit;

namespace Jalvolio.Tests
{
    public class LanguageSwitchTests : IDisposable
    {
        const string Root = @"Software\jalvolio Software GmbH\OpenPCS";
        /// <summary>
        /// The process id keeps concurrent test runs apart; all instances within one run share this
        /// folder.
        /// </summary>
        static readonly string TempRoot = Path.Combine(Path.GetTempPath(), "LanguageSwitchTests_" + Process.GetCurrentProcess().Id);

        static LanguageSwitchTests()
        {
            // Mono keeps HKLM in files; this points it at a folder of the test's own before first use.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(TempRoot, "registry"));
        }

        /// <summary>
        /// The trailing "/" is there because file names are appended by plain concatenation.
        /// </summary>
        readonly string installDir = Path.Combine(TempRoot, "Open PCS") + "/";
        readonly string logDir = Path.Combine(TempRoot, "log") + "/";

        void Prepare(string currentVersion)
        {
            Directory.CreateDirectory(installDir);
            Directory.CreateDirectory(logDir);
            string batch = installDir + "RegisterOpenPCS.bat";
            // This is a shell script under the .bat name. It appends to a relative path, so
            // registered.txt appears in installDir only if the batch runs there.
            File.WriteAllText(batch, "#!/bin/sh\necho registered >> registered.txt\n");
            // Without the execute bit the script could not be started.
            Process.Start("chmod", "+x \"" + batch + "\"").WaitForExit();
            // false means no exception when the key is absent, so each test starts from an empty
            // tree.
            Registry.LocalMachine.DeleteSubKeyTree(Root, false);
            using (RegistryKey cur = Registry.LocalMachine.CreateSubKey(Root + @"\CurrentVersion"))
            {
                cur.SetValue("", currentVersion);
                cur.SetValue("logfile", logDir);
            }
            // Every language version points at the same folder, so the batch is found whichever
            // suffix is chosen.
            foreach (string v in new[] { "5.2.d", "5.2.e", "5.2.cs" })
                using (RegistryKey dir = Registry.LocalMachine.CreateSubKey(Root + @"\" + v + @"\OpenPCSDir"))
                    dir.SetValue("", installDir);
        }

        static object CurrentValue(string name)
        {
            using (RegistryKey cur = Registry.LocalMachine.OpenSubKey(Root + @"\CurrentVersion"))
                return cur.GetValue(name);
        }

        string LastLog()
        {
            // Log names have one-second resolution, so the newest is picked by write time.
            string file = Directory.GetFiles(logDir, "DLLlog_*.txt").OrderBy(File.GetLastWriteTimeUtc).Last();
            // Sharing ReadWrite and Delete lets this open a log the switcher may still hold open.
            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var sr = new StreamReader(fs))
                return sr.ReadToEnd();
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Root, false);
            Directory.Delete(TempRoot, true);
        }

        [Fact]
        public void SwitchLanguage_EnglishToGerman_RewritesSuffixAndRunsBatch()
        {
            Prepare("5.2.e");

            Assert.True(new LanguageSwitchServiceDLL().SwitchLanguage("German"));

            Assert.Equal("5.2.d", CurrentValue(""));
            // DefaultVersion is the current version with its language suffix cut off.
            Assert.Equal("5.2", CurrentValue("DefaultVersion"));
            Assert.True(File.Exists(installDir + "registered.txt"));
            Assert.Contains("Successfully changed language.", LastLog());
            // one zero-padded name per second: yyyyMMdd_HHmmss
            Assert.Matches(@"DLLlog_\d{8}_\d{6}\.txt$", Directory.GetFiles(logDir).Single());
        }

        [Fact]
        public void SwitchLanguage_UnsupportedLanguage_ReturnsFalseAndChangesNothing()
        {
            Prepare("5.2.e");

            Assert.False(new LanguageSwitchServiceDLL().SwitchLanguage("French"));

            Assert.Equal("5.2.e", CurrentValue(""));
            // An unsupported language leaves DefaultVersion unset.
            Assert.Null(CurrentValue("DefaultVersion"));
            Assert.False(File.Exists(installDir + "registered.txt"));
            Assert.Contains("Language French is not supported.", LastLog());
        }

        [Fact]
        public void SwitchLanguage_FailingBatch_ReturnsFalse()
        {
            Prepare("5.2.e");
            File.WriteAllText(installDir + "RegisterOpenPCS.bat", "#!/bin/sh\nexit 3\n");

            Assert.False(new LanguageSwitchServiceDLL().SwitchLanguage("German"));

            Assert.Contains("exit code 3", LastLog());
            Assert.DoesNotContain("Successfully changed language.", LastLog());
        }

        [Theory]
        [InlineData("5.2.cs", "English", "5.2.e")]
        [InlineData("5.2.d", "Chinese", "5.2.cs")]
        public void SwitchLanguage_CutsOneOrTwoLetterSuffix(string from, string language, string to)
        {
            Prepare(from);

            new LanguageSwitchServiceDLL().SwitchLanguage(language);

            Assert.Equal(to, CurrentValue(""));
            Assert.Equal("5.2", CurrentValue("DefaultVersion"));
        }
    }
}
