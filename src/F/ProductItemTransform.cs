namespace F
{
    /// <summary>
    /// A product item's placement: what IProductItem.Transform gives (null while the item has not been
    /// calculated; DocumentRecord and ProfileRecord give none).
    /// </summary>
    public class ProductItemTransform : TFlex.Model.Model3D.MaterialCalculation
    {
        public ProductItemTransform(TFlex.Model.Model3D.LCS coordinateSystem) : base(coordinateSystem)
        {
        }
    }
}
