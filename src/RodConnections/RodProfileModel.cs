/*
 * Holds the editable dimensions and descriptive fields of a rod profile connection, and raises
 * Changed whenever a setter actually changes a value. Some setters recompute dependent values
 * through the private Sync methods. Those methods assign through the public setters, so one edit
 * can fire Changed more than once. Width, Height and Clearance drive Thickness. Rows, Run, Rise
 * and Setback drive Offset, and Pitch drives Reach. Bend and ReturnLength drive each other while
 * Gap is positive, and Designation can set Quantity. GetKind and GetClass map the Standard string
 * to host enum values, and Clone copies every value field without the event subscribers.
 */
using System;
using App.Strings;

namespace RodConnections
{
    /// <summary>
    /// Listeners learn only that something changed, since Changed carries no property name, so they
    /// must re-read whatever values they need.
    /// </summary>
    public class RodProfileModel
    {
        /// <summary>
        /// A double that is within one millionth of the stored value counts as equal, so the setter
        /// ignores the write and fires no Changed.
        /// </summary>
        private const double Inaccuracy = 0.000001;

        /// <summary>
        /// The defaults agree with SyncThickness: 100 - (200 - 15) / 2 = 7.5, which is the default
        /// thickness.
        /// </summary>
        private double width = 100;
        private double thickness = 7.5;
        private double height = 200;
        private double clearance = 15;
        private double gap = 15;
        private string designation;
        private string grade;
        private string finish;
        private string coating;
        private string notes;
        private int segments;
        private int quantity;
        private string label;
        /// <summary>
        /// The initial standard is the table entry that GetKind maps to SNiP and GetClass maps to
        /// TensileStrength.
        /// </summary>
        private string standard = StringTable.GetString78();
        private int rows;
        private int sides;
        private double pitch;
        private double offset;
        private double inset;
        private double depth;
        private double tolerance;
        private double span;
        private double reach;
        private double run;
        private double drop;
        private double rise;
        private double setback;
        private double bend;
        private double returnLength;
        private double ratio;
        private double weight;
        private double cost;
        /// <summary>
        /// This flag is true only while SyncReturnLength or SyncBend runs, so the setter they call
        /// does not call back into the other sync method and recurse.
        /// </summary>
        private bool isSyncing;

        public event EventHandler Changed;

        private void OnChanged()
        {
            // The null-conditional invoke means raising the event with no subscribers does
            // nothing; the sender is always this model.
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public double Width
        {
            get { return width; }
            set
            {
                // The new Width feeds SyncThickness before this setter raises its own Changed, so
                // listeners see the Thickness notification first.
                if (Math.Abs(width - value) > Inaccuracy)
                {
                    width = value;
                    SyncThickness();
                    OnChanged();
                }
            }
        }

        public double Thickness
        {
            get { return thickness; }
            set
            {
                if (Math.Abs(thickness - value) > Inaccuracy)
                {
                    thickness = value;
                    OnChanged();
                }
            }
        }

        public double Height
        {
            get { return height; }
            set
            {
                if (Math.Abs(height - value) > Inaccuracy)
                {
                    height = value;
                    SyncThickness();
                    OnChanged();
                }
            }
        }

        public double Clearance
        {
            get { return clearance; }
            set
            {
                if (Math.Abs(clearance - value) > Inaccuracy)
                {
                    clearance = value;
                    SyncThickness();
                    OnChanged();
                }
            }
        }

        public double Gap
        {
            get { return gap; }
            set
            {
                // Changing Gap does not resync Bend or ReturnLength; the pair only updates when
                // one of them is set.
                if (Math.Abs(gap - value) > Inaccuracy)
                {
                    gap = value;
                    OnChanged();
                }
            }
        }

        /// <summary>The connection's code (its designation: the angle cleat's code AngleConnectionPresenter writes there), under the angle command's name.</summary>
        public string GetCode() => Designation;

        public string Designation
        {
            get { return designation; }
            set
            {
                // Strings are compared exactly, so a difference in case alone counts as a change.
                // UpdateFromDesignation runs before Changed, so Quantity is already updated when
                // listeners react.
                if (designation != value)
                {
                    designation = value;
                    UpdateFromDesignation();
                    OnChanged();
                }
            }
        }

        public string Grade
        {
            get { return grade; }
            set
            {
                if (grade != value)
                {
                    grade = value;
                    OnChanged();
                }
            }
        }

        public string Finish
        {
            get { return finish; }
            set
            {
                if (finish != value)
                {
                    finish = value;
                    OnChanged();
                }
            }
        }

        public string Coating
        {
            get { return coating; }
            set
            {
                if (coating != value)
                {
                    coating = value;
                    OnChanged();
                }
            }
        }

        public string Notes
        {
            get { return notes; }
            set
            {
                if (notes != value)
                {
                    notes = value;
                    OnChanged();
                }
            }
        }

        public int Segments
        {
            get { return segments; }
            set
            {
                if (segments != value)
                {
                    segments = value;
                    OnChanged();
                }
            }
        }

        public int Quantity
        {
            get { return quantity; }
            set
            {
                if (quantity != value)
                {
                    quantity = value;
                    OnChanged();
                }
            }
        }

        public string Label
        {
            get { return label; }
            set
            {
                if (label != value)
                {
                    label = value;
                    OnChanged();
                }
            }
        }

        public string Standard
        {
            get { return standard; }
            set
            {
                if (standard != value)
                {
                    standard = value;
                    OnChanged();
                }
            }
        }

        public int Rows
        {
            get { return rows; }
            set
            {
                if (rows != value)
                {
                    rows = value;
                    // Offset depends on Rows, so it is recomputed and announced before this
                    // setter's own Changed.
                    SyncOffset();
                    OnChanged();
                }
            }
        }

        public int Sides
        {
            get { return sides; }
            set
            {
                if (sides != value)
                {
                    sides = value;
                    OnChanged();
                }
            }
        }

        public double Pitch
        {
            get { return pitch; }
            set
            {
                if (Math.Abs(pitch - value) > Inaccuracy)
                {
                    pitch = value;
                    // Reach is reset to one more than Pitch, so Pitch 40 gives Reach 41, and
                    // Reach's Changed fires before this one. Reach can still be set on its own
                    // afterwards.
                    Reach = pitch + 1;
                    OnChanged();
                }
            }
        }

        public double Offset
        {
            get { return offset; }
            set
            {
                if (Math.Abs(offset - value) > Inaccuracy)
                {
                    offset = value;
                    OnChanged();
                }
            }
        }

        public double Inset
        {
            get { return inset; }
            set
            {
                if (Math.Abs(inset - value) > Inaccuracy)
                {
                    inset = value;
                    OnChanged();
                }
            }
        }

        public double Depth
        {
            get { return depth; }
            set
            {
                if (Math.Abs(depth - value) > Inaccuracy)
                {
                    depth = value;
                    OnChanged();
                }
            }
        }

        public double Tolerance
        {
            get { return tolerance; }
            set
            {
                if (Math.Abs(tolerance - value) > Inaccuracy)
                {
                    tolerance = value;
                    OnChanged();
                }
            }
        }

        public double Span
        {
            get { return span; }
            set
            {
                if (Math.Abs(span - value) > Inaccuracy)
                {
                    span = value;
                    OnChanged();
                }
            }
        }

        public double Reach
        {
            get { return reach; }
            set
            {
                if (Math.Abs(reach - value) > Inaccuracy)
                {
                    reach = value;
                    OnChanged();
                }
            }
        }

        public double Run
        {
            get { return run; }
            set
            {
                if (Math.Abs(run - value) > Inaccuracy)
                {
                    run = value;
                    // Run does not appear in the Offset formula, so this call only refreshes
                    // Offset from the current Rows, Setback and Rise.
                    SyncOffset();
                    OnChanged();
                }
            }
        }

        public double Drop
        {
            get { return drop; }
            set
            {
                if (Math.Abs(drop - value) > Inaccuracy)
                {
                    drop = value;
                    OnChanged();
                }
            }
        }

        public double Rise
        {
            get { return rise; }
            set
            {
                if (Math.Abs(rise - value) > Inaccuracy)
                {
                    rise = value;
                    SyncOffset();
                    OnChanged();
                }
            }
        }

        public double Setback
        {
            get { return setback; }
            set
            {
                if (Math.Abs(setback - value) > Inaccuracy)
                {
                    setback = value;
                    SyncOffset();
                    OnChanged();
                }
            }
        }

        public double Bend
        {
            get { return bend; }
            set
            {
                if (Math.Abs(bend - value) > Inaccuracy)
                {
                    bend = value;
                    // This step is skipped while SyncBend is assigning Bend. It is also skipped
                    // whenever Gap is zero or negative, so Bend and ReturnLength then stay
                    // independent.
                    if (!isSyncing && gap > 0)
                    {
                        SyncReturnLength();
                    }
                    OnChanged();
                }
            }
        }

        public double ReturnLength
        {
            get { return returnLength; }
            set
            {
                if (Math.Abs(returnLength - value) > Inaccuracy)
                {
                    returnLength = value;
                    // This mirrors the Bend setter: a direct edit recomputes Bend, but not when
                    // SyncReturnLength is the caller or Gap is not positive.
                    if (!isSyncing && gap > 0)
                    {
                        SyncBend();
                    }
                    OnChanged();
                }
            }
        }

        public double Ratio
        {
            get { return ratio; }
            set
            {
                if (Math.Abs(ratio - value) > Inaccuracy)
                {
                    ratio = value;
                    OnChanged();
                }
            }
        }

        public double Weight
        {
            get { return weight; }
            set
            {
                if (Math.Abs(weight - value) > Inaccuracy)
                {
                    weight = value;
                    OnChanged();
                }
            }
        }

        public double Cost
        {
            get { return cost; }
            set
            {
                if (Math.Abs(cost - value) > Inaccuracy)
                {
                    cost = value;
                    OnChanged();
                }
            }
        }

        private void UpdateFromDesignation()
        {
            // A null, empty or whitespace designation resets Quantity to 0.
            if (string.IsNullOrWhiteSpace(designation))
            {
                Quantity = 0;
                return;
            }

            // The designation is split on spaces only, and repeated spaces produce no empty
            // tokens. Quantity changes only when the first token matches the table prefix
            // (ignoring case) and the second token parses as an integer; for example, the prefix,
            // a space and 4 sets Quantity to 4. Any other form leaves Quantity as it was.
            var parts = designation.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 2 && parts[0].Equals(StringTable.GetString357(), StringComparison.OrdinalIgnoreCase) &&
                int.TryParse(parts[1], out var count))
            {
                Quantity = count;
            }
        }

        private void SyncOffset()
        {
            // Example: Rows 3, Setback 50 and Rise 20 give (3 - 1) * 50 + 2 * 20 = 140. With Rows
            // 0 the first term becomes -Setback.
            Offset = (Rows - 1) * setback + 2 * rise;
        }

        private void SyncReturnLength()
        {
            // With Gap 15 and Bend 10, ReturnLength becomes 15 + 2 * 10 = 35. The flag stops the
            // ReturnLength setter from calling SyncBend back.
            isSyncing = true;
            ReturnLength = gap + 2 * bend;
            isSyncing = false;
        }

        private void SyncBend()
        {
            // This is the inverse of SyncReturnLength: ReturnLength 45 with Gap 15 gives Bend (45
            // - 15) / 2 = 15.
            isSyncing = true;
            Bend = (returnLength - gap) / 2;
            isSyncing = false;
        }

        private void SyncThickness()
        {
            // Example: Width 110, Height 200 and Clearance 15 give 110 - 185 / 2 = 17.5. Thickness
            // is overwritten on every Width, Height or Clearance change, replacing any value that
            // was set directly.
            Thickness = width - (height - clearance) / 2;
        }

        public h.ApplicationHost.DesignationCodeA GetKind
        {
            get
            {
                // The comparison is exact and ordinal against the table entries, and any Standard
                // that matches none of them, including null, falls back to SNiP.
                if (Standard == StringTable.GetString78() || Standard == StringTable.GetString79())
                    return h.ApplicationHost.DesignationCodeA.SNiP;
                if (Standard == StringTable.GetString80())
                    return h.ApplicationHost.DesignationCodeA.CP;

                if (Standard == StringTable.GetString81())
                    return h.ApplicationHost.DesignationCodeA.SP;

                return h.ApplicationHost.DesignationCodeA.SNiP;
            }
        }

        public h.ApplicationHost.DesignationCodeB GetClass
        {
            get
            {
                // Only the first two table standards give TensileStrength; every other value,
                // matched or not, gives DesignResistance.
                if (Standard == StringTable.GetString78() || Standard == StringTable.GetString79())
                    return h.ApplicationHost.DesignationCodeB.TensileStrength;
                if (Standard == StringTable.GetString80())
                    return h.ApplicationHost.DesignationCodeB.DesignResistance;
                if (Standard == StringTable.GetString81())
                    return h.ApplicationHost.DesignationCodeB.DesignResistance;

                return h.ApplicationHost.DesignationCodeB.DesignResistance;
            }
        }

        public h.ApplicationHost.DesignationCode GetMode
        {
            // The value is the same constant no matter what the fields hold.
            get { return h.ApplicationHost.DesignationCode.Beam; }
        }

        public RodProfileModel Clone()
        {
            // The object initializer writes the backing fields directly, so no setter runs. No
            // sync recomputes values and no Changed fires, and the copy starts with no subscribers
            // and with isSyncing false.
            return new RodProfileModel
            {
                width = this.width,
                thickness = this.thickness,
                designation = this.designation,
                segments = this.segments,
                quantity = this.quantity,
                label = this.label,
                standard = this.standard,
                rows = this.rows,
                sides = this.sides,
                pitch = this.pitch,
                offset = this.offset,
                inset = this.inset,
                depth = this.depth,
                tolerance = this.tolerance,
                span = this.span,
                reach = this.reach,
                run = this.run,
                drop = this.drop,
                rise = this.rise,
                setback = this.setback,
                bend = this.bend,
                returnLength = this.returnLength,
                ratio = this.ratio,
                weight = this.weight,
                height = this.height,
                clearance = this.clearance,
                gap = this.gap,
                cost = this.cost,
                grade = this.grade,
                finish = this.finish,
                coating = this.coating,
                notes = this.notes
            };
        }

        /// <summary>The builder's name for the thickness it shortens a profile rod by.</summary>
        public double B() => Thickness;

        /// <summary>Drops the subscribers (a copy made member by member starts with none).</summary>
        protected void ClearChanged() => Changed = null;
    }
}
