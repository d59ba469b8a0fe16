// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model
{
    public class Document
    {
        private int changeLevel;

        /// <summary>Host side: the plug-ins attached to the document.</summary>
        public List<Plugin> AttachedPlugins { get; } = new List<Plugin>();

        public void AttachPlugin(Plugin plugin)
        {
            if (!AttachedPlugins.Contains(plugin))
                AttachedPlugins.Add(plugin);
        }

        public bool BeginChanges(string name)
        {
            changeLevel++;
            return true;
        }

        public bool EndChanges()
        {
            if (changeLevel > 0) changeLevel--;
            return true;
        }

        public void CancelChanges()
        {
            if (changeLevel > 0) changeLevel--;
        }

        public bool IsChanging() => changeLevel > 0;

        public View ActiveView { get; set; }
    }
}
