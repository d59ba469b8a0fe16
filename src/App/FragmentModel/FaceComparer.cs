/*
 * Decides whether two model faces count as the same geometry. Both faces need colinear directions,
 * vertex and edge lists that match pairwise through the injected matchers, and a named measurement
 * of their owners that agrees within tolerance. Compare works out all four results before
 * combining them, so the vertex, edge and measure checks run even when the directions already
 * differ.
 */
namespace App.FragmentModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using TFlex.Model;
    using TFlex.Model.Measure;
    using TFlex.Model.Model3D.Geometry;

    using a;
    using StringStore;

    internal class FaceComparer : GeometryComparerBase<ModelFace>
    {
        readonly TopolMatcher<ModelVertex> c_vertexComparator;

        readonly TopolMatcher<ModelEdge> c_edgeComparator;

        public FaceComparer(TopolMatcher<ModelVertex> vertexComparator, TopolMatcher<ModelEdge> edgeComparator)
        {
            c_vertexComparator = vertexComparator;
            c_edgeComparator = edgeComparator;
        }

        public override bool Compare(ModelFace x, ModelFace y)
        {
            // A null face, or a face without geometry on either side, gives false before any
            // matcher or measurement runs.
            if (x != null && y != null
                && x.Geometry != null && y.Geometry != null)
            {
                // A missing direction on either face makes this false instead of throwing.
                bool directionsMatch = (x.Geometry.Direction != null && y.Geometry.Direction != null
                                                        && x.Geometry.Direction.Colinear(y.Geometry.Direction));
                bool verticesMatch = Compare(x.Vertices, y.Vertices);
                bool edgesMatch = Compare(x.Edges, y.Edges);

                bool measuresMatch = MeasuresMatch(x, y);
                return directionsMatch && verticesMatch && edgesMatch && measuresMatch;
            }

            return false;
        }

        /// <summary>
        /// Matches by position, so the same vertices in another order fail. Unequal lengths fail
        /// without calling the matcher, and two empty lists match.
        /// </summary>
        bool Compare(BaseVertices a, BaseVertices b)
        {
            bool sameLength = (a.Length == b.Length);
            bool allMatch = false;

            if (sameLength)
            {
                var results = new List<bool>(a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    results.Add(c_vertexComparator.Compare(a[i] as ModelVertex, b[i] as ModelVertex));
                }

                // Every pair is compared before All is applied, so one mismatch does not stop the
                // loop early.
                allMatch = results.All(s => s);
            }

            return sameLength && allMatch;

        }

        bool Compare(BaseEdges a, BaseEdges b)
        {
            bool sameLength = (a.Length == b.Length);
            bool allMatch = false;

            if (sameLength)
            {
                var results = new List<bool>(a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    results.Add(c_edgeComparator.Compare(a[i] as ModelEdge, b[i] as ModelEdge));
                }

                allMatch = results.All(s => s);
            }

            return sameLength && allMatch;

        }



        bool MeasuresMatch(ModelFace a, ModelFace b)
        {
            // Measures each face's owning object, not the face itself, against the reference
            // object of that owner's document.
            var firstValues = ModelObject.Measure(new ObjectArray(a.Owner), (ModelObject)DocumentProvider.GetReferenceObject(a.Owner.Document));
            var secondValues = ModelObject.Measure(new ObjectArray(b.Owner), (ModelObject)DocumentProvider.GetReferenceObject(b.Owner.Document));

            var measureName = StringTable.StringAt1274();

            var first = firstValues.FirstOrDefault(search => search.Name == measureName);
            var second = secondValues.FirstOrDefault(search => search.Name == measureName);
            if (first != null && second != null)
            {
                if (first.RealValue.HasValue)
                {
                    if (second.RealValue.HasValue)
                    {
                        // Both values must exist and differ by strictly less than tolerance. With
                        // a tolerance of 0.001, 10.0 and 10.0004 match, while 10.0 and 10.001 do
                        // not.
                        if (Math.Abs(first.RealValue.Value - second.RealValue.Value) < tolerance)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
