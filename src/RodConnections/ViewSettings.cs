/*
 * Holds a set of joint dimensions as change-notifying properties for bound panels, with starting
 * values in the backing fields. Each setter stores a value and raises PropertyChanged only when it
 * really changes, and doubles count as equal within 0.001. Setting Layout raises its own change,
 * writes that layout's preset offsets, and then has Height and Length recomputed by
 * RecalculateOverallSize from the offsets, spacing, clearance and pitch. Those four setters
 * recompute the sizes as well. Kind and Style are worked out from Title on each read. Clone copies
 * the backing fields directly, and the short lettered methods forward to the properties.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using App.Strings;
using ParameterDialogs;
using DesignationCodeA = h.ApplicationHost.DesignationCodeA;
using DesignationCodeB = h.ApplicationHost.DesignationCodeB;
using DesignationCode = h.ApplicationHost.DesignationCode;

namespace RodConnections
{
    public class ViewSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Kind and Style read this field, so a new instance reports Light and Wide.
        /// </summary>
        private string title = StringTable.GetString80();

        private int segments = 4;

        private double width = 16.0;

        /// <summary>
        /// The starting Height and Length match the GroupA formula applied to the starting values:
        /// 2 × 35 = 70 and 2 × 30 + 2 × 60 + 70 = 250.
        /// </summary>
        private double height = 70.0;

        private double length = 250.0;

        private double depth = 8.0;

        private double radius = 17.0;

        private double startOffset = 30.0;

        private double endOffset = 60.0;

        private double spacing = 70.0;

        private double clearance = 35.0;

        private double pitch = 50.0;

        private double tolerance = 10.0;

        private bool isVisible = true;

        private string label = StringTable.GetString102();

        private string description = StringTable.GetString86();

        public event PropertyChangedEventHandler PropertyChanged;

        private bool isApplyingLayout = false;

        /// <summary>
        /// Guards RecalculateOverallSize against re-entry. While this is true, a nested call, for
        /// example from a PropertyChanged handler that sets an offset, returns without computing.
        /// </summary>
        private bool isRecalculating = false;

        private int index = 0;

        /// <summary>
        /// Starts at the default Category value. Defaults and recalculation act only for GroupA and
        /// GroupB; for any other layout, Height and Length keep their last values.
        /// </summary>
        private Category layout;

        internal virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is read once through ?., so nothing happens when there are no
            // subscribers. Every caller in this class passes an explicit name from StringTable
            // rather than relying on CallerMemberName.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Presets are written through the public setters, so each value that really changes raises
        /// its own event and triggers a recalculation.
        /// </summary>
        private void ApplyLayoutDefaults()
        {
            isApplyingLayout = true;
            try
            {
                // The GroupA preset sets the four values the GroupA formula reads and leaves Pitch
                // alone.
                if (layout == Category.GroupA)
                {
                    StartOffset = 30.0;
                    EndOffset = 60.0;
                    Spacing = 70.0;
                    Clearance = 35.0;
                }
                else if (layout == Category.GroupB)
                {
                    // The GroupB preset leaves Spacing alone, because the GroupB formula does not
                    // read it.
                    StartOffset = 30.0;
                    EndOffset = 70.0;
                    Clearance = 30.0;
                    Pitch = 50.0;
                }
            }
            finally
            {
                isApplyingLayout = false;
                // This call is needed because the setters skip recalculation when a preset equals
                // the current value. If every preset already matched, Height and Length would
                // otherwise keep the old layout's formula. Being in finally, it also runs when a
                // setter or a handler throws.
                RecalculateOverallSize();
            }
        }

        private void RecalculateOverallSize()
        {
            if (!isRecalculating)
            {
                isRecalculating = true;
                try
                {
                    // GroupA: Height is twice the clearance, and Length is two start offsets plus
                    // two end offsets plus the spacing.
                    if (layout == Category.GroupA)
                    {
                        // The Height and Length setters do not call back into this method, so
                        // these assignments cannot loop, but their change events still fire.
                        Height = 2.0 * clearance;
                        Length = 2.0 * startOffset + 2.0 * endOffset + spacing;
                    }
                    else if (layout == Category.GroupB)
                    {
                        // GroupB, traced with its presets 30, 70, 30 and 50: Height = 2 × 30 + 50
                        // = 110 and Length = 2 × 30 + 70 = 130.
                        Height = 2.0 * clearance + pitch;
                        Length = 2.0 * startOffset + endOffset;
                    }
                }
                finally
                {
                    // Resetting in finally keeps an exception from leaving the guard set, which
                    // would disable recalculation for good.
                    isRecalculating = false;
                }
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                if (index != value)
                {
                    index = value;
                    RaisePropertyChanged(StringTable.GetString55());
                }
            }
        }

        public Category Layout
        {
            get
            {
                return layout;
            }
            set
            {
                if (layout != value)
                {
                    layout = value;
                    // The Layout change is raised before the presets are written, so a listener at
                    // that moment sees the new layout with the old offsets and sizes.
                    RaisePropertyChanged(StringTable.GetString96());
                    ApplyLayoutDefaults();
                }
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // Strings are compared by value, and null compares safely on either side.
                if (!(title == value))
                {
                    title = value;
                    RaisePropertyChanged(StringTable.GetString60());
                }
            }
        }

        public int Segments
        {
            get
            {
                return segments;
            }
            set
            {
                if (segments != value)
                {
                    segments = value;
                    RaisePropertyChanged(StringTable.GetString61());
                }
            }
        }

        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                // For example, setting 16.0004 when Width is 16.0 is ignored, because the
                // difference 0.0004 is under 0.001; neither the field nor an event changes.
                // Setting 16.002 is stored and raised.
                if (!(System.Math.Abs(width - value) < 0.001))
                {
                    width = value;
                    RaisePropertyChanged(StringTable.GetString62());
                }
            }
        }

        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                if (!(System.Math.Abs(height - value) < 0.001))
                {
                    height = value;
                    RaisePropertyChanged(StringTable.GetString97());
                }
            }
        }

        public double Length
        {
            get
            {
                return length;
            }
            set
            {
                if (!(System.Math.Abs(length - value) < 0.001))
                {
                    length = value;
                    RaisePropertyChanged(StringTable.GetString98());
                }
            }
        }

        public double Depth
        {
            get
            {
                return depth;
            }
            set
            {
                if (!(System.Math.Abs(depth - value) < 0.001))
                {
                    depth = value;
                    RaisePropertyChanged(StringTable.GetString99());
                }
            }
        }

        public double Radius
        {
            get
            {
                return radius;
            }
            set
            {
                if (!(System.Math.Abs(radius - value) < 0.001))
                {
                    radius = value;
                    RaisePropertyChanged(StringTable.GetString67());
                }
            }
        }

        public double StartOffset
        {
            get
            {
                return startOffset;
            }
            set
            {
                if (!(System.Math.Abs(startOffset - value) < 0.001))
                {
                    startOffset = value;
                    // The change is raised before the recalculation, so a handler for this value
                    // still reads the old Height and Length.
                    RaisePropertyChanged(StringTable.GetString69());
                    RecalculateOverallSize();
                }
            }
        }

        public double EndOffset
        {
            get
            {
                return endOffset;
            }
            set
            {
                if (!(System.Math.Abs(endOffset - value) < 0.001))
                {
                    endOffset = value;
                    RaisePropertyChanged(StringTable.GetString70());
                    RecalculateOverallSize();
                }
            }
        }

        public double Spacing
        {
            get
            {
                return spacing;
            }
            set
            {
                if (!(System.Math.Abs(spacing - value) < 0.001))
                {
                    spacing = value;
                    RaisePropertyChanged(StringTable.GetString100());
                    // Spacing feeds only GroupA's Length. Under GroupB the recalculation produces
                    // the same sizes.
                    RecalculateOverallSize();
                }
            }
        }

        public double Clearance
        {
            get
            {
                return clearance;
            }
            set
            {
                if (!(System.Math.Abs(clearance - value) < 0.001))
                {
                    clearance = value;
                    RaisePropertyChanged(StringTable.GetString71());
                    RecalculateOverallSize();
                }
            }
        }

        public double Pitch
        {
            get
            {
                return pitch;
            }
            set
            {
                if (!(System.Math.Abs(pitch - value) < 0.001))
                {
                    pitch = value;
                    RaisePropertyChanged(StringTable.GetString72());
                    // Pitch feeds only GroupB's Height. Under GroupA the recalculation produces
                    // the same sizes.
                    RecalculateOverallSize();
                }
            }
        }

        public double Tolerance
        {
            get
            {
                return tolerance;
            }
            set
            {
                // Tolerance is not read by either formula, so this setter does not recalculate.
                if (!(System.Math.Abs(tolerance - value) < 0.001))
                {
                    tolerance = value;
                    RaisePropertyChanged(StringTable.GetString73());
                }
            }
        }

        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    RaisePropertyChanged(StringTable.GetString74());
                }
            }
        }

        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                if (!(label == value))
                {
                    label = value;
                    RaisePropertyChanged(StringTable.GetString101());
                }
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (!(description == value))
                {
                    description = value;
                    RaisePropertyChanged(StringTable.GetString56());
                }
            }
        }

        /// <summary>
        /// Worked out from title on each read and never raised as a change of its own, so listeners
        /// have to watch Title. A title that matches none of the listed strings, including null,
        /// gives Standard.
        /// </summary>
        public DesignationCodeA Kind
        {
            get
            {
                if (title == StringTable.GetString78() || title == StringTable.GetString79())
                {
                    return DesignationCodeA.Standard;
                }
                if (title == StringTable.GetString80())
                {
                    return DesignationCodeA.Light;
                }
                if (title == StringTable.GetString81())
                {
                    return DesignationCodeA.Heavy;
                }

                return DesignationCodeA.Standard;
            }
        }

        /// <summary>
        /// Only the first two strings give Narrow; every other title, including null, gives Wide.
        /// </summary>
        public DesignationCodeB Style
        {
            get
            {
                if (title == StringTable.GetString78() || title == StringTable.GetString79())
                {
                    return DesignationCodeB.Narrow;
                }
                if (title == StringTable.GetString80())
                {
                    return DesignationCodeB.Wide;
                }
                if (title == StringTable.GetString81())
                {
                    return DesignationCodeB.Wide;
                }

                return DesignationCodeB.Wide;
            }
        }

        public DesignationCode Fill
        {
            get
            {
                return DesignationCode.Solid;
            }
        }

        /// <summary>
        /// The object initializer sets private fields and bypasses the setters. The copy therefore
        /// raises no events and runs no recalculation, so Height and Length are copied as they are
        /// even if they don't fit the formula. PropertyChanged subscribers are not carried over,
        /// and both flags start false in the copy.
        /// </summary>
        public ViewSettings Clone()
        {
            return new ViewSettings
            {
                index = index,
                layout = layout,
                title = title,
                segments = segments,
                width = width,
                height = height,
                length = length,
                depth = depth,
                radius = radius,
                startOffset = startOffset,
                endOffset = endOffset,
                spacing = spacing,
                clearance = clearance,
                pitch = pitch,
                tolerance = tolerance,
                isVisible = isVisible,
                label = label,
                description = description
            };
        }

        // The builder's names: the split flag and the length taken off (DisplayModel's IsEnabled
        // and Bias, whose change is told under the same name as Tolerance's).
        public bool i() => IsVisible;

        /// <summary>
        /// Forwards to the Tolerance getter.
        /// </summary>
        public double I() => Tolerance;

        // The panels' names for the values (the getters, lettered in the order the values are declared:
        // b Layout, C Title, c Segments, D Width, d Height, E Length, e Depth, F Radius, f StartOffset, G EndOffset,
        // g Spacing, H Clearance, h Pitch, I Tolerance, i IsVisible; checked by the names the panels' fields carry,
        // which are these values' change names: 69, 70, 100, 71, 72, 67, and by RodConnectionModel's 97, 98, 99).
        public Category b() => Layout;

        /// <summary>The joint's name as the joint command names its connections: its title, else the kind it creates (Layout).</summary>
        public string GetOptionGroupName() => Title;

        /// <summary>
        /// Returns the same value as b(): two names for Layout.
        /// </summary>
        public Category GetOptionCreate() => Layout;

        /// <summary>
        /// Returns the same value as GetOptionGroupName.
        /// </summary>
        public string C() => Title;

        public int c() => Segments;

        public double D() => Width;

        public double F() => Radius;

        public double f() => StartOffset;

        public double G() => EndOffset;

        public double g() => Spacing;

        public double H() => Clearance;

        public double h() => Pitch;

        // The values the panels' lists set: the standard (a text), the size (a number), the segments (a count).
        public void a(string value) => Title = value;

        /// <summary>
        /// Goes through the Width setter, so the 0.001 rule and the change event apply.
        /// </summary>
        public void A(double value) => Width = value;

        /// <summary>
        /// The overload is chosen by argument type: an int sets Segments and a string sets Title,
        /// which also changes what Kind and Style return.
        /// </summary>
        public void a(int value) => Segments = value;

        /// <summary>
        /// This and E() return the sizes RecalculateOverallSize writes, so they change whenever an
        /// offset, spacing, clearance or pitch changes under GroupA or GroupB.
        /// </summary>
        public double d() => Height;

        public double E() => Length;

        /// <summary>
        /// Depth is not read by either formula, so it changes only when it is set directly.
        /// </summary>
        public double e() => Depth;
    }
}
