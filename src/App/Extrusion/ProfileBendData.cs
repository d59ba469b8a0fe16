namespace App.Extrusion
{
    /// <summary>A catalogue profile's data for a bend (the plug-in's default data and a bend's data rebuilt from its properties).</summary>
    public class ProfileBendData : BendData
    {
        public ProfileBendData(Status.SteelSection profile, string source, string path, string name) : base(profile, source, path, name)
        {
        }
    }
}
