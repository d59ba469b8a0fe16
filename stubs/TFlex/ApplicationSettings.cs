// Stand-in of the CAD host's API (see README).
namespace TFlex
{
    /// <summary>The host's settings; they keep the values set on them.</summary>
    public class ApplicationSettings
    {
        public SaveSettings Save { get; } = new SaveSettings();
    }
}
