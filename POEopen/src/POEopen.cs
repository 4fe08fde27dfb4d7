/*
 * Takes a file path and an optional editor from the command line, replaces the path's last
 * extension with ".poe", and opens that path in the editor, which defaults to notepad.exe.
 */
using System.Diagnostics;
using System;

namespace POEopen {
    class POEopen {
        [STAThread]
        static void Main(string[] args) {
            string fileEditor = "notepad.exe";// standard editor
            string file;// file (cfc-file)
            // One argument keeps the default editor, two also set the editor, and any other count
            // prints usage and exits.
            switch(args.Length) {
                case 1:
                    file = args[0];
                    break;
                case 2:
                    file = args[0];
                    fileEditor = args[1];
                    break;
                default:
                    PrintUsage();
                    return;
            }

            if(file != null) {
                // The backward scan finds the last dot, so "C:\a.b\x.cfc" becomes "C:\a.b\x.poe";
                // meeting a backslash first leaves "C:\a.b\x" unchanged.
                for(int i = file.Length - 1; i >= 0; i--) {

                    if(file[i] == '.') {
                        file = file.Substring(0, i);
                        file += ".poe";
                        break;
                    }
                    if(file[i] == '\\') {
                        // there is no file extension!
                        break;
                    }
                }

                // Any exception from starting the process is reported with the same message.
                try {
                    Process.Start(fileEditor, file);
                }
                catch {
                    Console.WriteLine("File not found!");
                }
            }
            
        }// end of void Main

        private static void PrintUsage() {
            Console.WriteLine("Invalid command line arguments!\n");
            Console.WriteLine("POEopen.exe <path to cfc file> (<editor to open>)\n");
            Console.WriteLine("Standard editor is notepad.exe");
        }


    }
}
