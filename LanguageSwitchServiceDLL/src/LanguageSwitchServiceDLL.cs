/*
 * Switches the product's active language by rewriting registry entries under the local-machine key
 * and then running the registration batch file from the install directory, logging each step to a
 * new timestamped text file. SwitchLanguage drives the whole flow: it opens the log, maps the
 * language name to a suffix, calls SetRegPathRoot to change the current version value, then calls
 * ExecuteBatchFile. ExecuteBatchFile finds the install directory through GetInstallDir and
 * GetRegPathRoot, which read the version value that SetRegPathRoot has just written.
 */
using System;

using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace LanguageSwitch
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain use an instance
    /// through a proxy.
    /// </summary>
    public class LanguageSwitchServiceDLL : MarshalByRefObject
    {
        private StreamWriter m_SWLogFile;

        private string m_RegPathRoot;

        public LanguageSwitchServiceDLL()
        {
            GetLogFilePath("OpenPCS");
        }

        public void SetLogFilePath()
        {
            string sLogfilePath = GetLogFilePath("OpenPCS");
            // The name carries the time to the second, so each call opens a fresh file unless two
            // calls fall in the same second.
            string sLogFileName = "DLLlog_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";
            // Plain concatenation, so the registry "logfile" value must end with a path separator.
            sLogfilePath = sLogfilePath + sLogFileName;
            File.Delete(sLogfilePath);

            m_SWLogFile = File.AppendText(sLogfilePath);
            m_SWLogFile.AutoFlush = true;
        }

        public bool SwitchLanguage(string sLanguage)
        {
            SetLogFilePath();
            // SetLogFilePath must run first, because every later write uses the writer it creates.
            m_SWLogFile.WriteLine( "(" + DateTime.Now.ToString() + ") Switch to language: " + sLanguage);
            // Each supported name maps to the suffix that SetRegPathRoot appends; any other name
            // is logged and returns false before the registry or batch file is touched.
            switch (sLanguage)
            {
                case "German":
                    SetRegPathRoot("OpenPCS", "d");
                    break;
                case "English":
                    SetRegPathRoot("OpenPCS", "e");
                    break;
                case "Chinese":
                    SetRegPathRoot("OpenPCS", "cs");
                    break;
                default:
                    m_SWLogFile.WriteLine("Language " + sLanguage + " is not supported.");
                    m_SWLogFile.Flush();
                    return false;
            }
            bool success = ExecuteBatchFile();
            m_SWLogFile.Flush();
            return success;
        }

        public void SetRegPathRoot(string Product, string Language)
        {
            RegistryKey root = Registry.LocalMachine;
            string path = @"Software\jalvolio Software GmbH\" + Product;
            RegistryKey pathKey = root.OpenSubKey(path, true);
            RegistryKey curVerKey = pathKey.OpenSubKey("CurrentVersion", true);
            // The unnamed default value holds the version plus a language suffix, for example
            // "5.2.e".
            string curVer = (string)curVerKey.GetValue("");

            // The suffix is stripped together with its dot: "5.2.d" or "5.2.e" lose two characters
            // and "5.2.cs" loses three, giving "5.2"; a value with no known suffix leaves the
            // registry unchanged.
            if (curVer.Substring(curVer.Length - 1, 1) == "d")
            {
                curVer = curVer.Substring(0, curVer.Length - 2);
            }
            else if (curVer.Substring(curVer.Length - 1, 1) == "e")
            {
                curVer = curVer.Substring(0, curVer.Length - 2);
            }
            else if (curVer.Substring(curVer.Length - 1, 1) == "s" && curVer.Substring(curVer.Length - 2, 1) == "c")
            {
                curVer = curVer.Substring(0, curVer.Length - 3);
            }
            else
            {
                return;
            }

            // DefaultVersion is written before the language code is checked, so an unknown code
            // still updates it but leaves the default value as it was.
            curVerKey.SetValue("DefaultVersion", curVer);

            switch (Language)
            {
                case "d":
                    curVer = curVer + ".d";
                    break;
                case "e":
                    curVer = curVer + ".e";
                    break;
                case "cs":
                    curVer = curVer + ".cs";
                    break;
                default:
                    return; 
            }
            
            
            path = path + "\\" + (string)curVerKey.GetValue("");
            // With "5.2" and code "cs" the default value becomes "5.2.cs", which GetRegPathRoot
            // later reads when called with an empty version name.
            curVerKey.SetValue("", curVer);
        }

        public string GetInstallDir(string Product, string Version)
        {
            RegistryKey root = Registry.LocalMachine;
            // The install directory is the default value of a subkey beneath the version key
            // located by GetRegPathRoot.
            string path = GetRegPathRoot(Product, Version) + @"\OpenPCSDir";
            RegistryKey pathKey = root.OpenSubKey(path);
            return (string)pathKey.GetValue("");
        }

        public string GetRegPathRoot(string Product, string Version)
        {
            RegistryKey root = Registry.LocalMachine;
            string path = @"Software\jalvolio Software GmbH\" + Product;
            RegistryKey pathKey = root.OpenSubKey(path);
            RegistryKey curVerKey = pathKey.OpenSubKey("CurrentVersion");
            string[] curVer = pathKey.GetValueNames();

            // An empty Version reads the default value, so "5.2.e" yields the product key path
            // followed by "\5.2.e".
            path = path + "\\" + (string)curVerKey.GetValue(Version);
            m_RegPathRoot = path;

            return (path);
        }

        public string GetLogFilePath(string Product)
        {
            RegistryKey root = Registry.LocalMachine;
            string path = @"Software\jalvolio Software GmbH\" + Product;
            RegistryKey pathKey = root.OpenSubKey(path);
            RegistryKey curVerKey = pathKey.OpenSubKey("CurrentVersion");
            string[] curVer = pathKey.GetValueNames();

            path = (string)curVerKey.GetValue("logfile");

            return (path);
        }

        public bool ExecuteBatchFile()
        {
            string sInstallDir = GetInstallDir("OpenPCS", "");
            // The install directory must end with a separator. The path goes unquoted: Process
            // quotes it itself where a command line is built, and Mono takes quotes as part of it.
            string theCommand = sInstallDir + "RegisterOpenPCS.bat";
            m_SWLogFile.WriteLine("(" + DateTime.Now.ToString() + ") Fileinfo: " + theCommand);
            var proc1 = new System.Diagnostics.Process();
            proc1.StartInfo.FileName = theCommand;
            // Redirecting output requires UseShellExecute to be false.
            proc1.StartInfo.UseShellExecute = false;
            proc1.StartInfo.RedirectStandardOutput = true;
            proc1.StartInfo.RedirectStandardError = true;
            proc1.StartInfo.WorkingDirectory = sInstallDir;
            // Output and error lines arrive asynchronously and both go to the same log through
            // OutputHandler.
            proc1.OutputDataReceived += new DataReceivedEventHandler(OutputHandler);
            proc1.ErrorDataReceived += new DataReceivedEventHandler(OutputHandler);
            proc1.Start();
            proc1.BeginOutputReadLine();
            proc1.BeginErrorReadLine();
            m_SWLogFile.WriteLine("starting: " + proc1.StartInfo.FileName);
            // The parameterless wait also waits for the redirected streams to finish, so all
            // script output is logged before the exit code is read.
            proc1.WaitForExit();
            int exitCode = proc1.ExitCode;
            proc1.Close();
            // Any nonzero exit code counts as failure and makes SwitchLanguage return false.
            if (exitCode != 0)
            {
                m_SWLogFile.WriteLine("(" + DateTime.Now.ToString() + ") Script failed with exit code " + exitCode.ToString());
                m_SWLogFile.Flush();
                return false;
            }
            m_SWLogFile.WriteLine("Successfully changed language.");
            m_SWLogFile.Flush();
            return true;
        }

        void OutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Data is null once a stream closes, which writes an empty line.
            m_SWLogFile.WriteLine(outLine.Data);
        }
    }
}
