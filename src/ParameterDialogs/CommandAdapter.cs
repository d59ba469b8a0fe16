using System.Collections.Generic;
using TFlex.Command;
using CommandContext = App.Commands.MainPlugin;

namespace ParameterDialogs
{
    /// <summary>
    /// The host command a CommandHost runs: it raises the host's command events (initialize, exit,
    /// keys, mouse moves, the cursor shown, continue after a pick) as events, and hands each
    /// selection to the select handlers, which say whether the command takes the object.
    /// </summary>
    public class CommandAdapter : CustomCommand
    {
        private static int lastId;
        private readonly List<CommandDelegates.SelectHandler> selectHandlers = new List<CommandDelegates.SelectHandler>();

        public CommandAdapter(CommandContext context)
        {
            Context = context;
            ID = ++lastId;
        }

        public CommandContext Context { get; }

        /// <summary>The command's id among the commands run by the plug-in.</summary>
        public int ID { get; }

        public PropertiesWindow PropertiesWindow { get; set; }

        public event InitializeEventHandler Initialize;

        public event ExitEventHandler Exit;

        public event KeyEventHandler KeyPressed;

        public event MouseEventHandler MouseMove;

        public event MouseEventHandler ShowCursor;

        public event ContinueEventHandler Continue;

        public void AddSelectHandler(CommandDelegates.SelectHandler handler) => selectHandlers.Add(handler);

        public void SetAutomenu(Automenu automenu) => Automenu = automenu;

        public override void OnInitialize(InitializeEventArgs args) => Initialize?.Invoke(this, args);

        public override void OnExit(ExitEventArgs args) => Exit?.Invoke(this, args);

        /// <summary>Ends the command: the host calls its exit.</summary>
        public void Terminate() => GoToNextState(null);
    }
}
