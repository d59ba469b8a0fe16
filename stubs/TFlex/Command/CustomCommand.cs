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
    }
}
