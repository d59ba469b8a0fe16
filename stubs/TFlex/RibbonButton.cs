// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex
{
    /// <summary>A ribbon button of a group; a drop-down button holds child buttons (each also listed in its group).</summary>
    public class RibbonButton
    {
        private readonly RibbonGroup group;

        public RibbonButton(RibbonGroup group, int commandId)
        {
            this.group = group;
            CommandId = commandId;
        }

        public RibbonButton(RibbonGroup group, int commandId, string caption) : this(group, commandId)
        {
            Caption = caption;
        }

        public int CommandId { get; }

        public string Caption { get; }

        /// <summary>Host side: the command ids of the child buttons.</summary>
        public List<int> Children { get; } = new List<int>();

        public void AddChildButton(int commandId, string caption, Plugin plugin, RibbonButtonStyle style)
        {
            Children.Add(commandId);
            group.Buttons.Add(commandId);
        }

        /// <summary>A child button added without a style (the button it gives back takes children of its own).</summary>
        public RibbonButton AddChildButton(int commandId, string caption, Plugin plugin)
        {
            AddChildButton(commandId, caption, plugin, default(RibbonButtonStyle));
            return new RibbonButton(group, commandId, caption);
        }
    }
}
