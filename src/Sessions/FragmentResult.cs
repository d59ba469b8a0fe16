using TFlex.Model.Model3D;

namespace Sessions
{
    /// <summary>
    /// One mating part that a rebuild of the bolted connection yields: the part's body operation and its section.
    /// </summary>
    public class FragmentResult
    {
        public FragmentResult(Object3D root, int section)
        {
            Root = root;
            Section = section;
        }

        public Object3D Root { get; }

        public int Section { get; }
    }
}
