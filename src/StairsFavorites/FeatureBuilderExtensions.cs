using System.Collections.Generic;
using Stairs.Favorites;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace StairsFavorites
{
    /// <summary>
    /// 057's straight-stairs builder and its result under the names the stair command calls:
    /// A(...) builds the staircase (CreateFeature; no object picked is the default id), the result's a() its
    /// coordinate system, B() whether it made the stair's own objects, A() the objects made.
    /// </summary>
    internal static class FeatureBuilderExtensions
    {
        public static LcsPointsSource A(this IFeatureBuilder builder, Document document, ObjectId? first, ObjectId? second, ModelObject modelObject, int index, bool flag, StraightStairs stairs, bool option)
            => builder.CreateFeature(document, first.GetValueOrDefault(), second.GetValueOrDefault(), modelObject, index, flag, stairs, option);

        public static PointsLCS a(this LcsPointsSource result) => result.GetPointsLcs();

        public static bool B(this LcsPointsSource result) => result.IsActive();

        public static IReadOnlyList<ModelObject> A(this LcsPointsSource result) => result.GetModelObjects();

        // The riser calculator (ke: 057's IEvaluator) and step divider (Le: 057's IProfileSource) the command lays the
        // flights out with, and a step segment's values in the order they are declared (A Count, a Length,
        // B PreviousIndex).
        public static double A(this App.Core.IEvaluator evaluator, double length, int count) => evaluator.Evaluate(length, count);

        public static IEnumerable<App.Utilities.StepSegment> A(this App.Utilities.IProfileSource divider, double length, int count, double offset) => divider.GenerateSegments(length, count, offset);

        public static double a(this App.Utilities.StepSegment segment) => segment.Length;

        public static int B(this App.Utilities.StepSegment segment) => segment.PreviousIndex;
    }
}
