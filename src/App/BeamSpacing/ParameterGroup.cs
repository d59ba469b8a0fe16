using App.Commands;
using App.Controls;

namespace App.BeamSpacing
{
    /// <summary>
    /// A table row of a caption and its input.
    /// </summary>
    public class ParameterGroup : TableRow
    {
        public ParameterGroup(ControlBase[] cells) : base(cells)
        {
        }

        /// <summary>Puts the row's cells next to each other: their controls keep no gap round them.</summary>
        public void RemoveSpacing()
        {
            foreach (ControlBase cell in GetCells())
            {
                if (cell.GetControl() != null)
                {
                    cell.GetControl().Margin = 0.0;
                }
            }
        }
    }
}
