namespace i
{
    /// <summary>The railing part builder under the name the files outside App.Fragments call it by (App.Fragments.DecorationBuilder).</summary>
    public class DecorationBuilder : App.Fragments.DecorationBuilder
    {
        public DecorationBuilder(J.ParameterValue profile, e.LcsFrame frame) : base(profile, frame)
        {
        }
    }
}
