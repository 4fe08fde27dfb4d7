namespace jalvolio.Cec.CeEditorControl
{
    using System.Windows.Input;

    /// <summary>
    /// The commands the editor control binds (ceeditorusercontrol.xaml). They are the same
    /// instances as in CauseCommands, EffectCommands and MainCommands, so a host or a menu that
    /// raises one of those reaches the control's handlers.
    /// </summary>
    public static class CeEditorCommands
    {
        public static RoutedUICommand AddNewCause { get { return CauseCommands.AddNewCause; } }
        public static RoutedUICommand InsertCause { get { return CauseCommands.InsertCause; } }
        public static RoutedUICommand DeleteCause { get { return CauseCommands.DeleteCause; } }
        public static RoutedUICommand RequestDeleteCause { get { return CauseCommands.RequestDeleteCause; } }
        public static RoutedUICommand NewEffect { get { return EffectCommands.NewEffect; } }
        public static RoutedUICommand InsertEffect { get { return EffectCommands.InsertEffect; } }
        public static RoutedUICommand DeleteEffect { get { return EffectCommands.DeleteEffect; } }
        public static RoutedUICommand RequestDeleteEffect { get { return EffectCommands.RequestDeleteEffect; } }
        public static RoutedUICommand Compile { get { return MainCommands.Compile; } }
        public static RoutedUICommand FilterOn { get { return MainCommands.FilterOn; } }
        public static RoutedUICommand FilterOff { get { return MainCommands.FilterOff; } }
    }
}
