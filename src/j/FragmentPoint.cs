using TFlex.Model.Model3D.Geometry;

namespace j
{
    /// <summary>
    /// A point of a fragment at which it is joined (the point highlighter draws
    /// B(), the joint point, of the two fragments a staircase joins).
    /// </summary>
    public abstract class FragmentPoint
    {
        public abstract BasePoint3D B();
    }
}
