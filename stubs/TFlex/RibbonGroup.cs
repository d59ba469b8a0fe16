// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex
{
    public class RibbonGroup
    {
        public RibbonGroup(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; }

        /// <summary>Host side: the command ids of the buttons in the group.</summary>
        public List<int> Buttons { get; } = new List<int>();

        public void AddButton(int commandId, Plugin plugin, RibbonButtonStyle style)
        {
            Buttons.Add(commandId);
        }

        public RibbonButton AddButton(int commandId, string caption, Plugin plugin) => AddButton(commandId, caption, plugin, default(RibbonButtonStyle));

        /// <summary>Adds the button; the button returned takes child buttons (listed in the group after it).</summary>
        public RibbonButton AddButton(int commandId, string caption, Plugin plugin, RibbonButtonStyle style)
        {
            Buttons.Add(commandId);
            return new RibbonButton(this, commandId, caption);
        }
    }
}
