/*
 * Describes a curve range that exposes a division count with a getter and setter, its curve and
 * sweep intervals, and a closest-UV query on a surface that may return no value.
 */
using System;

namespace Core
{
    public interface ICurveRange
    {
        [System.Runtime.CompilerServices.SpecialName]
        int Divisions();

        [System.Runtime.CompilerServices.SpecialName]
        void SetDivisions(int divisions);

        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.Geometry.BaseInterval CurveRange();

        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.Geometry.BaseInterval SweepRange();

        Nullable<TFlex.Model.Model3D.Geometry.UV> FindClosestUV(TFlex.Model.Model3D.Geometry.BaseSurface surface);
    }
}
