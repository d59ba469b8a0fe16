namespace BeamDistribution
{
    public static class RodParametrizer
    {
        /// <summary>
        /// A fresh beam at the default fix point, before the caller gives it a profile, material and fix point.
        /// </summary>
        public static PointValue ParametrizeRod(Profiles.IRecordRepository documentService) => new PointValue { FixPoint = ModelConverter.GetFixPointDefault().Get() };
    }
}
