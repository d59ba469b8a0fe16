using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace AnchorPlate
{
    /// <summary>
    /// An anchor plate's layout: the connection's elements (the holes of the plate's hole pattern with their bolts),
    /// inserted as the layout part's fragment (FragmentPaths) at the plate's insertion point, its variables the hole
    /// pattern (layout, counts along each axis, the distances, the circle's diameter and start angle, the offsets, the
    /// hole diameter), the plate's thickness and the ending; it is marked as an anchor plate's layout so that it is read
    /// back when the plate is edited. Build makes it (again), Commit ties it to the plate, Dispose takes an uncommitted
    /// one out.
    /// </summary>
    public class AnchorLayout : IDisposable
    {
        /// <summary>The plate's attribute that names its layout, and the layout's that marks it; hidden strings.</summary>
        public static readonly string LayoutIdAttribute = nameof(LayoutIdAttribute);

        public static readonly string LayoutKindAttribute = nameof(LayoutKindAttribute);

        private readonly Document document;
        private Fragment3D fragment;
        private ModelFace baseFace;
        private ModelFace bearingFace;
        private Operation bearingOperation;
        private List<Operation> bearingOperations;
        private Operation plateOperation;
        private PlateGeometry plateGeometry;
        private FragmentSet settings;
        private LCS originLcs;
        private BasePoint3D insertPoint;
        private double thickness;
        private bool flipped;
        private bool primary;
        private bool linked;
        private bool removed;
        private bool committed;
        private bool needsRecreate = true;

        public AnchorLayout(Document document)
        {
            this.document = document;
        }

        /// <summary>A layout already in the document (its operation as OperationReader read it).</summary>
        public AnchorLayout(Operation operation)
        {
            fragment = operation as Fragment3D;
            document = operation?.Document;
            committed = true;
            needsRecreate = false;
            settings = new FragmentSet();
            if (fragment != null)
            {
                settings.GetEndings()[0].SetLength(Read(nameof(PlateEnding.GetLength)));
                settings.GetEndings()[0].SetShapeType((SavedValue)(int)Read(nameof(PlateEnding.GetShapeType)));
                thickness = Read(nameof(thickness));
            }
        }

        public ModelFace GetBaseFace() => baseFace;
        public void SetBaseFace(ModelFace value) => baseFace = value;
        public ModelFace GetBearingFace() => bearingFace;
        public void SetBearingFace(ModelFace value) => bearingFace = value;
        public Operation GetBearingOperation() => bearingOperation;
        public void SetBearingOperation(Operation value) => bearingOperation = value;
        public List<Operation> GetBearingOperations() => bearingOperations;
        public void SetBearingOperations(List<Operation> value) => bearingOperations = value;

        /// <summary>The operation the plate bears on, and all of them (the picked ones and the bearing face's).</summary>
        public Operation GetSupportOperation() => bearingOperation;

        public List<Operation> GetSupportOperations()
        {
            var operations = new List<Operation>();
            if (bearingOperation != null)
                operations.Add(bearingOperation);
            if (bearingOperations != null)
                operations.AddRange(bearingOperations.Where(operation => operation != null && !operations.Contains(operation)));
            return operations;
        }

        public FragmentSet GetSettings() => settings;
        public void SetSettings(FragmentSet value) => settings = value;
        public void SetFlipped(bool value) { if (flipped != value) needsRecreate = true; flipped = value; }
        public void SetPrimary(bool value) => primary = value;
        public void SetLinked(bool value) => linked = value;
        public bool IsLinked() => linked;
        public void SetPlateGeometry(PlateGeometry value) => plateGeometry = value;
        public void SetPlateOperation(Operation value) => plateOperation = value;
        public void SetThickness(double value) => thickness = value;
        public void SetOriginLcs(LCS value) => originLcs = value;
        public void SetInsertPoint(BasePoint3D value) => insertPoint = value;
        public void SetRemoved(bool value) => removed = value;
        public bool NeedsRecreate() => needsRecreate;

        public bool Exists() => fragment != null && !fragment.IsDisposed;

        public ObjectId GetOperationId() => fragment?.ObjectId ?? default(ObjectId);

        public Fragment3D GetFragment() => fragment;

        /// <summary>
        /// Makes the layout's fragment at the plate's origin LCS (once) and gives it the values of the hole pattern, the
        /// thickness and the ending; without build, only the values it keeps are taken.
        /// </summary>
        public void Build(bool build)
        {
            if (!build || removed || document == null)
                return;
            if (!Exists())
            {
                fragment = new Fragment3D(FragmentPaths.PlateFolder() + nameof(AnchorLayout), document);
                fragment.GetAttributes().SetIntAttribute(LayoutKindAttribute, (int)ObjectKind.LAYOUT_ANCHOR_PLATE);
                committed = false;
            }
            if (originLcs != null)
                fragment.FixByFragmentLCS(FragmentItem.OriginLcsName, originLcs);
            foreach (KeyValuePair<string, double> value in Values())
            {
                FragmentVariableValue variable = fragment.GetVariableValue(value.Key, true);
                if (variable != null && variable.IsReal)
                    variable.RealValue = new Parameter(value.Value);
                fragment.GetAttributes().SetRealAttribute(value.Key, value.Value);
            }
            fragment.Regenerate(true);
            needsRecreate = false;
        }

        public void Update(bool build) => Build(build);

        /// <summary>Ties the layout to its plate (the plate names it), or takes it out when the layout was switched off.</summary>
        public void Commit(Document target)
        {
            if (removed)
            {
                Dispose();
                return;
            }
            if (plateOperation != null && Exists())
                plateOperation.GetAttributes().SetTextAttribute(LayoutIdAttribute, fragment.ObjectId.ToString());
            committed = true;
        }

        /// <summary>An uncommitted layout's fragment is deleted.</summary>
        public void Dispose()
        {
            if (!committed && Exists())
                fragment.Document.DeleteObjects(new ObjectArray(fragment), new DeleteOptions(true));
            if (!committed)
                fragment = null;
        }

        /// <summary>The layout's values by name: the hole pattern's, the thickness and the ending.</summary>
        private IEnumerable<KeyValuePair<string, double>> Values()
        {
            HolePatternModel pattern = plateGeometry?.GetHolePattern();
            if (pattern != null)
            {
                yield return Pair(nameof(HolePatternModel.GetHoleLayout), (int)pattern.GetHoleLayout());
                yield return Pair(nameof(HolePatternModel.GetCountHolesH), pattern.GetCountHolesH().Value);
                yield return Pair(nameof(HolePatternModel.GetCountHolesV), pattern.GetCountHolesV().Value);
                yield return Pair(nameof(HolePatternModel.GetCountHolesZ), pattern.GetCountHolesZ().Value);
                for (int index = 0; index < pattern.GetDistancesH().Count; index++)
                    yield return Pair(nameof(HolePatternModel.GetDistancesH) + index.ToString(CultureInfo.InvariantCulture), pattern.GetDistancesH()[index].Value);
                for (int index = 0; index < pattern.GetDistancesV().Count; index++)
                    yield return Pair(nameof(HolePatternModel.GetDistancesV) + index.ToString(CultureInfo.InvariantCulture), pattern.GetDistancesV()[index].Value);
                yield return Pair(nameof(HolePatternModel.GetPitchDiameter), pattern.GetPitchDiameter().Value);
                yield return Pair(nameof(HolePatternModel.GetStartW), pattern.GetStartW().Value);
                yield return Pair(nameof(HolePatternModel.GetOffsetX), pattern.GetOffsetX().Value);
                yield return Pair(nameof(HolePatternModel.GetOffsetY), pattern.GetOffsetY().Value);
                yield return Pair(nameof(HoleVarsModel.GetDiameter), pattern.GetHoleVars().GetDiameter().Value);
            }
            yield return new KeyValuePair<string, double>(nameof(thickness), thickness);
            yield return new KeyValuePair<string, double>(nameof(flipped), flipped ? 1d : 0d);
            if (settings != null && settings.GetEndings().Length > 0)
            {
                yield return Pair(nameof(PlateEnding.GetShapeType), (int)settings.GetEndings()[0].GetShapeType());
                yield return Pair(nameof(PlateEnding.GetLength), settings.GetEndings()[0].GetLength());
            }
        }

        private static KeyValuePair<string, double> Pair(string name, double value) => new KeyValuePair<string, double>(name.Substring(3), value);

        private double Read(string name)
        {
            string key = name.StartsWith("Get", StringComparison.Ordinal) ? name.Substring(3) : name;
            return fragment.GetAttributes().GetRealAttribute(key);
        }
    }
}
