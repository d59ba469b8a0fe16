// Stand-in of the CAD host's API (see README).
namespace TFlex
{
    /// <summary>The host's settings of saving documents.</summary>
    public class SaveSettings
    {
        public bool AutoSave { get; set; } = true;
    }
}
