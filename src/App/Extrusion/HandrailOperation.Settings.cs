namespace App.Extrusion
{
    /// <summary>The handrail's part RebuildHandrail calls.</summary>
    public partial class HandrailOperation
    {
        /// <summary>
        /// The handrail's profile settings once its nodes and path are made: those it was given, else the current ones; the
        /// operation keeps its segment's index with them.
        /// </summary>
        private void CreateHandrailSettings()
        {
            if (GetRailSettings() == null)
                SetRailSettings(j.LcsBuilder.GetCurrent().S());
            GetSegmentData()[nameof(GetSegmentIndex)] = GetSegmentIndex();
        }
    }
}
