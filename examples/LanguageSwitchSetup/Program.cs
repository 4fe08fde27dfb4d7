// Writes the IDE installation's footprint that the LanguageSwitch service reads (the IDE is not
// here): the registry keys under HKLM "Software\jalvolio Software GmbH\OpenPCS" and a stand-in
// install folder holding a stand-in RegisterOpenPCS.bat.
// Usage: LanguageSwitchSetup.exe INSTALL_DIR LOG_DIR [VERSION [d|e|cs]]
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace LanguageSwitchSetup
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: LanguageSwitchSetup.exe INSTALL_DIR LOG_DIR [VERSION [d|e|cs]]");
                return 1;
            }
            string installDir = Path.GetFullPath(args[0]).TrimEnd('/') + "/";
            string logDir = Path.GetFullPath(args[1]).TrimEnd('/') + "/";
            string version = args.Length > 2 ? args[2] : "5.2";
            string language = args.Length > 3 ? args[3] : "e";
            Directory.CreateDirectory(installDir);
            Directory.CreateDirectory(logDir);

            string batch = installDir + "RegisterOpenPCS.bat";
            File.WriteAllText(batch,
                "#!/bin/sh\n" +
                "# Stand-in for the IDE's RegisterOpenPCS.bat, which registers the IDE's components\n" +
                "# after a language switch. This one only records that it ran.\n" +
                "echo \"RegisterOpenPCS: registering components in $(pwd)\"\n" +
                "date >> registered.log\n");
            Process.Start("chmod", "+x \"" + batch + "\"").WaitForExit();

            string root = @"Software\jalvolio Software GmbH\OpenPCS";
            using (RegistryKey curVer = Registry.LocalMachine.CreateSubKey(root + @"\CurrentVersion"))
            {
                curVer.SetValue("", version + "." + language);
                curVer.SetValue("DefaultVersion", version);
                curVer.SetValue("logfile", logDir);
            }
            foreach (string v in new[] { version, version + ".d", version + ".e", version + ".cs" })
            {
                using (RegistryKey dir = Registry.LocalMachine.CreateSubKey(root + @"\" + v + @"\OpenPCSDir"))
                {
                    dir.SetValue("", installDir);
                }
            }
            Console.WriteLine("Registry written for version " + version + "." + language + ", install folder " + installDir + ", log folder " + logDir);
            return 0;
        }
    }
}
