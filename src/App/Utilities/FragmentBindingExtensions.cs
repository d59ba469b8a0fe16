/*
 * Rebuilds a StraightStairs from a Fragment3D in a TFlex model. ApplyFragment reads text and
 * parameter attributes by key and writes them into the first staircase, the stairs object and its
 * two first platforms. Once the staircase values are set, an IApplier resolved from the Ninject
 * kernel runs on that staircase. Linked platform and beam fragments are then found through
 * attributes whose values are object ids in the same document. Platform fragments go through
 * LoadGrid, ReadGridDimensions and ReadGridFlags into stairs.GridVariables, beam fragments become
 * profile parameter sets, and ResolveStep and ParseConnectorSide map stored text to enum values.
 */
using System.Linq;
using OptionsContext = Ninject.IKernel;
using FragmentAttributes = a.FragmentAttributes;
using AngleConverter = B.AngleConverter;
using ModelContext = D.ModelContext;

using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

using Stairs.Resources;
using Stairs.Favorites;

namespace App.Utilities
{
    public static class FragmentBindingExtensions
    {

        /// <summary>
        /// Every read goes through stairs.StairCases.First(), so the stairs must already hold at
        /// least one staircase, because Enumerable.First throws InvalidOperationException on an
        /// empty collection. The steps run in a fixed order: scalar values, then fastener settings,
        /// then derived values and the IApplier call, and only afterwards the platform and beam
        /// lookups, which depend on enabled flags read earlier. Anything the fragment does not
        /// reach, such as a beam profile whose fragment is absent, keeps the value the stairs
        /// already held.
        /// </summary>
        public static void ApplyFragment( this StraightStairs stairs, Fragment3D f3d, OptionsContext cqObserver )
        {

            // Загрузка основных параметров

            stairs.StairCases.First().SetSide( FragmentAttributes.GetText( f3d, StringTable.LazyString86() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StairsLength(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString87() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StairsHeight(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString88() ) );
            // LowerPartKind must be set before the next line, because ResolveStep reads it
            // together with the fragment's source LCS name to choose StairsKind.
            stairs.LowerPartKind = ParseConnectorSide( FragmentAttributes.GetText( f3d, StringTable.LazyString67() ) );
            stairs.StairsKind = ResolveStep( f3d.SourceLCSName, stairs.LowerPartKind );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().GapToWall(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString68() ) );
            // Flags are stored as integers and only 1 counts as true, so 0, 2 or any other stored
            // value gives false.
            stairs.StairCases.First().SetStepProtection( FragmentAttributes.GetParameter( f3d, StringTable.LazyString89() ).IntValue == 1 );
            // Kept in a local until the staircase setup is nearly done, where it decides how
            // GridAsTexture is set on the step grid and on the shared stairs grid.
            bool bmkpr = ( FragmentAttributes.GetParameter( f3d, StringTable.LazyString90() ).IntValue == 1 );
            stairs.StairCases.First().SetBottomEdgeBinding( FragmentAttributes.GetParameter( f3d, StringTable.LazyString91() ).IntValue == 1 );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StepHole(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString75() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.LeftFrame, FragmentAttributes.GetParameter( f3d, StringTable.LazyString92() ) );

            global::App.Controls.ParameterExtensions.CopyFrom( stairs.RightFrame, FragmentAttributes.GetParameter( f3d, StringTable.LazyString93() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StepsNumber(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString94() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().ScrewSpacing(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString95() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().DistanceScrewWithSlot(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString96() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().UnderCutting(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString97() ) );

            // The stored integer is cast directly to Variant, and a C# enum cast does not check
            // that the number is one of the declared values.
            stairs.StairCases.First().SetLengthMode( (Variant)FragmentAttributes.GetParameter( f3d, StringTable.LazyString98() ).IntValue );
            stairs.StairCases.First().SetTopEdgeBinding( FragmentAttributes.GetParameter( f3d, StringTable.LazyString99() ).IntValue == 1 );
            stairs.StairCases.First().SetAdjustTopLevels( FragmentAttributes.GetParameter( f3d, StringTable.LazyString69() ).IntValue == 1 );

            Fragment3D f3dMinus;
            Fragment3D f3dPlus;
            // When all ten per-side keys are present, left and right fasteners each get their own
            // washers, bolts, holes, hole diameter and thread. Otherwise the single-value keys of
            // the else branch are read, and the same value goes to both sides.
            if ( FragmentAttributes.HasAll( f3d, new[]
            {
            StringTable.LazyString100(),
            StringTable.LazyString101(),
            StringTable.LazyString102(),
            StringTable.LazyString103(),
            StringTable.LazyString104(),
            StringTable.LazyString105(),
            StringTable.LazyString106(),
            StringTable.LazyString107(),
            StringTable.LazyString108(),
            StringTable.LazyString109(),
            }, true ) )
            {
                var vApMkMtMt = FragmentAttributes.GetParameter( f3d, StringTable.LazyString100() );
                var vApMkPtMt = FragmentAttributes.GetParameter( f3d, StringTable.LazyString101() );
                var vASMkMtMt = FragmentAttributes.GetParameter( f3d, StringTable.LazyString102() );
                var vASMkPtMt = FragmentAttributes.GetParameter( f3d, StringTable.LazyString103() );
                var vApMkMtsS = FragmentAttributes.GetParameter( f3d, StringTable.LazyString104() );
                var vApMkPtsS = FragmentAttributes.GetParameter( f3d, StringTable.LazyString105() );
                var vApMkMtsD = FragmentAttributes.GetParameter( f3d, StringTable.LazyString106() );
                var vApMkPtsI = FragmentAttributes.GetParameter( f3d, StringTable.LazyString107() );
                var vApMkMtsE = FragmentAttributes.GetParameter( f3d, StringTable.LazyString108() );
                var vApMkPtsE = FragmentAttributes.GetParameter( f3d, StringTable.LazyString109() );
                // Each Polarity comes from a pair of keys: the first key of the pair sets the left
                // fasteners and the second sets the right.
                stairs.StairCases.First().StepBindingVariables().LeftFasteners().InsertWashers = (Polarity)vApMkMtMt.IntValue;
                stairs.StairCases.First().StepBindingVariables().RightFasteners().InsertWashers = (Polarity)vApMkPtMt.IntValue;
                stairs.StairCases.First().StepBindingVariables().LeftFasteners().InsertBolts = (Polarity)vASMkMtMt.IntValue;
                stairs.StairCases.First().StepBindingVariables().RightFasteners().InsertBolts = (Polarity)vASMkPtMt.IntValue;
                stairs.StairCases.First().StepBindingVariables().LeftFasteners().InsertHoles = (Polarity)vApMkMtsS.IntValue;
                stairs.StairCases.First().StepBindingVariables().RightFasteners().InsertHoles = (Polarity)vApMkPtsS.IntValue;
                global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StepBindingVariables().LeftFasteners().StepHoleDiameter, vApMkMtsD );
                global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StepBindingVariables().RightFasteners().StepHoleDiameter, vApMkPtsI );
                // Thread is stored as text built from the integer, so a stored 12 becomes "12".
                stairs.StairCases.First().StepBindingVariables().LeftFasteners().Thread = $"{vApMkMtsE.IntValue}";
                stairs.StairCases.First().StepBindingVariables().RightFasteners().Thread = $"{vApMkPtsE.IntValue}";
            }
            else
            {
                // In the shared-value path each key is read once and its value is assigned to both
                // LeftFasteners and RightFasteners, so the two sides end up equal.
                var vApMkMt = (Polarity)FragmentAttributes.GetParameter( f3d, StringTable.LazyString110() ).IntValue;
                stairs.StairCases.First().StepBindingVariables().LeftFasteners().InsertWashers = vApMkMt;
                stairs.StairCases.First().StepBindingVariables().RightFasteners().InsertWashers = vApMkMt;
                var vASMkMt = (Polarity)FragmentAttributes.GetParameter( f3d, StringTable.LazyString111() ).IntValue;
                stairs.StairCases.First().StepBindingVariables().LeftFasteners().InsertBolts = vASMkMt;
                stairs.StairCases.First().StepBindingVariables().RightFasteners().InsertBolts = vASMkMt;
                var vApMkMts = (Polarity)FragmentAttributes.GetParameter( f3d, StringTable.LazyString112() ).IntValue;
                stairs.StairCases.First().StepBindingVariables().LeftFasteners().InsertHoles = vApMkMts;
                stairs.StairCases.First().StepBindingVariables().RightFasteners().InsertHoles = vApMkMts;
                var vApMkMtsD = FragmentAttributes.GetParameter( f3d, StringTable.LazyString113() );
                global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StepBindingVariables().LeftFasteners().StepHoleDiameter, vApMkMtsD );
                global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StepBindingVariables().RightFasteners().StepHoleDiameter, vApMkMtsD );
                var vApMkMtsE = $"{FragmentAttributes.GetParameter( f3d, StringTable.LazyString114() ).IntValue}";
                stairs.StairCases.First().StepBindingVariables().LeftFasteners().Thread = vApMkMtsE;
                stairs.StairCases.First().StepBindingVariables().RightFasteners().Thread = vApMkMtsE;
            }

            // StepCount comes from the raw integer and is set on the stairs object. This is
            // separate from the StepsNumber parameter copied into the staircase above.
            stairs.StepCount = FragmentAttributes.GetParameter( f3d, StringTable.LazyString74() ).IntValue;
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StairsFramingBottomVerticalOffset(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString115() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StairsFramingTopVerticalOffset(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString116() ) );

            stairs.StairCases.First().SetCutlery( FragmentAttributes.GetParameter( f3d, StringTable.LazyString117() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().BottomFramingExtension(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString118() ) );

            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().TopFramingExtension(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString119() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().YDirectionSupportVerticalOffset(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString120() ) );

            stairs.IsLeftEnabled = FragmentAttributes.GetParameter( f3d, StringTable.LazyString72() ).IntValue == 1;
            stairs.IsRightEnabled = FragmentAttributes.GetParameter( f3d, StringTable.LazyString73() ).IntValue == 1;

            global::App.Controls.ParameterExtensions.CopyFrom( stairs.FirstLeftPlatform.Length, FragmentAttributes.GetParameter( f3d, StringTable.LazyString121() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.FirstRightPlatform.Length, FragmentAttributes.GetParameter( f3d, StringTable.LazyString122() ) );
            stairs.FirstLeftPlatform.SetEnabled( FragmentAttributes.GetParameter( f3d, StringTable.LazyString70() ).IntValue == 1 );
            stairs.FirstRightPlatform.SetEnabled( FragmentAttributes.GetParameter( f3d, StringTable.LazyString71() ).IntValue == 1 );

            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StepWidth(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString76() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().StepDepth(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString77() ) );
            global::App.Controls.ParameterExtensions.CopyFrom( stairs.StairCases.First().BearingBarsHeight(), FragmentAttributes.GetParameter( f3d, StringTable.LazyString123() ) );
            stairs.StairCases.First().SetGradientAngle( AngleConverter.Convert( global::App.Controls.ParameterExtensions.GetDoubleValue( FragmentAttributes.GetParameter( f3d, StringTable.LazyString124() ) ) ) );

            // The length and height expressions are updated only when the parameter carries a
            // Variable after the CopyFrom calls above. Without one, the staircase's stored
            // expression stays as it was.
            if ( stairs.StairCases.First().StairsLength().Variable is not null )
            {
                stairs.StairCases.First().SetStairsLengthExpression( stairs.StairCases.First().StairsLength().Variable.Expression );
            }

            if ( stairs.StairCases.First().StairsHeight().Variable is not null )
            {
                stairs.StairCases.First().SetStairsHeightExpression( stairs.StairCases.First().StairsHeight().Variable.Expression );
            }

            // The platform's step connection takes every fastener setting from the left side only.
            // In the per-side case, the right-side values read above do not reach it.
            stairs.StairCases.First().PlatformBindingVariables().StepConnection().InsertBolts = stairs.StairCases.First().StepBindingVariables().LeftFasteners().InsertBolts;
            stairs.StairCases.First().PlatformBindingVariables().StepConnection().InsertWashers = stairs.StairCases.First().StepBindingVariables().LeftFasteners().InsertWashers;
            stairs.StairCases.First().PlatformBindingVariables().StepConnection().InsertHoles = stairs.StairCases.First().StepBindingVariables().LeftFasteners().InsertHoles;
            stairs.StairCases.First().PlatformBindingVariables().StepConnection().StepHoleDiameter = stairs.StairCases.First().StepBindingVariables().LeftFasteners().StepHoleDiameter;
            stairs.StairCases.First().PlatformBindingVariables().StepConnection().Thread = stairs.StairCases.First().StepBindingVariables().LeftFasteners().Thread;

            // When the grid-as-texture flag read near the top is set, only the step grid is
            // switched to High and stairs.GridVariables is left alone. Otherwise both grids get
            // Middle. ReadGridFlags may later overwrite stairs.GridVariables.GridAsTexture from a
            // platform fragment.
            if ( bmkpr )
            {

                stairs.StairCases.First().StepGridVariables().GridAsTexture = Polarity.High;

            }
            else
            {

                stairs.StairCases.First().StepGridVariables().GridAsTexture = Polarity.Middle;
                stairs.GridVariables.GridAsTexture = Polarity.Middle;

            }

            // The IApplier is resolved from the kernel and run on the staircase only after all
            // staircase values above are in place. The platform and beam data below are read after
            // this call.
            cqObserver.Get<IApplier>().Apply( stairs.StairCases.First() );

            // These locals must be definitely assigned before the null checks at the end. They
            // stay null unless a matching attribute is found for an enabled platform.
            f3dMinus = null;
            f3dPlus = null;
            if ( stairs.FirstLeftPlatform.IsEnabled() )
            {
                // Only the first attribute whose name contains ExcludedNameA is used. Its value is
                // parsed as an ObjectId and looked up in the same document. If that object is not
                // a Fragment3D, the as-cast yields null and the loop still stops, so later
                // attributes are not tried.
                foreach ( ModelAttribute modelAttribute in f3d.GetAttributes() )
                {

                    var modelAttributeName = modelAttribute.Name;
                    if ( !modelAttributeName.Contains( FragmentBuilder.ExcludedNameA ) )
                    {
                        continue;
                    }

                    var modelObject = f3d.Document.GetObjectById( TFlex.Model.ObjectId.Parse( modelAttribute.Value.ToString() ) );
                    f3dMinus = modelObject as Fragment3D;
                    break;

                }
            }

            // Same lookup for the right platform, keyed by ExcludedNameB and stored in f3dPlus.
            if ( stairs.FirstRightPlatform.IsEnabled() )
            {
                foreach ( ModelAttribute modelAttribute in f3d.GetAttributes() )
                {

                    var modelAttributeName = modelAttribute.Name;
                    if ( !modelAttributeName.Contains( FragmentBuilder.ExcludedNameB ) )
                    {
                        continue;
                    }

                    var modelObject = f3d.Document.GetObjectById( TFlex.Model.ObjectId.Parse( modelAttribute.Value.ToString() ) );
                    f3dPlus = modelObject as Fragment3D;
                    break;

                }
            }

            // Resolved once and shared by both beam builds below.
            var lowerLimitSizeLCS = cqObserver.Get<ModelContext>();
            if ( stairs.IsLeftEnabled )
            {
                Fragment3D f3dBk = null;
                foreach ( ModelAttribute modelAttribute in f3d.GetAttributes() )
                {
                    // The pattern is built from FragmentBuilder.SegmentIndexFormatB after one
                    // token is replaced by another, then matched against each attribute name. The
                    // first match supplies the left beam fragment.
                    var regex = new System.Text.RegularExpressions.Regex( FragmentBuilder.SegmentIndexFormatB.Replace( StringTable.LazyString125(), StringTable.LazyString126() ) );
                    if ( !regex.IsMatch( modelAttribute.Name ) )
                    {
                        continue;
                    }
                    var modelObject = f3d.Document.GetObjectById( TFlex.Model.ObjectId.Parse( modelAttribute.Value.ToString() ) );
                    f3dBk = modelObject as Fragment3D;
                    break;
                }
                if ( f3dBk is not null )
                {
                    // OperationBuilder.Build may return null. Only a built operation changes
                    // LeftBeamProfile, LeftMaterialName and LeftProfileGuid, and all three come
                    // from the same parameter set so they describe the same profile.
                    var operation = OperationBuilder.Build( f3dBk, lowerLimitSizeLCS, null );
                    if ( operation is not null )
                    {
                        var parameter = ObsoleteModelExtensions.ToParameterSet( operation.Data() );
                        stairs.LeftBeamProfile = parameter;
                        stairs.LeftMaterialName = parameter.MaterialName();
                        stairs.LeftProfileGuid = parameter.Profile.Guid;
                    }
                }
            }
            if ( stairs.IsRightEnabled )
            {
                Fragment3D f3dSk = null;
                foreach ( ModelAttribute modelAttribute in f3d.GetAttributes() )
                {
                    // The right beam uses SegmentIndexFormatA where the left uses
                    // SegmentIndexFormatB. Otherwise the search and profile update mirror the left
                    // side.
                    var regex = new System.Text.RegularExpressions.Regex( FragmentBuilder.SegmentIndexFormatA.Replace( StringTable.LazyString125(), StringTable.LazyString126() ) );
                    if ( !regex.IsMatch( modelAttribute.Name ) )
                    {
                        continue;
                    }
                    var modelObject = f3d.Document.GetObjectById( TFlex.Model.ObjectId.Parse( modelAttribute.Value.ToString() ) );
                    f3dSk = modelObject as Fragment3D;
                    break;
                }
                if ( f3dSk is not null )
                {
                    var operation = OperationBuilder.Build( f3dSk, lowerLimitSizeLCS, null );
                    if ( operation is not null )
                    {
                        var parameter = ObsoleteModelExtensions.ToParameterSet( operation.Data() );
                        stairs.RightBeamProfile = parameter;
                        stairs.RightMaterialName = parameter.MaterialName();
                        stairs.RightProfileGuid = parameter.Profile.Guid;
                    }
                }
            }

            // Both platforms fill the one stairs.GridVariables through LoadGrid, so when both
            // fragments are found, the right platform's grid values, read second, are the ones
            // kept. Each platform's side text uses the same key as the staircase side read at the
            // top.
            if ( f3dMinus is not null )
            {
                LoadGrid( stairs, f3dMinus, isLeft: true );
                stairs.FirstLeftPlatform.SetSide( FragmentAttributes.GetText( f3dMinus, StringTable.LazyString86() ) );
            }

            if ( f3dPlus is not null )
            {
                LoadGrid( stairs, f3dPlus, isLeft: false );
                stairs.FirstRightPlatform.SetSide( FragmentAttributes.GetText( f3dPlus, StringTable.LazyString86() ) );
            }

        }

        /// <summary>
        /// Reads dimensions and then flags from the platform fragment into stairs.GridVariables,
        /// with the same key suffix for both.
        /// </summary>
        private static void LoadGrid( StraightStairs stairs, Fragment3D f3dMz, bool isLeft )
        {
            ReadGridDimensions( f3dMz, stairs.GridVariables, StringTable.LazyString53() );
            ReadGridFlags( f3dMz, stairs.GridVariables, StringTable.LazyString53() );
        }

        /// <summary>
        /// Each key is a base key followed by suffix. The fetched parameters are assigned to the
        /// grid properties as returned, rather than passed through ParameterExtensions.CopyFrom as
        /// in ApplyFragment.
        /// </summary>
        private static void ReadGridDimensions( Fragment3D fragment, GridVariables grid, string suffix )
        {

            grid.MainRodThickness = FragmentAttributes.GetParameter( fragment, StringTable.LazyString127() + suffix );
            grid.FillRodThickness = FragmentAttributes.GetParameter( fragment, StringTable.LazyString128() + suffix );
            grid.EdgeRodThickness = FragmentAttributes.GetParameter( fragment, StringTable.LazyString129() + suffix );
            grid.MainRodDistance = FragmentAttributes.GetParameter( fragment, StringTable.LazyString130() + suffix );
            grid.FillRodDistance = FragmentAttributes.GetParameter( fragment, StringTable.LazyString131() + suffix );
            grid.GridHeight = FragmentAttributes.GetParameter( fragment, StringTable.LazyString132() + suffix );
            
        }

        /// <summary>
        /// Each flag maps a stored 1 to Polarity.High and any other integer, such as 0 or 2, to
        /// Polarity.Middle. The GridAsTexture key uses the same base key as the grid-as-texture
        /// flag read in ApplyFragment, with the suffix appended.
        /// </summary>
        private static void ReadGridFlags( Fragment3D fragment, GridVariables grid, string suffix )
        {
            grid.MeshRotate90 = FragmentAttributes.GetParameter( fragment, StringTable.LazyString133() + suffix ).IntValue == 1 ? Polarity.High : Polarity.Middle;
            grid.GridAsTexture = FragmentAttributes.GetParameter( fragment, StringTable.LazyString90() + suffix ).IntValue == 1 ? Polarity.High : Polarity.Middle;
            grid.MainRodsSymmetry = FragmentAttributes.GetParameter( fragment, StringTable.LazyString134() + suffix ).IntValue == 1 ? Polarity.High : Polarity.Middle;
            grid.FillRodsSymmetry = FragmentAttributes.GetParameter( fragment, StringTable.LazyString135() + suffix ).IntValue == 1 ? Polarity.High : Polarity.Middle;
            grid.MeshSymbol = FragmentAttributes.GetParameter( fragment, StringTable.LazyString136() + suffix ).IntValue == 1 ? Polarity.High : Polarity.Middle;
        }

        /// <summary>
        /// Maps the fragment's LCS name and the lower-part scheme to a Step. The first known name
        /// gives Step1, Step2 or Step5 for Alpha, Beta or Gamma, and the second gives Step3, Step4
        /// or Step6. For example, the second name with Scheme.Alpha returns Step3. An unknown name,
        /// or a scheme outside these three, falls through to Step0.
        /// </summary>
        private static Step ResolveStep( string lcsName, Scheme scheme )
        {
            if ( lcsName == StringTable.LazyString137() )
            {
                switch ( scheme )
                {
                    case Scheme.Beta:
                        return Step.Step2;
                    case Scheme.Alpha:
                        return Step.Step1;
                    case Scheme.Gamma:
                        return Step.Step5;
                }
            }
            else if ( lcsName == StringTable.LazyString138() )
            {
                switch ( scheme )
                {
                    case Scheme.Beta:
                        return Step.Step4;
                    case Scheme.Alpha:
                        return Step.Step3;
                    case Scheme.Gamma:
                        return Step.Step6;
                }
            }

            return Step.Step0;
        }

        /// <summary>
        /// Compares the text with three known strings using ordinal, case-sensitive string
        /// equality; a match returns Beta, Alpha or Gamma. Anything else, including null or the
        /// same text in a different case, returns Beta. An unrecognised value therefore cannot be
        /// told apart from the Beta text.
        /// </summary>
        internal static Scheme ParseConnectorSide( string text )
        {
            if ( text == StringTable.LazyString26() )
            {
                return Scheme.Beta;
            }

            if ( text == StringTable.LazyString27() )
            {
                return Scheme.Alpha;
            }

            if ( text == StringTable.LazyString25() )
            {
                return Scheme.Gamma;
            }

            return Scheme.Beta;
        }

    }
}
