using WELBETOR.RalreRio.Plugins.LinearMetalRodsArray.Controls.Favorite;

namespace BeamDistribution
{
    public static class BeamDistributionExtensions
    {
        /// <summary>
        /// Copies a saved favourite onto the layout settings, replacing the flags, rotation, rod
        /// and every distance binding.
        /// </summary>
        public static void ApplyBeamDistribution(this DistributionParameters parameters,
            BeamLinearDistributionFavoriteItemPayload payload, Bootstrap.IResolver options)
        {
            parameters.SetIsAutoRotation(payload.AutoRotation);
            parameters.SetIsInverseDirection(payload.InverseDirection);
            parameters.SetIsContourTrace(payload.ContourTrace);
            parameters.SetRotationAngle(payload.RotationAngle.Value);

            var documentService = options.Resolve<Profiles.IRecordRepository>();
            // A fresh rod is built from the document each time, then given the favourite's
            // profile, material and fix point before it is stored.
            var parametrizedRod = RodParametrizer.ParametrizeRod(documentService);
            var rod = documentService.FindProfile(o => o.Guid.Equals(payload.BeamProfileGuid));
            parametrizedRod.SetProfile(rod);
            parametrizedRod.SetMaterial(payload.Material);
            parametrizedRod.FixPoint = payload.FixPoint;

            parameters.SetRod(parametrizedRod);
            // Runs after SetRod and after profile and material are set, so the derived profile
            // matches the rod just configured.
            parameters.SetRodProfile(ModelConverter.GetProfile(parametrizedRod));
            parameters.SetRodLength(payload.Length.Value);
            // The variable, fixed and count bindings are all written whatever the distance type,
            // so switching type later still shows the favourite's values.
            parameters.GetOrientationAndDistance().DistanceType = payload.DistanceType;
            parameters.GetOrientationAndDistance().SetProjectDistances(payload.ProjectDistances);
            parameters.GetOrientationAndDistance().DistributeToEnds = payload.DistributeToEnds;
            parameters.GetOrientationAndDistance().BeamDistributeType = payload.BeamDistributeDistanceType;
            ApplyDistributionBinding(parameters.GetOrientationAndDistance().GetVariableDistributeDistance(),
                payload.VariableDistributeDistance);
            ApplyScalarBinding(parameters.GetOrientationAndDistance().GetFixedDistributeDistance(),
                payload.FixedDistributeDistance);
            ApplyCountBinding(parameters.GetOrientationAndDistance().GetBeamCountDistributeDistance(),
                payload.BeamCountDistributeDistance);
        }

        public static void ApplyScalarBinding(this Structures.BasePointsInfo parameters, ScalarBinding binding)
        {
            parameters.SetBasePoint(binding.Spacing.Value);
        }

        public static void ApplyDistributionBinding(this Structures.Points parameters, DistributionBinding binding)
        {
            parameters.SetLength(binding.Length.Value);
            parameters.SetMode(binding.Mode);
            // Offset is taken through its integer form, unlike the other distances here.
            parameters.SetOffset(binding.Offset.IntValue);
            parameters.SetMinDistance(binding.MinDistance.Value);
            parameters.SetMaxDistance(binding.MaxDistance.Value);
        }

        public static void ApplyCountBinding(this Structures.LinearMeasurements parameters,
            CountBinding binding)
        {
            parameters.SetCount(binding.Count.IntValue);
            parameters.SetStartIndex(binding.StartIndex.Value);
        }
    }
}
