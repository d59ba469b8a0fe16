/*
 * Declares a resolver whose two interval bounds may be omitted, and an item that exposes a second
 * anchor item.
 */
namespace Core
{
    public interface ILocalPlane
    {
        /// <summary>
        /// Both interval arguments default to null when a caller omits them.
        /// </summary>
        IntersectionSet Resolve(AxisFrame frame, TFlex.Model.Model3D.Geometry.BaseInterval first = null, TFlex.Model.Model3D.Geometry.BaseInterval second = null);
    }

    public interface IAnchoredElement : Geometry2.IModelItem
    {
        [System.Runtime.CompilerServices.SpecialName]
        Geometry2.IModelItem Anchor2();
    }
}
