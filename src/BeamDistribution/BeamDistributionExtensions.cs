/*
 * Copies a saved favorite payload onto beam distribution parameters. ApplyBeamDistribution sets
 * the rotation and direction flags, builds a parametrized rod from a record repository obtained
 * through the resolver, and gives that rod the profile record whose Guid matches the payload. It
 * then fills the linear distribution option and hands the three distance groups to the helper
 * methods. Each helper writes a binding's stored values into the matching structure through its
 * setters, while the binding classes read values back with getters.
 */
using WELBETOR.RalreRio.Plugins.LinearMetalRodsArray.Controls.Favorite;

namespace BeamDistribution
{
    public static class BeamDistributionExtensions
    {
        public static void ApplyBeamDistribution(this DistributionParameters parameters,
            BeamLinearDistributionFavoriteItemPayload payload, Bootstrap.IResolver options)
        {
            parameters.IsAutoRotationEnabled = payload.AutoRotation;
            parameters.IsInverse = payload.InverseDirection;
            parameters.ContourTrace = payload.ContourTrace;
            parameters.Rotation = payload.RotationAngle.Value;

            // The same repository both creates the rod and supplies the profile record looked up
            // below.
            var documentService = options.Resolve<Profiles.IRecordRepository>();
            var parametrizedRod = RodParametrizer.ParametrizeRod(documentService);
            // Takes the first repository record whose Guid equals the payload's profile Guid.
            var rod = documentService.FindFirst(o => o.Guid.Equals(payload.BeamProfileGuid));
            parametrizedRod.SetProfile(rod);
            parametrizedRod.SetMaterial(payload.Material);
            // The fix point is set on the rod itself, which then becomes the distribution's Point.
            parametrizedRod.FixPoint = payload.FixPoint;

            parameters.Point = parametrizedRod;
            // Runs after the rod is stored and its profile and material are set, so the derived profile
            // matches the rod just configured.
            parameters.BeamProfile = ModelConverter.GetProfile(parametrizedRod);
            parameters.Length = payload.Length.Value;
            parameters.LinearDistributeOption.Type = payload.DistanceType;
            parameters.LinearDistributeOption.ProjectDistances = payload.ProjectDistances;
            parameters.LinearDistributeOption.DistributeToEnds = payload.DistributeToEnds;
            parameters.LinearDistributeOption.BeamDistributeDistanceOption = payload.BeamDistributeDistanceType;
            // All three distance groups are written every time, whatever DistanceType was chosen
            // above, so each group keeps the payload's values for when the type is switched.
            ApplyScalarBinding(parameters.LinearDistributeOption.VariableDistributeDistance,
                payload.VariableDistributeDistance);
            ApplyDistributionBinding(parameters.LinearDistributeOption.FixedDistributeDistance,
                payload.FixedDistributeDistance);
            ApplyCountBinding(parameters.LinearDistributeOption.BeamCountDistributeDistance,
                payload.BeamCountDistributeDistance);
        }

        /// <summary>
        /// Only the spacing is carried over, and it goes in as the base point.
        /// </summary>
        public static void ApplyScalarBinding(this Structures.BasePointsInfo parameters, ScalarBinding binding)
        {
            parameters.SetBasePoint(binding.Spacing.Value);
        }

        public static void ApplyDistributionBinding(this Structures.Points parameters, DistributionBinding binding)
        {
            parameters.SetLength(binding.Length.Value);
            parameters.SetMode(binding.Mode);
            // Offset is taken through its value, like the other distances here.
            parameters.SetOffset(binding.Offset.Value);
            parameters.SetMinDistance(binding.MinDistance.Value);
            parameters.SetMaxDistance(binding.MaxDistance.Value);
        }

        public static void ApplyCountBinding(this Structures.LinearMeasurements parameters,
            CountBinding binding)
        {
            // Count is read through IntValue, while every other value here is read through Value.
            parameters.SetCount(binding.Count.IntValue);
            parameters.SetStartIndex(binding.StartIndex.Value);
        }
    }
}
