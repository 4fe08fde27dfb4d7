/*
 * Defines the routed commands of the editor's main window. They cover file handling (new, open,
 * save, save as, close, exit), editing (cut, request cut, copy, paste, undo, redo), mode switches
 * (read-only, online, edit), filtering, compiling, showing and hiding PID, and MyHelper. All are
 * created in the static constructor, and the private setters keep it the only place they are
 * assigned. The class itself is not static, but every member is, so callers reach the commands
 * through the type name.
 */
namespace jalvolio.Cec.CeEditorControl
{
    using System.Windows.Input;


    /// <summary>
    /// MainCommands is a wrapper over the various commands that can be executed in the 
    /// CEEditor, like file opening, saving etc. MainCommands wrap these commands in a 
    /// rich object model
    /// </summary>
    public class MainCommands
    {

        /// <summary>
        /// Runs once before the first access to any static member, so every property is set by the
        /// time a binding reads it. A command added to this class must also be created here, or its
        /// property stays null.
        /// </summary>
        static MainCommands()
        {
            SaveAs = new RoutedUICommand("SaveAs", "SaveAs", typeof(MainCommands));
            Save = new RoutedUICommand("Save", "Save", typeof(MainCommands));
            Open = new RoutedUICommand("Open", "Open", typeof(MainCommands));
            New = new RoutedUICommand("New", "New", typeof(MainCommands));
            Close = new RoutedUICommand("Close", "Close", typeof(MainCommands));
            Exit = new RoutedUICommand("Exit", "Exit", typeof(MainCommands));
            // The display texts "Re Do" and "Un Do" contain a space, while the command names stay
            // ReDo and UnDo.
            ReDo = new RoutedUICommand("Re Do", "ReDo", typeof(MainCommands));
            UnDo = new RoutedUICommand("Un Do", "UnDo", typeof(MainCommands));
            // Text and name are lower-case here although the property names are capitalised. The
            // text is what a menu item shows by default when it is bound to the command without
            // its own header.
            Copy = new RoutedUICommand("copy", "copy", typeof(MainCommands));
            Paste = new RoutedUICommand("paste", "paste", typeof(MainCommands));
            Cut = new RoutedUICommand("cut", "cut", typeof(MainCommands));
            ReqCut = new RoutedUICommand("reqcut", "reqcut", typeof(MainCommands));
            Compile = new RoutedUICommand("compile", "compile", typeof(MainCommands));
            ShowPID = new RoutedUICommand("ShowPID", "ShowPID", typeof(MainCommands));
            HidePID = new RoutedUICommand("HidePID", "HidePID", typeof(MainCommands));
            GoReadOnly = new RoutedUICommand("GoReadOnly", "GoReadOnly", typeof(MainCommands));
            GoOnline = new RoutedUICommand("GoOnline", "GoOnline", typeof(MainCommands));
            GoEdit = new RoutedUICommand("GoEdit", "GoEdit", typeof(MainCommands));
            MyHelper = new RoutedUICommand("MyHelper", "MyHelper", typeof(MainCommands));

            FilterOn = new RoutedUICommand("FilterOn", "FilterOn", typeof(MainCommands));
            FilterOff = new RoutedUICommand("FilterOff", "FilterOff", typeof(MainCommands));
        }





        public static RoutedUICommand FilterOff { get; private set; }

        public static RoutedUICommand FilterOn { get; private set; }

        public static RoutedUICommand GoEdit { get; private set; }

        public static RoutedUICommand GoOnline { get; private set; }

        public static RoutedUICommand GoReadOnly { get; private set; }

        public static RoutedUICommand MyHelper { get; private set; }

        public static RoutedUICommand SaveAs { get; private set; }

        public static RoutedUICommand Save { get; private set; }

        public static RoutedUICommand New { get; private set; }

        public static RoutedUICommand Open { get; private set; }

        public static RoutedUICommand Close { get; private set; }

        public static RoutedUICommand Exit { get; private set; }

        /// <summary>
        /// These are instances separate from ApplicationCommands.Cut, Copy and Paste. They are
        /// created without input gestures, so no key combination invokes them unless a binding is
        /// added for it.
        /// </summary>
        public static RoutedUICommand Cut { get; private set; }

        public static RoutedUICommand ReqCut { get; private set; }

        public static RoutedUICommand Paste { get; private set; }

        public static RoutedUICommand Copy { get; private set; }

        public static RoutedUICommand ReDo { get; private set; }

        public static RoutedUICommand UnDo { get; private set; }

        public static RoutedUICommand Compile { get; private set; }

        public static RoutedUICommand ShowPID { get; private set; }

        public static RoutedUICommand HidePID { get; private set; }

    }
}
