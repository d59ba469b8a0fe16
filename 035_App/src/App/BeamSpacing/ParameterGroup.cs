using App.Commands;
using App.Controls;

namespace App.BeamSpacing
{
    /// <summary>
    /// A table row of a caption and its input (written for the build from its callers).
    /// </summary>
    public class ParameterGroup : TableRow
    {
        public ParameterGroup(ControlBase[] cells) : base(cells)
        {
        }

        /// <summary>
        /// The stand-in's dialog grid puts no gap between cells, so there is no spacing to take away.
        /// </summary>
        public void RemoveSpacing()
        {
        }
    }
}
