using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace BoltVariables
{
    /// <summary>
    /// The variables of a linear bolt array (used by the favourite payload and its
    /// extensions, the layout panels and the parameter editor): its kind GetKind(), insert position d(), favourite id GetFavoriteId(),
    /// bolt counts GetHorizontalCount(), GetVerticalCount() and GetCircleCount(), the horizontal and vertical distances GetHorizontalDistances() and GetVerticalDistances()
    /// with their "all identical" modes GetHorizontalIdentical() and GetVerticalIdentical(), rotation GetRotation(), pitch-circle diameter GetCircleDiameter(), the bolts' connecting
    /// elements A(), and the slotted-hole settings B(): entry 0 stands for all rows, entries 1..k() for the rows (the
    /// plates of the connection), GetEditedRow() the one being edited. A change of a count, kind or mode is reported to the
    /// subscribers of AddChangedHandler.
    /// </summary>
    public class LinearBoltArray
    {
        /// <summary>Slotted-hole entries: "all rows" and one a row, for at most three plates.</summary>
        public const int HoleEntries = 4;

        private readonly BoltLayouts.ArrayKind kind = new BoltLayouts.ArrayKind();
        private readonly BoltLayouts.AlignmentSetting insertPosition = new BoltLayouts.AlignmentSetting();
        private readonly List<LongholeVars> holes = Enumerable.Range(0, HoleEntries).Select(_ => new LongholeVars()).ToList();
        private FragmentParams elements = new FragmentParams();
        private readonly Parameter rotation = new Parameter(0d);
        private readonly Parameter circleDiameter = new Parameter(100d);
        private List<Parameter> distancesH = Enumerable.Range(0, 7).Select(_ => new Parameter(100d)).ToList();
        private List<Parameter> distancesV = Enumerable.Range(0, 7).Select(_ => new Parameter(100d)).ToList();
        private Guid favoriteId = new Guid(BoltOptions.DrawingStyles.ZR);
        private int countH = 2;
        private int countV = 2;
        private int countC = 3;
        private BoltOptions.CheckMode identicalH = BoltOptions.CheckMode.A;
        private BoltOptions.CheckMode identicalV = BoltOptions.CheckMode.A;
        private int rowIndex;
        private int rowCount;
        private bool keepThreaded = true;
        private bool threadedOption;

        private event EventHandler changed;

        public BoltLayouts.ArrayKind GetKind() => this.kind;

        public BoltLayouts.AlignmentSetting d() => this.insertPosition;

        public Guid GetFavoriteId() => this.favoriteId;

        public void SetFavoriteId(Guid value) => this.favoriteId = value;

        public int GetHorizontalCount() => this.countH;

        public int GetVerticalCount() => this.countV;

        public int GetCircleCount() => this.countC;

        /// <summary>Sets the horizontal count; the distances between the bolts grow to count - 1 where fewer.</summary>
        public void SetHorizontalCount(int value)
        {
            this.countH = Math.Max(1, value);
            Grow(this.distancesH, this.countH - 1);
            this.OnChanged();
        }

        /// <summary>Sets the vertical count; the distances grow likewise.</summary>
        public void SetVerticalCount(int value)
        {
            this.countV = Math.Max(1, value);
            Grow(this.distancesV, this.countV - 1);
            this.OnChanged();
        }

        /// <summary>Sets the count on the circle.</summary>
        public void SetCircleCount(int value)
        {
            this.countC = Math.Max(1, value);
            this.OnChanged();
        }

        public BoltOptions.CheckMode GetHorizontalIdentical() => this.identicalH;

        public BoltOptions.CheckMode GetVerticalIdentical() => this.identicalV;

        /// <summary>Sets the horizontal mode; On gives every horizontal distance the first one's value.</summary>
        public void SetHorizontalIdentical(BoltOptions.CheckMode value)
        {
            this.identicalH = value;
            Equalize(this.distancesH, value);
            this.OnChanged();
        }

        /// <summary>Sets the vertical mode; On gives every vertical distance the first one's value.</summary>
        public void SetVerticalIdentical(BoltOptions.CheckMode value)
        {
            this.identicalV = value;
            Equalize(this.distancesV, value);
            this.OnChanged();
        }

        public Parameter GetRotation() => this.rotation;

        public Parameter GetCircleDiameter() => this.circleDiameter;

        public List<Parameter> GetHorizontalDistances() => this.distancesH;

        public List<Parameter> GetVerticalDistances() => this.distancesV;

        public void SetHorizontalDistances(List<Parameter> value) => this.distancesH = value ?? new List<Parameter>();

        public void SetVerticalDistances(List<Parameter> value) => this.distancesV = value ?? new List<Parameter>();

        public List<LongholeVars> B() => this.holes;

        public ConnectingElementsVars A() => this.elements;

        /// <summary>The slotted-hole entry being edited (0: all rows).</summary>
        public int GetEditedRow() => this.rowIndex;

        public void SetEditedRow(int value) => this.rowIndex = Math.Max(0, Math.Min(value, this.k()));

        /// <summary>The rows: the plates of the connection, at most HoleEntries - 1.</summary>
        public int k() => this.rowCount;

        /// <summary>Sets the number of rows (plates); the entry being edited stays within them.</summary>
        public void d(int value)
        {
            this.rowCount = Math.Max(0, Math.Min(value, HoleEntries - 1));
            if (this.rowIndex > this.rowCount)
                this.rowIndex = 0;
        }

        /// <summary>Whether a threaded part keeps its thread (the editor's third option).</summary>
        public bool GetKeepThreaded() => this.keepThreaded;

        public void SetKeepThreaded(bool value) => this.keepThreaded = value;

        /// <summary>Whether the third option applies: a threaded part is among the connection's parts.</summary>
        public bool P() => this.threadedOption;

        public void B(bool value) => this.threadedOption = value;

        /// <summary>Subscribes to the changes of the array.</summary>
        public void AddChangedHandler(EventHandler handler) => this.changed += handler;

        private void OnChanged() => this.changed?.Invoke(this, EventArgs.Empty);

        private static void Grow(List<Parameter> distances, int count)
        {
            double last = distances.Count > 0 ? distances[distances.Count - 1].Value : 100d;
            while (distances.Count < count)
                distances.Add(new Parameter(last));
        }

        private static void Equalize(List<Parameter> distances, BoltOptions.CheckMode mode)
        {
            if (mode != BoltOptions.CheckMode.On || distances.Count == 0)
                return;
            for (int i = 1; i < distances.Count; i++)
                distances[i] = new Parameter(distances[0].Value);
        }

        // The bolted-connection command's names of the array (SelectionCommand).

        /// <summary>The insert position (the automenu toggles its alignment).</summary>
        public BoltLayouts.AlignmentSetting Settings => this.insertPosition;

        /// <summary>The plates of the connection.</summary>
        public int RowCount
        {
            get => this.k();
            set => this.d(value);
        }

        /// <summary>How many groups the plates fall in (the last one is the group the nut side is on).</summary>
        public int ModelCount { get; set; }

        /// <summary>The plates' parameter rows, built from the picked parts.</summary>
        public List<ParameterModel.ParameterRow> Parameters { get; set; }

        /// <summary>The bolt: its connecting elements and bore holes.</summary>
        public FragmentParams Fragment
        {
            get => this.elements;
            set => this.elements = value ?? new FragmentParams();
        }

        /// <summary>The plates' hole rows (entry 0: all rows).</summary>
        public List<LongholeVars> HoleRows => this.holes;

        /// <summary>The angles of the bolt assembly the bolts came in.</summary>
        public AssemblyAngles AssemblyOperation { get; set; } = new AssemblyAngles();

        /// <summary>Whether the bolt is threaded into one of the parts (the editor's third option applies).</summary>
        public bool HasThreadedPart
        {
            get => this.threadedOption;
            set => this.threadedOption = value;
        }

        /// <summary>Whether the array's parameters were set in its dialog.</summary>
        public bool IsEdited { get; set; }

        /// <summary>The bolt's type: 0 screw and nut, 1 screw threaded into the last plate.</summary>
        public int BoltType { get; set; }

        /// <summary>The side of the plates the bolts are put on: 0 the first face's, 1 the second face's.</summary>
        public int Side { get; set; }

        /// <summary>The screw's direction: 0 from the first face in, 1 from the second face in.</summary>
        public int MountingDirection { get; set; }

        public void ResetThreadedParameters() => this.threadedOption = false;

        /// <summary>The bore holes start over as clearance holes: each keeps its diameter only.</summary>
        public void CreateClearanceParameters()
        {
            foreach (BoreHoleVars hole in this.elements.BoreHoles)
            {
                double diameter = hole.Diameter;
                hole.BoreType = BoltEnums.BoreHoleType.None;
                hole.Machining = BoltEnums.MachiningType.None;
                hole.IsEnabled = true;
                hole.Diameter = diameter;
            }
        }

        /// <summary>The bolt assembly's angles start as the bolt's own.</summary>
        public void CreateCouplingOperation()
        {
            this.AssemblyOperation = new AssemblyAngles { MajorAxisAngle = this.elements.MajorAxisAngle, MinorAxisAngle = this.elements.MinorAxisAngle };
        }

        /// <summary>The bolt has a bore hole for each plate.</summary>
        public void CreateMountingFragment()
        {
            if (this.elements.BoreHoles.Length >= this.RowCount)
                return;
            var fragment = new FragmentParams { MajorAxisAngle = this.elements.MajorAxisAngle, MinorAxisAngle = this.elements.MinorAxisAngle };
            for (int i = 0; i < this.elements.BoreHoles.Length && i < fragment.BoreHoles.Length; i++)
                fragment.BoreHoles[i].Diameter = this.elements.BoreHoles[i].Diameter;
            this.elements = fragment;
        }
    }
}
