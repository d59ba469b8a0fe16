/*
 * Declares a conversion contract of eleven Convert overloads, each mapping one request type to its
 * own result type; which overload runs is chosen at compile time from the argument's static type.
 */
using App.Requests;

namespace App.Pipeline
{
    public interface IModelConverter
    {
        PointResultHolder Convert(LcsRequest settings);

        GeometryResultHolder Convert(PathRequest anchors);

        /// <summary>
        /// These three overloads share ModelResultHolder as their result, so callers get the same
        /// result type for each of the three request shapes.
        /// </summary>
        ModelResultHolder Convert(LinearPointsRequest beam);

        ModelResultHolder Convert(TwoPointsRequest beam);

        ModelResultHolder Convert(ThreePointsRequest beam);

        ModelViewState Convert(LcsLookupRequest settings);

        ModelViewState Convert(NamedRequest settings);

        ModelElementResult Convert(ModelObjectRequest settings);

        FunctionResult Convert(QueryRequest line);

        FunctionResult Convert(ModelObjectsRequest settings);

        ResultHandle Convert(LcsContext settings);
    }
}
