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

        /// <summary>Goes on to the next state; with none the command ends and the host calls its exit.</summary>
        public void GoToNextState(CommandState next)
        {
            if (next != null || !IsRunning)
                return;
            IsRunning = false;
            View = null;
            OnExit(new ExitEventArgs { Document = Application.ActiveDocument });
        }

        /// <summary>Goes back to the previous state; a command of one state ends.</summary>
        public void GoToPrevState() => GoToNextState(null);
}
}
