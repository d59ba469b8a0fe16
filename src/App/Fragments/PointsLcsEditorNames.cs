namespace App.Fragments
{
    /// <summary>
    /// The path builder's bent rail on an arc is 036's bent beam placement (PointsLcsEditor = BendedMetalFavorites.PlacementHandle:
    /// 049's arc bend by three points on a coordinate system); the builder hands it the rail's profile as a profile value:
    /// taken as the beam's profile and material, placed by its centre (as a new bend is).
    /// </summary>
    public static class PointsLcsEditorNames
    {
        public static void A(this BendedMetalFavorites.PlacementHandle editor, J.ParameterValue profile)
        {
            if (profile == null)
                return;
            var model = new j.BendModel();
            model.A(profile.Section);
            model.SetMaterial(profile.K());
            model.A(D.FixPointKind.Center);
            editor.SetProfile(model.GetState());
        }
    }
}
