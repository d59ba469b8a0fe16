namespace BeamDistribution
{
    public static class ModelConverter
    {
        /// <summary>
        /// The profile description of a beam, taken as a copy so later edits of the beam do not
        /// change it.
        /// </summary>
        public static PointValue GetProfile(PointValue rod)
        {
            var profile = new PointValue { FixPoint = rod.FixPoint };
            profile.SetProfile(rod.Profile);
            profile.SetMaterial(rod.Material);
            return profile;
        }
    }
}
