using System;
using System.Collections.Generic;
using System.Linq;
using A;
using App.Utilities;
using D;
using Stairs.Favorites;
using TFlex.Model;
using WELBETOR.RalreRio.Stairs.Favorites;
using Dimension = global::Stairs.Catalog.Dimension;

namespace L
{
    /// <summary>
    /// 009's straight-stairs model: 057's StraightStairs (over the model context and the change notifier), under the
    /// names 009's command and panels call its members by. Its letters are its members in the
    /// order it declares them (057 has A..L of them: A IsLeftEnabled ... F FramesEqual, J ConstructionHeight, j
    /// MaximumHeight, K/k the automatic height switches, L Gradient, M the second platform, N the flights), its setters
    /// by the same rule among the setters of one parameter type (A/a(profile|material|guid) the left and right
    /// stringer's, C(parameter) ConstructionHeight, which the command sets to its picks' stair count); A(payload) and
    /// Load read a favourite (ApplyPayload), A(parameter, apply) changes a parameter (ApplyParameterChange). The
    /// readable names: the flights (Entries), the platforms (ListEntries, the first two GetFirst/SecondEntry),
    /// the stringers (Primary/SecondaryFlight: the left and right profile, their frames the flights' parameters), the
    /// top and bottom platforms as the steps above and below; Update/Recalculate/o() recompute the platforms from the
    /// flights (AssignPlatformValues).
    /// </summary>
    public class FavoriteCollection : StraightStairs
    {
        public FavoriteCollection(ModelContext context, ChangeNotifier notifier)
            : base(context, notifier)
        {
        }

        public bool F() => FramesEqual;

        public Parameter J() => ConstructionHeight;

        public Parameter j() => MaximumHeight;

        public bool K() => IsAutoStaircaseHeight;

        public bool k() => IsAutoRiserHeight;

        public StairPlatformSettings M() => FirstRightPlatform;

        public IEnumerable<StaircaseFavoriteState> N() => StairCases;

        public void o() => AssignPlatformValues();

        public void A(bool value) => IsLeftEnabled = value;

        public void a(bool value) => IsRightEnabled = value;

        public void B(bool value) => FramesEqual = value;

        public void b(bool value) => IsAutoStaircaseHeight = value;

        public void C(bool value) => IsAutoRiserHeight = value;

        public void A(string value) => LeftMaterialName = value;

        public void a(string value) => RightMaterialName = value;

        public void C(Parameter value) => ConstructionHeight = value;

        public void A(Dimension value) => LeftBeamProfile = value;

        public void a(Dimension value) => RightBeamProfile = value;

        public void A(Guid value) => LeftProfileGuid = value;

        public void a(Guid value) => RightProfileGuid = value;

        public void A(int value) => StepCount = value;

        public void A(Step value) => StairsKind = value;

        public void A(Parameter value, Action<Parameter> apply) => ApplyParameterChange(value, apply);

        public void Load(StraightStairsFavoriteItemPayload payload) => ApplyPayload(payload);

        public void Update() => AssignPlatformValues();

        public void Recalculate() => AssignPlatformValues();

        public IEnumerable<StaircaseFavoriteState> Entries => StairCases;

        public IEnumerable<StairPlatformSettings> ListEntries() => Platforms;

        public StairPlatformSettings GetFirstEntry() => FirstLeftPlatform;

        public StairPlatformSettings GetSecondEntry() => FirstRightPlatform;

        public bool IsPrimaryEnabled() => IsLeftEnabled;

        public bool IsSecondaryEnabled() => IsRightEnabled;

        public Dimension PrimaryFlight() => LeftBeamProfile;

        public Dimension SecondaryFlight() => RightBeamProfile;

        public Parameter PrimaryFlightParameter() => LeftFrame;

        public Parameter SecondaryFlightParameter() => RightFrame;

        public GridVariables GeneralSettings() => GridVariables;

        /// <summary>Whether the flights' counts are the model's to compute (the automatic staircase height).</summary>
        public bool IsReadOnly() => IsAutoStaircaseHeight;

        public StairPlatformSettings FirstSide() => FirstLeftPlatform;

        public StairPlatformSettings SecondSide() => FirstRightPlatform;

        public PlatformOption StepsAboveOption() => new PlatformOption(FirstLeftPlatform);

        public PlatformOption StepsBelowOption() => new PlatformOption(FirstRightPlatform);

        /// <summary>Whether a platform is built (the top one: the steps above; the bottom one: the steps below).</summary>
        public class PlatformOption
        {
            private readonly StairPlatformSettings platform;

            public PlatformOption(StairPlatformSettings platform)
            {
                this.platform = platform;
            }

            public bool Value() => platform.IsEnabled();

            public void SetValue(bool value) => platform.SetEnabled(value);
        }
    }
}
