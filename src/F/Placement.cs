namespace F
{
    /// <summary>
    /// A cut sheet's placement, what SheetItem gives as its IProductItem.Transform: a material calculation in the
    /// sheet's coordinate system.
    /// </summary>
    public class Placement : TFlex.Model.Model3D.MaterialCalculation
    {
        public Placement(TFlex.Model.Model3D.LCS coordinateSystem) : base(coordinateSystem)
        {
        }
    }
}
