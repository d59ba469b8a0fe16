/*
 * Shared base giving every geometry comparer one absolute 1e-10 tolerance.
 */
namespace App.FragmentModel;

using TFlex.Model.Model3D;

internal abstract class GeometryComparerBase<T0> : TopolMatcher<T0> {

    public abstract bool Compare(T0 p0, T0 p1);

    protected readonly double tolerance = 1e-10;
}
