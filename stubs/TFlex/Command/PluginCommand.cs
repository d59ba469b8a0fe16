// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    /// <summary>A command owned by a plug-in.</summary>
    public class PluginCommand
    {
        public PluginCommand(Plugin owner)
        {
            Owner = owner;
        }

        public Plugin Owner { get; }

        public virtual CommandBehavior SupportedBehavior => CommandBehavior.None;

        public virtual void OnInitialize(InitializeEventArgs args) { }

        public virtual void OnExit(ExitEventArgs args) { }
    }
}
