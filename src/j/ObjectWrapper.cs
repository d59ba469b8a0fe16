using TFlex.Model.Model3D;

namespace j
{
    /// <summary>
    /// A fragment the converter placed, as its placement hands it back:
    /// the fragment; a fragment so placed carries the kind attribute with the kind value, by which
    /// the importer finds the converter's fragments again.
    /// </summary>
    internal class ObjectWrapper
    {
        /// <summary>The attribute and value that mark the converter's fragments (hidden names: their own names).</summary>
        public static readonly string KindAttribute = nameof(KindAttribute);

        public static readonly string KindValue = nameof(KindValue);

        private readonly Fragment3D fragment;

        public ObjectWrapper(Fragment3D fragment)
        {
            this.fragment = fragment;
            fragment?.GetAttributes().SetTextAttribute(KindAttribute, KindValue);
        }

        public Fragment3D GetFragment() => fragment;
    }
}
