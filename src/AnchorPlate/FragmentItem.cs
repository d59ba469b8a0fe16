using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace AnchorPlate
{
    /// <summary>
    /// One plate the anchor-plate command places or edits: the plate, its mirror
    /// (a second plate), the source fragment it sits on, its layout (the connection's elements), the faces, work plane
    /// and operations it bears on, the LCS of the source it is placed on, and its state flags. Place puts the plate on
    /// the source's LCS; Revert takes a new plate out of the document again, or gives an edited one back its settings.
    /// </summary>
    public class FragmentItem
    {
        /// <summary>The LCS of the plate's part it is fixed by, and its node the layout is inserted at; hidden strings.</summary>
        public static readonly string OriginLcsName = nameof(OriginLcsName);

        public static readonly string InsertNodeName = nameof(InsertNodeName);

        private readonly PlateFragment plate;
        private readonly AnchorPlateData originalData;
        private PlateFragment mirrorPlate;
        private SourceFragment source;
        private AnchorLayout layout;
        private ModelFace baseFace;
        private ModelFace bearingFace;
        private Operation bearingOperation;
        private List<Operation> bearingOperations;
        private Workplane workplane;
        private string lcsName;
        private bool oriented;
        private bool recreate;
        private bool linked;

        public FragmentItem(PlateFragment plate, AnchorPlateData data, SourceFragment source, PlateFragment mirrorPlate, AnchorLayout layout)
        {
            this.plate = plate;
            if (data != null && plate != null && plate.GetData() == null)
                plate.SetData(data);
            originalData = plate?.GetData()?.Clone();
            this.source = source;
            this.mirrorPlate = mirrorPlate;
            this.layout = layout;
        }

        public PlateFragment GetPlate() => plate;

        public PlateFragment GetMirrorPlate() => mirrorPlate;

        public void SetMirrorPlate(PlateFragment value) => mirrorPlate = value;

        public SourceFragment GetSource() => source;

        public void SetSource(SourceFragment value) => source = value;

        public AnchorLayout GetLayout() => layout;

        public void SetLayout(AnchorLayout value) => layout = value;

        public ModelFace GetBaseFace() => baseFace;

        public void SetBaseFace(ModelFace value) => baseFace = value;

        public void SetBearingFace(ModelFace value) => bearingFace = value;

        public Operation GetBearingOperation() => bearingOperation;

        public void SetBearingOperation(Operation value) => bearingOperation = value;

        public List<Operation> GetBearingOperations() => bearingOperations;

        public void SetBearingOperations(List<Operation> value) => bearingOperations = value;

        public void SetWorkplane(Workplane value) => workplane = value;

        public void SetLcsName(string value) => lcsName = value;

        public void SetOriented(bool value) => oriented = value;

        public void SetRecreate(bool value) => recreate = value;

        public bool IsLinked() => linked;

        public void SetLinked(bool value) => linked = value;

        /// <summary>A plate that is not the mirror of another one.</summary>
        public bool IsPrimary()
        {
            return plate?.GetObject() == null || plate.GetObject().GetAttributes().GetRealAttribute(AnchorPlateKeys.OriginalFragmentAttribute) == 0;
        }

        /// <summary>The plate's depth (the size the context menu compares).</summary>
        public double GetDepth() => plate?.GetData()?.GetDepth().Value ?? 0d;

        /// <summary>
        /// Puts the plate on the source fragment's LCS of the given name (a plate without a source stays where it is):
        /// a plate not yet made is made there and wants the manipulator attached; a plate moved asks it to refresh.
        /// </summary>
        public void Place(Document document, string lcsName, ref bool attachManipulator, ref bool refreshManipulator)
        {
            if (plate == null)
                return;
            if (source != null)
            {
                LCS lcs = LcsLocator.Find(source.GetOperation() as Fragment3D, lcsName ?? this.lcsName);
                if (lcs != null)
                {
                    plate.SetLcs(LcsFactory.CreateCopy(lcs));
                    this.lcsName = lcsName ?? this.lcsName;
                }
            }
            if (plate.Exists())
            {
                plate.Update();
                refreshManipulator = true;
            }
            else
            {
                plate.Create();
                attachManipulator = true;
            }
        }

        /// <summary>
        /// Undoes the command's work on the plate: an edited plate gets its settings back, a new one is deleted with its
        /// mirror.
        /// </summary>
        public void Revert(bool existing)
        {
            if (plate == null)
                return;
            if (existing)
            {
                if (originalData != null)
                {
                    plate.SetData(originalData);
                    plate.Update();
                }
                return;
            }
            foreach (PlateFragment made in new[] { mirrorPlate, plate })
            {
                if (made != null && made.Exists())
                    made.GetFragment().Document.DeleteObjects(new ObjectArray(made.GetFragment()), new DeleteOptions(true));
            }
        }
    }
}
