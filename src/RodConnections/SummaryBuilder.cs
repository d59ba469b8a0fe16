using System;

namespace RodConnections
{
    /// <summary>
    /// The summary of a bolted joint's fastener as the report model keeps it: a rod profile model
    /// (the builder writes it into the connection fragment as it writes a profile connection's
    /// RodProfileModel, parameter by parameter) filled from the fastener as ProfileParameters fills
    /// its model from a catalogue part: the diameter is the size (Pitch), the plate thickness the
    /// inset, the spacing the depth, the hole diameters the tolerance and span, the catalogue GUID
    /// the grade, the designation the label. Raises Changed when a value changes; the report model
    /// edits clones.
    /// </summary>
    public class SummaryBuilder : RodProfileModel
    {
        public new SummaryBuilder Clone()
        {
            var clone = (SummaryBuilder)MemberwiseClone();
            clone.ClearChanged();
            return clone;
        }

        public double GetDiameter() => Pitch;

        public void SetDiameter(double value) => Pitch = value;

        public double GetThickness() => Inset;

        public void SetThickness(double value) => Inset = value;

        public void SetSpacing(double value) => Depth = value;

        public double GetHoleDiameter() => Tolerance;

        public void SetHoleDiameter(double value) => Tolerance = value;

        public double GetSecondaryHoleDiameter() => Span;

        public void SetSecondaryHoleDiameter(double value) => Span = value;

        public string GetGuid() => Grade;

        public void SetGuid(string value) => Grade = value;

        public string GetDesignation() => Label;

        /// <summary>The fastener's designation under the bolt command's name (it names the connections it applies).</summary>
        public string GetName() => GetDesignation();

        public void SetDesignation(string value)
        {
            Label = value;
            Finish = value;
        }

        // The builder's names for the values, as it writes them under the parameter names a
        // profile connection's RodProfileModel goes under (WritePlateRod beside WriteFlangedRod).
        public double h() => Run;

        public double I() => Drop;

        public double i() => Rise;

        public double K() => Bend;

        public double J() => Setback;

        public double H() => Reach;

        public string c() => Standard;

        public double E() => Pitch;

        public double F() => Inset;

        public double f() => Depth;

        public double G() => Tolerance;

        public double g() => Span;

        public double d() => Quantity;

        public double D() => Rows;

        /// <summary>The height (a profile connection's Height, written under the same name).</summary>
        public double k() => Height;

        public string C() => GetGuid();

        public string b() => GetDesignation();

        /// <summary>The size a bolt's lengths are looked up by: its diameter.</summary>
        public double Size => GetDiameter();

        /// <summary>The thickness of a plate the bolt passes through.</summary>
        public new double Thickness() => GetThickness();

        /// <summary>Where an end connection's bolt length starts from (the profile connection's height).</summary>
        public double EndOffset() => Height;

        // The pages' names (ParameterListPage, ParameterSettingsPage) of the values, by the labels they edit them
        // under (the builder's parameter names) and by the setters BoltConnectionPage writes them back with (the same
        // setters it copies a catalogue plate with): the list page's Length/Width/Height (68/111/66) are the inset,
        // depth and tolerance, its Depth the offset (the plate's angle length), its Radius the span (the plate's
        // gauge, by the model's order past the tolerance); the settings page's seven are the hole pattern's, as ModelingOptionsPage's feed
        // AngleConnectionPresenter (Run, Drop, Rise, Setback, ReturnLength, Bend, Reach); its section the standard
        // (the strength class), its value the diameter, its type and status the vertical and horizontal bolt counts
        // (status above one enables the x spacing, type above one the z spacing).
        public TFlex.Model.Parameter RodLengthParameter() => new TFlex.Model.Parameter(Inset);

        public TFlex.Model.Parameter RodWidthParameter() => new TFlex.Model.Parameter(Depth);

        public TFlex.Model.Parameter RodHeightParameter() => new TFlex.Model.Parameter(Tolerance);

        public TFlex.Model.Parameter RodDepthParameter() => new TFlex.Model.Parameter(Offset);

        public TFlex.Model.Parameter RodRadiusParameter() => new TFlex.Model.Parameter(Span);

        public TFlex.Model.Parameter HeightParameter() => new TFlex.Model.Parameter(Run);

        public TFlex.Model.Parameter DepthParameter() => new TFlex.Model.Parameter(Drop);

        public TFlex.Model.Parameter LengthParameter() => new TFlex.Model.Parameter(Rise);

        public TFlex.Model.Parameter OffsetParameter() => new TFlex.Model.Parameter(Setback);

        public TFlex.Model.Parameter ThicknessParameter() => new TFlex.Model.Parameter(ReturnLength);

        public TFlex.Model.Parameter ShelfThicknessParameter() => new TFlex.Model.Parameter(Bend);

        public TFlex.Model.Parameter ClearanceParameter() => new TFlex.Model.Parameter(Reach);

        // BoltConnectionPage's setters: the pages' values written back (B, b, C, a, h; d, E, e, F, f, G, D) and a
        // catalogue plate copied in (a/B its vertical/horizontal bolt counts, A its code and diameter, b its strength
        // class, f its bolt distance, a its angle length, h its gauge, d..G its hole pattern), each setter one value
        // whichever way it is called (the hole pattern as AngleConnectionPresenter copies it: Run, Drop, Rise,
        // Setback, Bend).
        public void a(int value) => Rows = value;

        public void B(int value) => Sides = value;

        public void A(string value) => Designation = value;

        public void b(string value) => Standard = value;

        public void A(double value) => Pitch = value;

        public void B(double value) => Inset = value;

        public void b(double value) => Depth = value;

        public void C(double value) => Tolerance = value;

        public void a(double value) => Offset = value;

        public void h(double value) => Span = value;

        public void d(double value) => Run = value;

        public void E(double value) => Drop = value;

        public void e(double value) => Rise = value;

        public void F(double value) => Setback = value;

        public void f(double value) => ReturnLength = value;

        public void G(double value) => Bend = value;

        public void D(double value) => Reach = value;

        public string GetSection() => Standard;

        public void SetSection(string value) => Standard = value;

        public double GetUniversalValue() => Pitch;

        public void SetUniversalValue(double value) => Pitch = value;

        public int GetBracketType() => Rows;

        public void SetBracketType(int value) => Rows = value;

        public int GetBracketStatus() => Sides;

        public void SetBracketStatus(int value) => Sides = value;
    }
}
