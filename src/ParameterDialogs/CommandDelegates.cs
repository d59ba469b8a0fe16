namespace ParameterDialogs
{
    /// <summary>
    /// Delegate signatures used by CommandHost to forward command events without exposing the
    /// adapter.
    /// </summary>
    public sealed class CommandDelegates
    {
        /// <summary>Вызывается при выборе объекта системой.</summary>
        public delegate void SelectHandler(TFlex.Command.SelectEventArgs args, object sender);

        /// <summary>Вызывается при начале работы команды в модальном состоянии.</summary>
        public delegate void InitializeHandler(TFlex.Command.InitializeEventArgs args);

        /// <summary>Вызывается при выборе объекта.</summary>
        public delegate void SelectionHandler(SelectContext context);

        /// <summary>
        /// Receives a key or pick event already wrapped with its resolved topology and object.
        /// </summary>
        public delegate void KeyHitHandler(KeyContext context);

        /// <summary>Вызывается при движении мыши.</summary>
        public delegate void MouseMoveHandler(TFlex.Command.MouseEventArgs args);

        /// <summary>Вызывается при окончании работы команды.</summary>
        public delegate void ExitHandler(TFlex.Command.ExitEventArgs args);

        /// <summary>Вызывается при нажатии клавиши на клавиатуре.</summary>
        public delegate void KeyPressedHandler(CommandHost host, TFlex.Command.KeyCode code);
    }
}
