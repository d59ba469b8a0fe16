/*
 * Computes end corrections for a rod after a connection is inserted and copies the rod's values
 * into a fragment's parameters. ApplyEndOffsets works out a start delta and an end delta from the
 * rod's category and geometry, then adds each to a parameter of the fragment found at the matching
 * connection end; the AdjustStartOffset and AdjustEndOffset members pick which parameter gets it.
 * WriteRodAttributes and WriteKindAttributes switch on a category and send the rod to one of
 * several writers by its runtime type. Each writer hands string-table keys and values to
 * ParameterWriter.A. A rod whose runtime type does not match its category is skipped without any
 * write or offset.
 */
using System;

using App.Strings;
using ParameterDialogs;
using RodConnectionCommands;
using TFlex.Model;
using TFlex.Model.Model3D;
using Library = e;


namespace RodConnections
{
    /// <summary>
    /// Корректировка стержней после вставки узла.
    /// </summary>
    public partial class RodConnectionBuilder
    {
        /// <summary>
        /// Fills startDelta and endDelta in one switch, then applies each to its own end in two
        /// mirrored blocks. The length argument only matters in the Section, SectionView and
        /// ConnectionView branches, where forward decides whether it is added or subtracted. The
        /// deltas are added to the current parameter values rather than stored as absolute values,
        /// so each call shifts the fragments again.
        /// </summary>
        private void ApplyEndOffsets(J.ConnectionEnd first, J.ConnectionEnd second, RodViewModelBase rod, double length, bool forward)
        {
            // Both deltas start at zero. Any branch that leaves them alone (a type mismatch,
            // Legacy, Rod, RodModel or the default) leads to no parameter change, because of the
            // 1E-05 tolerance tests further down.
            double startDelta = 0.0d;
            double endDelta = 0.0d;
            switch (rod.Category())
            {
                case Kernel.AlignMode.Section:
                case Kernel.AlignMode.SectionAlt:
                case Kernel.AlignMode.SectionDouble:
                    // The category and the runtime type must agree. A rod reporting a Section
                    // category that is not a SectionCalculator breaks out with both deltas still
                    // zero.
                    if (!(rod is SectionCalculator section))
                    {
                        break;
                    }
                    // Divisor for Depth. It stays 1 when the absolute angle is within 1E-05 of 90
                    // or 270, so -90 and -270 are caught as well. Otherwise it is Math.Cos of
                    // Kernel.Logger.A applied to the angle. Example: with a cosine of 0.5, a Depth
                    // of 10 counts as 20.
                    double cosine = 1.0d;
                    if (Math.Abs(Math.Abs(((RodViewModelBase)section).Angle()) - 90.0d) > 1E-05d && Math.Abs(Math.Abs(((RodViewModelBase)section).Angle()) - 270.0d) > 1E-05d)
                    {
                        cosine = Math.Cos(Kernel.Logger.A(((RodViewModelBase)section).Angle()));
                    }
                    SettingsSnapshot settings = section.Width;
                    // When section.Height is false, only the start end moves back, by
                    // Depth/cosine. That amount is doubled for SectionDouble, and endDelta stays
                    // zero. Example: Depth 10, cosine 1, SectionDouble gives startDelta -20.
                    if (!section.Height)
                    {
                        int factor = 1;
                        if (rod.Category() == Kernel.AlignMode.SectionDouble)
                        {
                            factor = 2;
                        }
                        startDelta = -factor * (settings.Depth / cosine);
                        break;
                    }
                    // The sign of the length term follows the direction flag: +1 forward, -1
                    // otherwise.
                    int sign = 1;
                    if (!forward)
                    {
                        sign = -1;
                    }
                    // When section.Angle is true, half the signed length goes to each end, less
                    // one Depth/cosine. Example: length 100, forward, Depth 10, cosine 1 gives 40
                    // at both ends. The same values backward give -60 at both ends.
                    if (section.Angle)
                    {
                        startDelta = (sign * length / 2.0d) - (settings.Depth / cosine);
                        endDelta = startDelta;
                        break;
                    }
                    // Otherwise the whole signed length goes to the start end and Depth/cosine is
                    // subtracted twice. With the numbers above, startDelta is 100 - 20 = 80 and
                    // endDelta stays 0.
                    startDelta = (sign * length) - (2.0d * (settings.Depth / cosine));
                    break;
                case Kernel.AlignMode.Report:
                case Kernel.AlignMode.ReportAlt:
                    if (!(rod is ReportModel report))
                    {
                        break;
                    }
                    // The start is pulled back by AKdl of report.Width().A(). WriteFlangedRod
                    // reads this same object and writes it when report.Height() is non-zero.
                    startDelta = -report.Width().A().AKdl;
                    break;
                case Kernel.AlignMode.SectionModel:
                case Kernel.AlignMode.SectionModelAlt:
                    if (!(rod is SectionModel member))
                    {
                        break;
                    }
                    // Uses the same cosine rule as the Section branch, taken from the member's own
                    // angle.
                    double memberCosine = 1.0d;
                    if (Math.Abs(Math.Abs(((RodViewModelBase)member).Angle()) - 90.0d) > 1E-05d && Math.Abs(Math.Abs(((RodViewModelBase)member).Angle()) - 270.0d) > 1E-05d)
                    {
                        memberCosine = Math.Cos(Kernel.Logger.A(((RodViewModelBase)member).Angle()));
                    }
                    // Example: Elevation 12 with a cosine of 0.5 gives startDelta -24.
                    startDelta = -member.memberData.Elevation / memberCosine;
                    break;
                case Kernel.AlignMode.Profile:
                case Kernel.AlignMode.ProfileAlt:
                    if (!(rod is ProfileParameters))
                    {
                        break;
                    }
                    // Plate-like profiles move the start back by their Thickness alone, with no
                    // cosine correction. WritePlateRod writes the same Thickness.
                    startDelta = -((ProfileParameters)rod).Parameters.Thickness;
                    break;
                // These two categories get no offset at either end.
                case Kernel.AlignMode.Legacy:
                case Kernel.AlignMode.Rod:
                    break;
                case Kernel.AlignMode.RodJoint:
                    if (!(rod is RodConnectionViewModel joint))
                    {
                        break;
                    }
                    // Uses the same cosine rule again, for the joint's angle.
                    double jointCosine = 1.0d;
                    if (Math.Abs(Math.Abs(((RodViewModelBase)joint).Angle()) - 90.0d) > 1E-05d && Math.Abs(Math.Abs(((RodViewModelBase)joint).Angle()) - 270.0d) > 1E-05d)
                    {
                        jointCosine = Math.Cos(Kernel.Logger.A(((RodViewModelBase)joint).Angle()));
                    }
                    // The cap height is divided by the cosine, so a cap height of 5 at a cosine of
                    // 0.5 moves the start back by 10.
                    startDelta = -joint.GetCapHeightValue / jointCosine;
                    break;
                case Kernel.AlignMode.SectionView:
                    if (!(rod is SectionViewModel sectionView))
                    {
                        break;
                    }
                    // Same direction rule as the Section branch. Height() is called twice, once
                    // for the i() test and once for the I() value.
                    int sectionSign = 1;
                    if (!forward)
                    {
                        sectionSign = -1;
                    }
                    // When Height().i() is true, the signed length less I() is split evenly
                    // between both ends. Example: length 100, backward, I() 20 gives (-100 - 20) /
                    // 2 = -60 at each end.
                    if (sectionView.Height().i())
                    {
                        startDelta = ((sectionSign * length) - sectionView.Height().I()) / 2.0d;
                        endDelta = startDelta;
                        break;
                    }
                    // Otherwise the whole amount goes to the start. The same numbers forward give
                    // 100 - 20 = 80.
                    startDelta = (sectionSign * length) - sectionView.Height().I();
                    break;
                case Kernel.AlignMode.ConnectionView:
                    if (!(rod is ConnectionViewModel connectionView))
                    {
                        break;
                    }
                    int connectionSign = 1;
                    if (!forward)
                    {
                        connectionSign = -1;
                    }
                    // The display object is fetched once, so IsEnabled and Bias come from the same
                    // instance.
                    DisplayModel display = connectionView.SelectedRecords();
                    if (display.IsEnabled)
                    {
                        // Splits between both ends the same way as SectionView, using Bias.
                        // Example: length 60, forward, Bias 10 gives 25 at each end. Without
                        // IsEnabled the start alone gets 50.
                        startDelta = ((connectionSign * length) - display.Bias) / 2.0d;
                        endDelta = startDelta;
                        break;
                    }
                    startDelta = (connectionSign * length) - display.Bias;
                    break;
                // RodModel gets no offset, although both attribute writers below still handle this
                // category.
                case Kernel.AlignMode.RodModel:
                    break;
                // An unrecognised category passes GetString127 to Kernel.Logger.A and leaves both
                // deltas at zero.
                default:
                    Kernel.Logger.A(StringTable.GetString127());
                    break;
            }
            // The start delta goes to the fragment from first.l(). A null first end, or an l()
            // result that is not a Fragment3D, means the start is not touched.
            Fragment3D fragment3D = null;
            if (first != null)
            {
                fragment3D = first.l() as Fragment3D;
            }
            // AdjustStartOffset selects the sj parameter. Both paths only act when the delta is
            // larger than 1E-05 in magnitude, so rounding noise does not trigger a write.
            if (fragment3D != null && AdjustStartOffset && Math.Abs(startDelta) > 1E-05d)
            {
                // Reads the current value through the handle, adds the delta and writes the sum
                // back. Running this twice adds the delta twice.
                global::A.ParameterHandle startParameter = global::A.ParameterFactory.CreateHandle(fragment3D, Library.ParameterNames.sj, true, false, true);
                startParameter.SetValue((Parameter) (startParameter.GetValue().Value + startDelta));
            }
            else
            {
                // This branch also runs when AdjustStartOffset is true but the fragment is null or
                // the delta is tiny. In those cases its own checks stop it, so only a false flag
                // ever reaches the sK write.
                if (fragment3D != null && Math.Abs(startDelta) > 1E-05d)
                {
                    global::A.ParameterHandle startParameter = global::A.ParameterFactory.CreateHandle(fragment3D, Library.ParameterNames.sK, true, false, true);
                    startParameter.SetValue((Parameter) (startParameter.GetValue().Value + startDelta));
                }
            }
            // Mirrors the start block for the second end, using endDelta and AdjustEndOffset.
            // endDelta is non-zero only in the three halving branches: Section with Angle,
            // SectionView with i(), and ConnectionView with IsEnabled.
            Fragment3D fragment3D2 = null;
            if (second != null)
            {
                fragment3D2 = second.l() as Fragment3D;
            }
            // The end side uses the same sj/sK choice as the start, driven by its own flag.
            if (fragment3D2 != null && AdjustEndOffset && Math.Abs(endDelta) > 1E-05d)
            {
                global::A.ParameterHandle endParameter = global::A.ParameterFactory.CreateHandle(fragment3D2, Library.ParameterNames.sj, true, false, true);
                endParameter.SetValue((Parameter) (endParameter.GetValue().Value + endDelta));
            }
            else
            {
                if (fragment3D2 != null && Math.Abs(endDelta) > 1E-05d)
                {
                    global::A.ParameterHandle endParameter = global::A.ParameterFactory.CreateHandle(fragment3D2, Library.ParameterNames.sK, true, false, true);
                    endParameter.SetValue((Parameter) (endParameter.GetValue().Value + endDelta));
                }
            }
        }

        /// <summary>
        /// Selects the writer from the rod's own category. The link argument is only used for the
        /// Rod category. WriteKindAttributes is the variant that takes the category and a
        /// connection end from its caller instead.
        /// </summary>
        [Obsolete("Use method with IMetallRod instead of Stab")]
        private void WriteRodAttributes(Fragment3D fragment3D, Library.AssociationLink link, RodViewModelBase rod, int side)
        {
            switch (rod.Category())
            {
                case Kernel.AlignMode.Section:
                case Kernel.AlignMode.SectionAlt:
                case Kernel.AlignMode.SectionDouble:
                    if (!(rod is SectionCalculator section))
                    {
                        break;
                    }
                    // Each writer receives the side value unchanged. Of the writers here, only
                    // WriteRodSegment branches on it.
                    WriteStraightRod(fragment3D, section, side);
                    break;
                case Kernel.AlignMode.Report:
                case Kernel.AlignMode.ReportAlt:
                    if (!(rod is ReportModel))
                    {
                        break;
                    }
                    WriteFlangedRod(fragment3D, (ReportModel)rod, side);
                    break;
                case Kernel.AlignMode.SectionModel:
                case Kernel.AlignMode.SectionModelAlt:
                    if (!(rod is SectionModel))
                    {
                        break;
                    }
                    WriteTaperedRod(fragment3D, (SectionModel)rod, side);
                    break;
                case Kernel.AlignMode.Profile:
                case Kernel.AlignMode.ProfileAlt:
                    if (!(rod is ProfileParameters))
                    {
                        break;
                    }
                    WritePlateRod(fragment3D, (ProfileParameters)rod, side);
                    break;
                // Legacy rods pass GetString159 to Kernel.Logger.A and return at once, so nothing
                // is written to the fragment.
                case Kernel.AlignMode.Legacy:
                    Kernel.Logger.A(StringTable.GetString159());
                    return;
                case Kernel.AlignMode.Rod:
                    if (!(rod is RodViewModel))
                    {
                        break;
                    }
                    WriteRodSegment(fragment3D, (RodViewModel)rod, side);
                    // Only the Rod category gets a second write step. After the segment values,
                    // the association link's properties are written to the same fragment.
                    WriteAssociationProperties(fragment3D, link);
                    break;
                case Kernel.AlignMode.RodJoint:
                    if (!(rod is RodConnectionViewModel))
                    {
                        break;
                    }
                    WriteFeatureProperties(fragment3D, (RodConnectionViewModel)rod, side);
                    break;
                case Kernel.AlignMode.SectionView:
                    if (!(rod is SectionViewModel))
                    {
                        break;
                    }
                    WriteHoleProperties(fragment3D, (SectionViewModel)rod, side);
                    break;
                case Kernel.AlignMode.ConnectionView:
                    if (!(rod is ConnectionViewModel))
                    {
                        break;
                    }
                    WriteDimensionProperties(fragment3D, (ConnectionViewModel)rod, side);
                    break;
                case Kernel.AlignMode.RodModel:
                    if (!(rod is RodConnectionModel))
                    {
                        break;
                    }
                    WriteSurfaceProperties(fragment3D, (RodConnectionModel)rod, side);
                    break;
                // An unknown category passes GetString127 to Kernel.Logger.A and writes nothing.
                default:
                    Kernel.Logger.A(StringTable.GetString127());
                    break;
            }
        }

        /// <summary>
        /// Write parameters to the new piece.
        /// </summary>
        /// <param name="fragment3D">Piece main fragment.</param>
        /// <param name="rod">Rod to get the parameters from.</param>
        private void WriteKindAttributes(Fragment3D fragment3D, J.ConnectionEnd end, Kernel.AlignMode mode, RodViewModelBase rod, int side)
        {
            // Switches on the mode passed by the caller, not on rod.Category(). The rod must still
            // have the runtime type that mode expects, or the case breaks without writing.
            switch (mode)
            {
                case Kernel.AlignMode.Section:
                case Kernel.AlignMode.SectionAlt:
                case Kernel.AlignMode.SectionDouble:
                    if (!(rod is SectionCalculator section))
                    {
                        break;
                    }
                    WriteStraightRod(fragment3D, section, side);
                    break;
                case Kernel.AlignMode.Report:
                case Kernel.AlignMode.ReportAlt:
                    if (!(rod is ReportModel))
                    {
                        break;
                    }
                    WriteFlangedRod(fragment3D, (ReportModel)rod, side);
                    break;
                case Kernel.AlignMode.SectionModel:
                case Kernel.AlignMode.SectionModelAlt:
                    if (!(rod is SectionModel))
                    {
                        break;
                    }
                    WriteTaperedRod(fragment3D, (SectionModel)rod, side);
                    break;
                case Kernel.AlignMode.Profile:
                case Kernel.AlignMode.ProfileAlt:
                    if (!(rod is ProfileParameters))
                    {
                        break;
                    }
                    WritePlateRod(fragment3D, (ProfileParameters)rod, side);
                    break;
                case Kernel.AlignMode.Legacy:
                    Kernel.Logger.A(StringTable.GetString159());
                    return;
                case Kernel.AlignMode.Rod:
                    if (!(rod is RodViewModel))
                    {
                        break;
                    }
                    WriteRodSegment(fragment3D, (RodViewModel)rod, side);
                    // The counterpart of the association-link step in WriteRodAttributes: here the
                    // connection end is passed to WriteLinkProperties.
                    WriteLinkProperties(fragment3D, end);
                    break;
                case Kernel.AlignMode.RodJoint:
                    if (!(rod is RodConnectionViewModel))
                    {
                        break;
                    }
                    WriteFeatureProperties(fragment3D, (RodConnectionViewModel)rod, side);
                    break;
                case Kernel.AlignMode.SectionView:
                    if (!(rod is SectionViewModel))
                    {
                        break;
                    }
                    WriteHoleProperties(fragment3D, (SectionViewModel)rod, side);
                    break;
                case Kernel.AlignMode.ConnectionView:
                    if (!(rod is ConnectionViewModel))
                    {
                        break;
                    }
                    WriteDimensionProperties(fragment3D, (ConnectionViewModel)rod, side);
                    break;
                case Kernel.AlignMode.RodModel:
                    if (!(rod is RodConnectionModel))
                    {
                        break;
                    }
                    WriteSurfaceProperties(fragment3D, (RodConnectionModel)rod, side);
                    break;
                default:
                    Kernel.Logger.A(StringTable.GetString127());
                    break;
            }
        }

        /// <summary>
        /// Reads every dimension from the settings snapshot in section.Width. Most numeric values
        /// go with GetString86 as a fourth argument; Label and Type are passed with a key and a
        /// value only.
        /// </summary>
        private void WriteStraightRod(Fragment3D fragment3D, SectionCalculator section, int side)
        {
            SettingsSnapshot settings = section.Width;
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString167(), section.Label);
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString168(), settings.Depth, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString116(), settings.Spacing, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString117(), settings.Clearance, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString118(), settings.Pitch, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString119(), settings.Gap, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString169(), settings.Radius, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString170(), settings.StartOffset, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString120(), settings.Margin, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString121(), settings.Bevel, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString122(), settings.Taper, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString107(), settings.EndOffset, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString171(), section.IsLocked, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString62(), settings.Width, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString108(), settings.Type);
            // The GetString105 value is Depth when Height or State is true, and the rod's Height()
            // otherwise. The same condition sets GetString123 to 2 or 1 below, so both checks need
            // to change together.
            if (section.Height || section.State)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString105(), settings.Depth, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString105(), ((RodViewModelBase)section).Height(), StringTable.GetString86());
            }
            // Boolean flags are written as integers 1 and 0 rather than as bool values.
            if (section.Synonyms)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString172(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString172(), 0, StringTable.GetString86());
            }
            if (section.Layout)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString173(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString173(), 0, StringTable.GetString86());
            }
            // GetString174 is 1 if either Aliases or Keywords is true.
            if (section.Aliases || section.Keywords)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString174(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString174(), 0, StringTable.GetString86());
            }
            // Maps the segment count to a code: 4→1, 6→3, 8→2, 12→4. The order is not monotonic,
            // because 6 and 8 are swapped relative to their size. Any other count writes no
            // GetString175 value and passes GetString127 to Kernel.Logger.A.
            switch (settings.Segments)
            {
                case 4:
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString175(), 1, StringTable.GetString86());
                    break;
                case 6:
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString175(), 3, StringTable.GetString86());
                    break;
                case 8:
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString175(), 2, StringTable.GetString86());
                    break;
                case 12:
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString175(), 4, StringTable.GetString86());
                    break;
                default:
                    Kernel.Logger.A(StringTable.GetString127());
                    break;
            }
            // The code pairs with the GetString105 choice above: 2 goes with Depth and 1 with
            // Height().
            if (section.Height || section.State)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString123(), 2, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString123(), 1, StringTable.GetString86());
            }
            // The last three values are passed as they are, with no conversion to 1/0.
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString176(), section.Records, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString177(), section.SelectedRecords, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString178(), section.IsVisible, StringTable.GetString86());
        }

        /// <summary>
        /// Most numbers come from the object returned by report.GetGuid(), read once into summary.
        /// GetGuid() is called again later for its C() and b() values.
        /// </summary>
        private void WriteFlangedRod(Fragment3D fragment3D, ReportModel report, int side)
        {
            SummaryBuilder summary = report.GetGuid();
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString167(), report.Caption());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString69(), summary.h(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString70(), summary.I(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString71(), summary.i(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString110(), summary.K(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString72(), summary.J(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString107(), summary.H(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString108(), summary.c());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString62(), summary.E(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString68(), summary.F(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString111(), summary.f(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString66(), summary.G(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString112(), summary.g(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString96(), summary.d(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString106(), summary.D(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString104(), summary.k(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString171(), report.Aliases(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString105(), ((RodViewModelBase)report).Height(), StringTable.GetString86());
            // When Info() is present, the GetString179 value is GetGuid().C(), or the Info guid as
            // text if C() is null.
            if (report.Info() != null)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString179(), report.GetGuid().C() ?? report.Info().A().Guid.ToString());
                // A null Description leaves GetString180 to GetString182 unwritten. This differs
                // from the null-Info branch, which writes empty strings for all four keys.
                if (report.Info().A().Description != null)
                {
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString180(), report.GetGuid().b() ?? report.Info().A().Description.Abbreviation);
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString181(), report.Info().A().Description.Name);
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString182(), report.Info().A().Description.Standard);
                }
            }
            else
            {
                // Without Info, null C() and b() become empty strings, and name and standard are
                // written as empty.
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString179(), report.GetGuid().C() ?? string.Empty);
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString180(), report.GetGuid().b() ?? string.Empty);
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString181(), string.Empty);
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString182(), string.Empty);
            }
            // Six capability flags are written as 1/0 under keys 183, 184, 173, 185, 174 and 186.
            // WritePlateRod fills these keys in the same order, and keys 173 and 174 are shared
            // with WriteStraightRod and WriteTaperedRod.
            if (report.CanActivatePrimary())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString183(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString183(), 0, StringTable.GetString86());
            }
            if (report.CanEditPrimary())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString184(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString184(), 0, StringTable.GetString86());
            }
            if (report.CanActivateSecondary())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString173(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString173(), 0, StringTable.GetString86());
            }
            if (report.CanEditSecondary())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString185(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString185(), 0, StringTable.GetString86());
            }
            if (report.CanActivateTertiary())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString174(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString174(), 0, StringTable.GetString86());
            }
            if (report.CanEditTertiary())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString186(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString186(), 0, StringTable.GetString86());
            }
            // A kind of 0, 1 or 2 is written as it is. Any other value passes GetString159 to
            // Kernel.Logger.A and leaves GetString187 unwritten.
            if (report.GetKindValue() == 0)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString187(), 0, StringTable.GetString86());
            }
            else
            {
                if (report.GetKindValue() == 1)
                {
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString187(), 1, StringTable.GetString86());
                }
                else
                {
                    if (report.GetKindValue() == 2)
                    {
                        global::a.ParameterWriter.A(fragment3D, StringTable.GetString187(), 2, StringTable.GetString86());
                    }
                    else
                    {
                        Kernel.Logger.A(StringTable.GetString159());
                    }
                }
            }
            // The mode flag takes only 0 or 1. Other values pass GetString159 to Kernel.Logger.A
            // and write nothing for GetString188.
            if (report.GetModeFlag() == 0)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString188(), 0, StringTable.GetString86());
            }
            else if (report.GetModeFlag() == 1)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString188(), 1, StringTable.GetString86());
            }
            else
            {
                Kernel.Logger.A(StringTable.GetString159());
            }
            // With a non-zero report.Height(), all seven fields of report.Width().A() are written,
            // including AKdl, which ApplyEndOffsets also subtracts.
            if (report.Height() != 0)
            {
                global::WELBETOR.RalreRio.Plugins.RodsConnections.Ausklinkung notch = report.Width().A();
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString189(), notch.AKTyp, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString190(), notch.AKa, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString191(), notch.AKe1, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString192(), notch.AKe2, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString193(), notch.AKr, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString194(), notch.AKd, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString195(), notch.AKdl, StringTable.GetString86());
                return;
            }
            // With a zero Height() only GetString189 is set to 0. Keys 190 to 195 are not written
            // at all.
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString189(), 0, StringTable.GetString86());
        }

        /// <summary>
        /// Reads values from member.memberData. The Elevation written here is the same value
        /// ApplyEndOffsets divides by the cosine for the start offset.
        /// </summary>
        private void WriteTaperedRod(Fragment3D fragment3D, SectionModel member, int side)
        {
            SettingsData data = member.memberData;
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString167(), member.Caption());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString69(), data.Tilt, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString65(), data.Roll, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString71(), data.Yaw, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString72(), data.Bias, StringTable.GetString86());
            // Half of Rank is written under GetString114, not Rank itself.
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString114(), data.Rank / 2, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString107(), data.Azimuth, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString62(), data.Ratio, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString108(), data.Mode);
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString168(), data.Elevation, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString115(), data.Gain, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString196(), member.Layout, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString105(), ((RodViewModelBase)member).Height(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString171(), member.Info, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString104(), member.Synonyms, StringTable.GetString86());
            // Visibility, lock and record flags are written as 1/0 under keys 172, 173 and 174.
            if (member.IsVisible)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString172(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString172(), 0, StringTable.GetString86());
            }
            if (member.IsLocked)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString173(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString173(), 0, StringTable.GetString86());
            }
            if (member.Records)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString174(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString174(), 0, StringTable.GetString86());
            }
            // A non-zero IsDefaultState writes the seven fields of member.Angle().A(). Otherwise
            // only GetString189 = 0 is written.
            if (member.IsDefaultState != 0)
            {
                global::WELBETOR.RalreRio.Plugins.RodsConnections.Ausklinkung notch = member.Angle().A();
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString189(), notch.AKTyp, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString190(), notch.AKa, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString191(), notch.AKe1, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString192(), notch.AKe2, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString193(), notch.AKr, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString194(), notch.AKd, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString195(), notch.AKdl, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString189(), 0, StringTable.GetString86());
            }
            // Label 1 and 0 go to GetString188. Any other value passes GetString159 to
            // Kernel.Logger.A and leaves the key unwritten.
            if (member.Label == 1)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString188(), 1, StringTable.GetString86());
            }
            else
            {
                if (member.Label == 0)
                {
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString188(), 0, StringTable.GetString86());
                }
                else
                {
                    Kernel.Logger.A(StringTable.GetString159());
                }
            }
        }

        /// <summary>
        /// Reads values from profile.Parameters, whose Thickness ApplyEndOffsets also uses as the
        /// start offset.
        /// </summary>
        private void WritePlateRod(Fragment3D fragment3D, ProfileParameters profile, int side)
        {
            RodProfileModel parameters = profile.Parameters;
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString167(), profile.Caption());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString109(), parameters.Thickness, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString69(), parameters.Run, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString70(), parameters.Drop, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString71(), parameters.Rise, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString110(), parameters.Bend, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString72(), parameters.Setback, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString107(), parameters.Reach, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString108(), parameters.Standard);
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString62(), parameters.Pitch, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString68(), parameters.Inset, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString111(), parameters.Depth, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString66(), parameters.Tolerance, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString112(), parameters.Span, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString96(), parameters.Quantity, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString113(), parameters.Sides, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString106(), parameters.Rows, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString104(), profile.Width, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString105(), profile.Height, StringTable.GetString86());
            // Writes half the difference of Angle and Height. Example: Height 10, Angle 30 gives
            // 10; Height 30, Angle 10 gives -10.
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString197(), (-profile.Height + profile.Angle) / 2.0, StringTable.GetString86());
            // The identity strings are passed directly, with none of the empty-string fallbacks
            // WriteFlangedRod applies.
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString179(), profile.ItemGuid);
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString180(), profile.Abbreviation);
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString181(), profile.Name);
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString182(), profile.Standard);
            // These six checks fill the same keys, in the same order, as the capability flags in
            // WriteFlangedRod.
            if (profile.SelectedRecords())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString183(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString183(), 0, StringTable.GetString86());
            }
            if (profile.IsVisible())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString184(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString184(), 0, StringTable.GetString86());
            }
            if (profile.IsLocked())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString173(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString173(), 0, StringTable.GetString86());
            }
            if (profile.Label())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString185(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString185(), 0, StringTable.GetString86());
            }
            if (profile.GetGuid())
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString174(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString174(), 0, StringTable.GetString86());
            }
            if (profile.IsTertiaryApplicable)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString186(), 1, StringTable.GetString86());
            }
            else
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString186(), 0, StringTable.GetString86());
            }
            // Synonyms() 0, 1 and 2 are written under GetString187. Other values pass GetString159
            // to Kernel.Logger.A and write nothing for that key.
            if (profile.Synonyms() == 0)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString187(), 0, StringTable.GetString86());
            }
            else if (profile.Synonyms() == 1)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString187(), 1, StringTable.GetString86());
            }
            else if (profile.Synonyms() == 2)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString187(), 2, StringTable.GetString86());
            }
            else
            {
                Kernel.Logger.A(StringTable.GetString159());
            }
            // Keywords() 0 and 1 write GetString188 and return early. Any other value falls
            // through to Kernel.Logger.A at the end.
            if (profile.Keywords() == 0)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString188(), 0, StringTable.GetString86());
                return;
            }
            if (profile.Keywords() == 1)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString188(), 1, StringTable.GetString86());
                return;
            }
            Kernel.Logger.A(StringTable.GetString159());
        }

        /// <summary>
        /// Returns without writing if rodView is null. This is also the only writer whose output
        /// depends on side.
        /// </summary>
        private void WriteRodSegment(Fragment3D fragment3D, RodViewModel rodView, int side)
        {
            if (rodView == null)
            {
                return;
            }
            // Caption is passed with a key only. The eight numeric values after it carry
            // GetString86.
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString167(), rodView.Caption());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString198(), rodView.State(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString199(), rodView.Aliases(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString200(), rodView.Height(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString201(), rodView.IsDefaultState(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString202(), rodView.Keywords(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString203(), rodView.Synonyms(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString204(), rodView.Layout(), StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString205(), rodView.Info(), StringTable.GetString86());
            // Side 0 takes ComputeLayout() and side 1 takes GetLayoutCode(), each cast to int
            // under the same key. Any other side passes GetString127 to Kernel.Logger.A and writes
            // no GetString206 value.
            switch (side)
            {
                case 0:
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString206(), (int) rodView.ComputeLayout(), StringTable.GetString86());
                    break;
                case 1:
                    global::a.ParameterWriter.A(fragment3D, StringTable.GetString206(), (int) rodView.GetLayoutCode(), StringTable.GetString86());
                    break;
                default:
                    Kernel.Logger.A(StringTable.GetString127());
                    break;
            }
            // The SelectedRecords() value is cast to int and reduced to a flag: 0 stays 0, and any
            // other value, such as 3, is written as 1.
            if ((int) rodView.SelectedRecords() == 0)
            {
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString207(), 0, StringTable.GetString86());
                return;
            }
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString207(), 1, StringTable.GetString86());
        }
    }
}
