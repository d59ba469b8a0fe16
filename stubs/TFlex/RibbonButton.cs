// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex
{
    /// <summary>A button of a ribbon group; the buttons under it (a drop-down) are the group's buttons too.</summary>
    public class RibbonButton
    {
        private readonly RibbonGroup group;

        public RibbonButton(RibbonGroup group, int commandId, string caption)
        {
            this.group = group;
            CommandId = commandId;
            Caption = caption;
        }

        public int CommandId { get; }

        public string Caption { get; }

        /// <summary>Host side: the command ids of the buttons under this one.</summary>
        public List<int> Children { get; } = new List<int>();

        public RibbonButton AddChildButton(int commandId, string caption, Plugin plugin)
        {
            Children.Add(commandId);
            group.Buttons.Add(commandId);
            return new RibbonButton(group, commandId, caption);
        }
    }
}
