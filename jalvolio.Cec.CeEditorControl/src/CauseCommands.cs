/*
 * Defines the four routed commands of the cause list. They are adding, inserting, requesting
 * deletion of and deleting a cause. The static constructor creates each one before any property is
 * first read, and the private setters keep that constructor the only place they are assigned.
 */
namespace jalvolio.Cec.CeEditorControl
{
    using System.Windows.Input;

    /// <summary>
    /// CauseCommands is a wrapper over the various commands that can be executed in the 
    /// CauseBox
    /// </summary>
    public static class CauseCommands
    {
        static CauseCommands()
        {
            // Each command gets display text, a name and this class as owner type. A routed
            // command does nothing by itself: it is carried out by whichever CommandBinding
            // handles it while it routes through the element tree.
            AddNewCause = new RoutedUICommand("Add New Cause", "AddNewCause", typeof(CauseCommands));
            InsertCause = new RoutedUICommand("insert Cause", "insertCause", typeof(CauseCommands));
            RequestDeleteCause = new RoutedUICommand("request delete Cause", "requestdeleteCause", typeof(CauseCommands));
            DeleteCause = new RoutedUICommand("delete Cause", "deleteCause", typeof(CauseCommands));


        }

        #region - Commands 

        public static RoutedUICommand AddNewCause { get; private set; }

        public static RoutedUICommand InsertCause { get; private set; }

        public static RoutedUICommand DeleteCause { get; private set; }

        public static RoutedUICommand RequestDeleteCause { get; private set; }

        #endregion
    }

}
