/// <summary>
/// The bend data of a railing profile (the path builder sweeps a post's rail along its path as 049's bend): the catalogue
/// profile of the profile value, its file and abbreviation, as 049 and 037 make a bend's data of a catalogue profile;
/// null for a value without a profile.
/// </summary>
internal static class RailingBendData
{
    public static App.Extrusion.BendData Create(J.ParameterValue profile)
    {
        Status.SteelSection section = profile?.Section;
        return section == null ? null : new App.Extrusion.ProfileBendData(section, section.FilePath, null, section.Description?.Abbreviation);
    }
}
