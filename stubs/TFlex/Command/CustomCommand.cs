// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TFlex.Command
{
    public class CustomCommand
    {
        private static readonly Dictionary<Guid, int> automenuIcons = new Dictionary<Guid, int>();

        public CustomCommand()
        {
        }

        public CustomCommand(CommandState state)
        {
            State = state;
            if (state != null)
                state.Command = this;
        }

        /// <summary>The interactive part the command runs.</summary>
        public CommandState State { get; }

        public virtual CommandBehavior SupportedBehavior => CommandBehavior.None;

        public virtual void OnInitialize(InitializeEventArgs args) => State?.OnInitialize(args);

        public virtual void OnExit(ExitEventArgs args) => State?.OnExit(args);

        /// <summary>Registers an icon for the automenu under a GUID and gives the icon's id (one id a GUID).</summary>
        public static int RegisterAutomenuIcon(Guid guid, Icon icon)
        {
            lock (automenuIcons)
            {
                if (!automenuIcons.TryGetValue(guid, out var id))
                    automenuIcons[guid] = id = automenuIcons.Count + 1;
                return id;
            }
        }
    
        /// <summary>The buttons the running command shows in the automenu.</summary>
        public Automenu Automenu { get; set; }

        /// <summary>Host side: the view the command runs in, while it runs.</summary>
        public TFlex.Model.View View { get; private set; }

        /// <summary>Host side: whether the command is running.</summary>
        public bool IsRunning { get; private set; }

        /// <summary>Starts the command in the view: the host initializes it and it runs until it goes to no next state.</summary>
        public bool Run(TFlex.Model.View view)
        {
            View = view;
            IsRunning = true;
            OnInitialize(new InitializeEventArgs { Document = Application.ActiveDocument });
            return true;
        }

        private readonly Stack<CommandState> previousStates = new Stack<CommandState>();

        private CommandState activeState;

        /// <summary>Host side: the state the command is in (its first state, or the one it went on to).</summary>
        public CommandState ActiveState => activeState ?? State;

        /// <summary>
        /// Goes on to the next state: the host leaves the state the command is in (its exit) and starts the next one
        /// (its initialize), keeping the one left to go back to; with none the command ends and the host calls its exit.
        /// </summary>
        public void GoToNextState(CommandState next)
        {
            if (!IsRunning)
                return;
            if (next == null)
            {
                IsRunning = false;
                View = null;
                previousStates.Clear();
                activeState = null;
                OnExit(new ExitEventArgs { Document = Application.ActiveDocument });
                return;
            }
            CommandState current = ActiveState;
            current?.OnExit(new ExitEventArgs { Document = Application.ActiveDocument });
            previousStates.Push(current);
            activeState = next;
            next.Command = this;
            next.OnInitialize(new InitializeEventArgs { Document = Application.ActiveDocument });
        }

        /// <summary>Goes back to the state left for this one (the host exits this one and starts that one again); a
        /// command in its first state ends.</summary>
        public void GoToPrevState()
        {
            if (!IsRunning)
                return;
            if (previousStates.Count == 0)
            {
                GoToNextState(null);
                return;
            }
            ActiveState.OnExit(new ExitEventArgs { Document = Application.ActiveDocument });
            activeState = previousStates.Pop();
            ActiveState.OnInitialize(new InitializeEventArgs { Document = Application.ActiveDocument });
        }
}
}
