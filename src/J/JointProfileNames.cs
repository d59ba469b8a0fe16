namespace J
{
    /// <summary>
    /// The profile of a picked part, as the manipulator command takes one over for a railing's balusters, rails, posts and
    /// infill (ParameterValue.a(joint)): the profile the part's fragment was made of, read from its variables and looked
    /// up in the catalogue (ParameterValue.A(fragment, settings, suffix) with the plug-in's profile repository from the
    /// railing's container and no suffix, as a part placed at a path is read back, PlacementValue); null when the pick has
    /// no fragment or the catalogue holds no such profile.
    /// </summary>
    public static class JointProfileNames
    {
        extension(ParameterValue)
        {
            public static ParameterValue a(D.JointData joint)
                => joint?.Fragment == null ? null : ParameterValue.A(joint.Fragment, App.Fragments.CacheHolder.Current?.A<D.DisplaySettings>(), App.Text.Railings.StringTable.GetString0());
        }
    }
}
