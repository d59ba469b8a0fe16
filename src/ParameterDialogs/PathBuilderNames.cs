using App.Fragments;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// The path builder's names of what it sets up for each new baluster, as PostModel.Bind sets up the same pieces: the
    /// connector's two view settings (cLL, cLl: primary and secondary in their declared order; both take the fragment
    /// builder's settings, as Bind gives them) and its coating's enabled flag (ccs: Bind turns it off, as the path builder
    /// does). A held point's id (Tm = PointReference.A(): the object id the builder compares a coordinate system's
    /// ObjectId with, to skip the ones it already holds).
    /// </summary>
    public static class PathBuilderNames
    {
        extension(PostSettings x)
        {
            public ViewSettings cLL { get => x.PrimarySettings; set => x.PrimarySettings = value; }
            public ViewSettings cLl { get => x.SecondarySettings; set => x.SecondarySettings = value; }
        }

        extension(ThresholdSetting x)
        {
            public bool ccs { get => x.Enabled; set => x.Enabled = value; }
        }

        public static ObjectId A(this App.Fragments.Railings.ObjectReference x) => x.GetObjectIdentifier();
    }
}
