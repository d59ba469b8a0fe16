/*
 * Computes a placement value for a 3D fragment, pairing a parameter value with an offset measured
 * along a derived direction. Compute returns null if the fragment, its parameter value or its
 * source LCS is missing. Otherwise it builds a frame from the source LCS and feeds the target LCS
 * origin, plus a point two units along its X axis, into a builder. The builder's reach is then
 * divided by a document-derived value.
 */
using System;
using App.Text.Railings;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    public class PlacementValue
    {
        public J.ParameterValue Source { get; set; }

        public double Offset { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public PlacementValue()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        public PlacementValue(J.ParameterValue source, double offset)
        {
            this.Source = source;
            this.Offset = offset;
        }

        internal static PlacementValue Compute(Fragment3D element, BaseDirection targetDirection, LCS zero)
        {
            if (element == null)
            {
                return null;
            }

            // World Z is used when no zero LCS is given.
            BaseDirection normalZ = new Direction(0, 0, 1);
            if (zero != null)
            {
                normalZ = zero.Geometry.DirectionZ;
            }

            var profile = J.ParameterValue.A(element, CacheHolder.Current.A<D.DisplaySettings>(), StringTable.GetString0());
            if (profile == null)
            {
                return null;
            }

            var parentLCS = global::a.FragmentOps.FindLcs(element, element.SourceLCSName);
            if (parentLCS == null)
            {
                return null;
            }

            var targetPlane = new global::e.LcsFrame(parentLCS);
            targetPlane.E();

            var processedPlane = new global::i.DecorationBuilder(profile, targetPlane);
            processedPlane.A(element.TargetLCS.Geometry.Origin);
            processedPlane.a(element.TargetLCS.Geometry.Origin + element.TargetLCS.Geometry.DirectionX * 2);
            // For normalZ (0,0,1) and target (1,0,0): normal is (0,1,0) and the longitudinal
            // direction is (0,0,1), perpendicular to the target.
            Direction normal = normalZ.CrossProduct(targetDirection);
            Direction longitudinalDirection = targetDirection.CrossProduct(normal);

            var raw = processedPlane.GetReach(longitudinalDirection);
            var normalizedOffset = raw / global::a.DocumentHelper.A(element.Document);

            // Rounding to five decimals turns 12.3456789 into 12.34568.
            return new PlacementValue(profile, Math.Round(normalizedOffset, 5));
        }
    }
}
