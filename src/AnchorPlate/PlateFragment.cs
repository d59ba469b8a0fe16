using TFlex.Model;
using TFlex.Model.Model3D;

namespace AnchorPlate
{
    /// <summary>
    /// An anchor plate in the document: the fragment of the plate's library part, the settings it is made with
    /// (AnchorPlateData), the LCS it is placed on and how (at a point or on a source fragment).
    /// LinkedFragment is the one the command makes.
    /// </summary>
    public abstract class PlateFragment
    {
        protected AnchorPlateData data;
        protected LCS lcs;
        protected AnchorPlateKeys.AttachMode attachMode;

        public AnchorPlateData GetData() => data;

        public void SetData(AnchorPlateData value) => data = value;

        public void SetLcs(LCS value) => lcs = value;

        public void SetAttachMode(AnchorPlateKeys.AttachMode value) => attachMode = value;

        /// <summary>The plate's fragment (null before it is made).</summary>
        public abstract Fragment3D GetFragment();

        public ModelObject GetObject() => GetFragment();

        /// <summary>The object the plate's turns and moves are set on.</summary>
        public ModelObject GetTransformedObject() => GetFragment();

        public bool Exists() => GetFragment() != null && !GetFragment().IsDisposed;

        public abstract void Create();

        public abstract void Update();
    }
}
