/*
 * Re-encodes source files under a project's folder to UTF-8 without a byte order mark. Main takes
 * the folder of the path given as first argument, recursively collects files with five extensions,
 * and for each detects its charset with Ude, reads it in that encoding and rewrites it in place. A
 * result or error line per file is collected and handed to MessageHelper at the end.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using Ude;
using System.Globalization;

namespace UTF8Conv
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 2)
            {
                Console.WriteLine("Usage: UTF8Conv.exe PROJECT_PATH");
                return;
            }

            string projectDir = null;
            try
            {
                // GetDirectoryName drops the last path part, so a project file path yields its
                // containing folder; with no arguments, args[0] throws and lands in the catch
                // below.
                projectDir = Path.GetDirectoryName(args[0]);
            }
            catch (Exception)
            {
                Console.WriteLine("Invalid project path!");
                return;
            }

            if (!Directory.Exists(projectDir))
            {
                Console.WriteLine("Invalid project path!");
                return;
            }

            string messageBuffer = null;
            UTF8Encoding utf8enc = new UTF8Encoding(false);
            // A fixed culture keeps the case-insensitive extension match independent of the
            // machine's locale, so ".ST" also matches.
            CultureInfo ci = new CultureInfo("en-US");
            var files = Directory.EnumerateFiles(projectDir, "*.*", SearchOption.AllDirectories)
                .Where(s => s.EndsWith(".st", true, ci) ||
                s.EndsWith(".poe", true, ci) || s.EndsWith(".cfc", true, ci) ||
                s.EndsWith(".fbd", true, ci) || s.EndsWith(".typ", true, ci));

            CharsetDetector cdet = new CharsetDetector();
            foreach (string file in files)
            {
                try
                {
                    // One detector is reused, so Reset clears the previous file's state.
                    cdet.Reset();
                    FileStream fin = File.OpenRead(file);
                    cdet.Feed(fin);
                    cdet.DataEnd();
                    // An undetected charset makes GetEncoding throw, which is reported as an
                    // error.
                    Encoding srcenc = Encoding.GetEncoding(cdet.Charset);
                    fin.Close();

                    string content = null;
                    using (StreamReader sr = new StreamReader(file, srcenc))
                    {
                        content += sr.ReadToEnd();
                    }

                    // The whole file is read before this writer truncates it.
                    using (StreamWriter sw = new StreamWriter(file, false, utf8enc))
                    {
                        sw.Write(content.ToString());
                    }

                    messageBuffer += file + " converted from " + cdet.Charset + " to UTF-8." + "\n";
                }
                catch (Exception)
                {
                    messageBuffer += file + "(3,1,1): E: Error converting to UTF-8." + "\n";
                }
            }

            // messageBuffer stays null when no file matched.
            MessageHelper msghlp = new MessageHelper();
            int windowId = msghlp.getWindowId("JalvolioOpenPCSFrameWorkClass", null);
            msghlp.sendWindowsStringMessage(windowId, 0, messageBuffer);
        }
    }
}
