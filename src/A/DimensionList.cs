namespace A
{
    /// <summary>Column widths under the layout constants' name: 024's WeightCollection; A adds one.</summary>
    public class DimensionList : App.Commands.WeightCollection
    {
        public DimensionList(int count) : base(count)
        {
        }

        public void A(DimensionValue width) => Add(width);
    }
}
