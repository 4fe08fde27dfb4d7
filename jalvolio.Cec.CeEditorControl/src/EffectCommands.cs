namespace jalvolio.Cec.CeEditorControl
{
    using System.Windows.Input;

    /// <summary>
    /// Because the commands that can execute in the context of the effects 
    /// box should be routed commands we create the static instances of UICommand
    /// class, which acts as a wrapper over the commands and tells the various
    /// elements on the UI to execute the commands.
    /// </summary>
    public static class EffectCommands
    {
        /// <summary>
        /// All four commands are owned by EffectCommands; command bindings in the box must refer to
        /// these shared instances rather than new ones, or routing never reaches the handler.
        /// </summary>
        static EffectCommands()
        {
            NewEffect = new RoutedUICommand ("new Effect", "NewEffect", typeof(EffectCommands));
            InsertEffect = new RoutedUICommand( "insert Effect", "InsertEffect", typeof(EffectCommands));
            DeleteEffect = new RoutedUICommand( "delete Effect", "DeleteEffect", typeof(EffectCommands));
            // The name "requestdeleteEffect" differs in casing from the property; the name string
            // is what appears in serialized command references, so renaming it can break markup
            // that uses it.
            RequestDeleteEffect = new RoutedUICommand("request delete Effect", "requestdeleteEffect", typeof(EffectCommands));
        }

        #region - -Commands --

        public static RoutedUICommand NewEffect{ get; private set; }

        public static RoutedUICommand InsertEffect { get; private set; }

        public static RoutedUICommand DeleteEffect { get; private set; }

        public static RoutedUICommand RequestDeleteEffect { get; private set; }
        #endregion
    }
}
