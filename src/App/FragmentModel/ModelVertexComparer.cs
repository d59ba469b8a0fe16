/*
 * Two vertices match only when both exist, are Valid, have geometry and their points lie under
 * 1e-10 apart.
 */
namespace App.FragmentModel;

using System;
using TFlex.Model.Model3D.Geometry;

internal class ModelVertexComparer : GeometryComparerBase<ModelVertex> {

    public override bool Compare(ModelVertex b, ModelVertex c)
        => b != null && c != null && b.Valid && c.Valid &&
           b.Geometry != null && c.Geometry != null &&
           Math.Abs(b.Geometry.Point.Distance(c.Geometry.Point)) < tolerance;
}
