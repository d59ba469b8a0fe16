using App.Parameters;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Geometry
{
    /// <summary>
    /// Creates the fragment of a definition on a target coordinate system through the parameter
    /// layer's FragmentHandle, which writes the definition's parameters into the fragment's
    /// variables; the bottom side is placed as the handle places it, the top side flipped.
    /// </summary>
    public class FragmentBuilder
    {
        private readonly FragmentHandle handle;

        public FragmentBuilder(FragmentDefinition definition, Document document)
        {
            Definition = definition;
            handle = new FragmentHandle(definition.Parameters, document);
        }

        /// <summary>
        /// Takes a fragment already in the model, to update its variables.
        /// </summary>
        public FragmentBuilder(Fragment3D fragment, FragmentOpenMode mode)
        {
            handle = FragmentHandle.FromFragment(fragment.Document, fragment);
            Definition = new FragmentDefinition { Parameters = handle.Settings };
        }

        public FragmentDefinition Definition { get; set; }

        public LCS Lcs
        {
            get { return handle.TargetLcs; }
            set { handle.TargetLcs = value; }
        }

        /// <summary>
        /// The target coordinate system, whose transformations turn the placed fragment.
        /// </summary>
        public object Shape => handle.TargetLcs;

        public GlobalIds.PlacementSide Side { get; set; }

        public Fragment3D Fragment => handle.Fragment;

        public object Instance => handle.Fragment;

        public void Create()
        {
            if (Side == GlobalIds.PlacementSide.Top)
                handle.ToggleFlip();
            handle.Settings = Definition.Parameters;
            handle.CreateFragment();
        }

        /// <summary>
        /// Writes the current definition's parameters into the fragment's variables.
        /// </summary>
        public void Update()
        {
            handle.Settings = Definition.Parameters;
            handle.ApplyParameters();
            handle.Fragment.Regenerate(true);
        }
    }
}
