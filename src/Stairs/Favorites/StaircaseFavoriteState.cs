/*
 * Holds the editable settings of one straight stair flight kept as a favorite: its dimensions as
 * Parameter objects, flags, text expressions, values computed from them, and three nested groups
 * of step, grid and platform binding variables. A new instance takes its starting values from
 * InitializeDefaults. CopyFrom clones another state and LoadFromPayload fills the same fields from
 * a stored payload. ApplyCalculation passes the current dimensions and two optional platforms to
 * LayoutCalculator, writes the results back and reports them through the ChangeNotifier, which
 * SetConstructionMode also uses. The StraightStairs context supplies the gradient read by
 * ApplyCalculation and UpdateStepSize.
 */
using A;
using a;
using Stairs.Resources;
using App.Core;
using App.Utilities;
using System.Globalization;
using System.Reflection;
using TFlex.Model;

namespace Stairs.Favorites
{
    /// <summary>
    /// Most Parameter setters are private, so outside code changes dimensions through the Parameter
    /// objects the getters return, or through CopyFrom, LoadFromPayload, ApplyCalculation and the
    /// helper setters near the end of the class.
    /// </summary>
    [Obfuscation(Exclude = false)]
    public class StaircaseFavoriteState
    {
        /// <summary>
        /// Starts from a StringTable entry; InitializeDefaults assigns the same entry again, so the
        /// constructor leaves this value unchanged.
        /// </summary>
        private string side = StringTable.LazyString85();
        /// <summary>
        /// The constructor replaces these initializers with fresh Parameter objects from
        /// InitializeDefaults, and some numbers differ there: 11 steps instead of 10, screw spacing
        /// and slot distance 150 instead of 40, step depth 270 instead of 110, step width 800
        /// instead of 600. A new state therefore starts with the InitializeDefaults numbers.
        /// </summary>
        private Parameter stairsWidth = new Parameter(1000);
        private Parameter stairsHeight = new Parameter(2000);
        private Parameter stairsLength = new Parameter(3000);
        private Parameter gapToWall = new Parameter(0);
        private bool isFixedWidth;
        private Parameter stepsNumber = new Parameter(10);
        private Parameter stepHole = new Parameter(70);
        private Parameter screwSpacing = new Parameter(40);
        private Parameter distanceScrewWithSlot = new Parameter(40);
        private int switchValue = 1;
        private Parameter stepDepth = new Parameter(110);
        private Parameter stepWidth = new Parameter(600);
        private Parameter bearingBarsHeight = new Parameter(30);
        private bool stepProtection;
        private bool topEdgeBinding;
        private bool bottomEdgeBinding;
        private bool adjustTopLevels;
        /// <summary>
        /// These Parameter fields have no initializer and stay unset until InitializeDefaults gives
        /// each a Parameter of 0. CopyFrom and LoadFromPayload pass most of them to
        /// ParameterExtensions.CopyFrom as the target, so that step has to run first.
        /// </summary>
        private Parameter underCutting;
        private Parameter topFramingExtension;
        private Parameter bottomFramingExtension;
        private Parameter yDirectionSupportVerticalOffset;
        private Parameter stairsFramingTopVerticalOffset;
        private Parameter stairsFramingBottomVerticalOffset;
        private Parameter cutlery;
        /// <summary>
        /// tolerance, gradientAngle and stepSize are outputs. ApplyCalculation fills them from the
        /// LayoutResult Step, Angle and OuterExtent, and CopyFrom and LoadFromPayload restore them
        /// directly.
        /// </summary>
        private double tolerance;
        private double gradientAngle;
        private Variant lengthMode;
        private double stepSize;
        /// <summary>
        /// Each expression string starts from the same StringTable entry, and InitializeDefaults
        /// assigns it again.
        /// </summary>
        private string stairsHeightExpression = StringTable.LazyString53();
        private string stairsLengthExpression = StringTable.LazyString53();
        private string stairsWidthExpression = StringTable.LazyString53();
        private bool fromOldFavorites;
        private string favoriteKey;
        /// <summary>
        /// InitializeDefaults creates all three nested groups. CopyFrom replaces them with new
        /// instances, but LoadFromPayload loads into the existing ones, so they must be non-null
        /// before a payload is loaded.
        /// </summary>
        private SidedFavoriteItem stepBindingVariables;
        private GridVariables stepGridVariables;
        private FavoritePayload platformBindingVariables;
        private Mode stepType;
        private bool isLoaded;
        private Availability constructionMode;
        /// <summary>
        /// Set once in the constructor. ApplyCalculation and UpdateStepSize read its Gradient, so
        /// it must be non-null before either is called.
        /// </summary>
        private readonly StraightStairs stairsContext;
        private Scheme favoriteKind = Scheme.Beta;
        /// <summary>
        /// SetConstructionMode calls the notifier without a null check. ApplyCalculation calls it
        /// only when it is non-null.
        /// </summary>
        private readonly ChangeNotifier changeNotifier;

        public bool IsFixedWidth()
        {
            return isFixedWidth;
        }

        public void SetIsFixedWidth(bool value)
        {
            isFixedWidth = value;
        }

        public string Side()
        {
            return side;
        }

        public void SetSide(string value)
        {
            side = value;
        }

        public Parameter StairsWidth()
        {
            return stairsWidth;
        }

        private void SetStairsWidth(Parameter value)
        {
            stairsWidth = value;
        }

        public Parameter StairsHeight()
        {
            return stairsHeight;
        }

        private void SetStairsHeight(Parameter value)
        {
            stairsHeight = value;
        }

        public Parameter StairsLength()
        {
            return stairsLength;
        }

        private void SetStairsLength(Parameter value)
        {
            stairsLength = value;
        }

        public Parameter GapToWall()
        {
            return gapToWall;
        }

        private void SetGapToWall(Parameter value)
        {
            gapToWall = value;
        }

        public bool StepProtection()
        {
            return stepProtection;
        }

        public void SetStepProtection(bool value)
        {
            stepProtection = value;
        }

        /// <summary>
        /// Returns 1 only when the grid group exists and its GridAsTexture is Polarity.High. A null
        /// group gives 0, because the null-conditional comparison is false, and so does any other
        /// Polarity value.
        /// </summary>
        public int GridVariableStatus()
        {
            return StepGridVariables()?.GridAsTexture == Polarity.High ? 1 : 0;
        }

        public bool TopEdgeBinding()
        {
            return topEdgeBinding;
        }

        public void SetTopEdgeBinding(bool value)
        {
            topEdgeBinding = value;
        }

        public bool BottomEdgeBinding()
        {
            return bottomEdgeBinding;
        }

        public void SetBottomEdgeBinding(bool value)
        {
            bottomEdgeBinding = value;
        }

        public bool AdjustTopLevels()
        {
            return adjustTopLevels;
        }

        public void SetAdjustTopLevels(bool value)
        {
            adjustTopLevels = value;
        }

        public Parameter StepsNumber()
        {
            return stepsNumber;
        }

        private void SetStepsNumber(Parameter value)
        {
            stepsNumber = value;
        }

        public Parameter StepHole()
        {
            return stepHole;
        }

        private void SetStepHole(Parameter value)
        {
            stepHole = value;
        }

        public Parameter ScrewSpacing()
        {
            return screwSpacing;
        }

        private void SetScrewSpacing(Parameter value)
        {
            screwSpacing = value;
        }

        public Parameter DistanceScrewWithSlot()
        {
            return distanceScrewWithSlot;
        }

        private void SetDistanceScrewWithSlot(Parameter value)
        {
            distanceScrewWithSlot = value;
        }

        public Parameter UnderCutting()
        {
            return underCutting;
        }

        private void SetUnderCutting(Parameter value)
        {
            underCutting = value;
        }

        public int Switch()
        {
            return switchValue;
        }

        public void SetSwitch(int value)
        {
            switchValue = value;
        }

        public Parameter StepDepth()
        {
            return stepDepth;
        }

        private void SetStepDepth(Parameter value)
        {
            stepDepth = value;
        }

        public Parameter StepWidth()
        {
            return stepWidth;
        }

        private void SetStepWidth(Parameter value)
        {
            stepWidth = value;
        }

        public Parameter BearingBarsHeight()
        {
            return bearingBarsHeight;
        }

        private void SetBearingBarsHeight(Parameter value)
        {
            bearingBarsHeight = value;
        }

        /// <summary>
        /// Parses the text from the StepConnection item's C() with NumberStyles.Any and a culture
        /// named by a StringTable entry, with user overrides turned off. If parsing fails, TryParse
        /// leaves 0 in num, so text that cannot be parsed yields a Parameter of 0 instead of an
        /// exception.
        /// </summary>
        public Parameter StepBindingValue()
        {
            double num;
            double.TryParse(StepBindingVariables().StepConnection().C(), NumberStyles.Any, new CultureInfo(StringTable.LazyString518(), false), out num);
            return (Parameter)num;
        }

        /// <summary>
        /// Works like StepBindingValue but reads the IsFixed() item. Each step-binding accessor
        /// below comes in the same pair: the plain form reads StepConnection() and the Alt form
        /// reads IsFixed(). All of them need StepBindingVariables to be non-null.
        /// </summary>
        public Parameter StepBindingValueAlt()
        {
            double num;
            double.TryParse(StepBindingVariables().IsFixed().C(), NumberStyles.Any, new CultureInfo(StringTable.LazyString518(), false), out num);
            return (Parameter)num;
        }

        public Parameter StepBindingParameter()
        {
            return StepBindingVariables().StepConnection().b();
        }

        public Parameter StepBindingParameterAlt()
        {
            return StepBindingVariables().IsFixed().b();
        }

        public string StepBindingText()
        {
            return StepBindingVariables().StepConnection().c();
        }

        public string StepBindingTextAlt()
        {
            return StepBindingVariables().IsFixed().c();
        }

        /// <summary>
        /// Only Polarity.High counts as true. Every other Polarity value reads as false, and the
        /// same holds for the linked and fixed checks below.
        /// </summary>
        public bool IsStepBindingBound()
        {
            return StepBindingVariables().StepConnection().B() == Polarity.High;
        }

        public bool IsStepBindingBoundAlt()
        {
            return StepBindingVariables().IsFixed().B() == Polarity.High;
        }

        public bool IsStepBindingLinked()
        {
            return StepBindingVariables().StepConnection().a() == Polarity.High;
        }

        public bool IsStepBindingLinkedAlt()
        {
            return StepBindingVariables().IsFixed().a() == Polarity.High;
        }

        public bool IsStepBindingFixed()
        {
            return StepBindingVariables().StepConnection().A() == Polarity.High;
        }

        public bool IsStepBindingFixedAlt()
        {
            return StepBindingVariables().IsFixed().A() == Polarity.High;
        }

        public Parameter TopFramingExtension()
        {
            return topFramingExtension;
        }

        private void SetTopFramingExtension(Parameter value)
        {
            topFramingExtension = value;
        }

        public Parameter BottomFramingExtension()
        {
            return bottomFramingExtension;
        }

        private void SetBottomFramingExtension(Parameter value)
        {
            bottomFramingExtension = value;
        }

        public Parameter YDirectionSupportVerticalOffset()
        {
            return yDirectionSupportVerticalOffset;
        }

        public void SetYDirectionSupportVerticalOffset(Parameter value)
        {
            yDirectionSupportVerticalOffset = value;
        }

        public Parameter StairsFramingTopVerticalOffset()
        {
            return stairsFramingTopVerticalOffset;
        }

        private void SetStairsFramingTopVerticalOffset(Parameter value)
        {
            stairsFramingTopVerticalOffset = value;
        }

        public Parameter StairsFramingBottomVerticalOffset()
        {
            return stairsFramingBottomVerticalOffset;
        }

        private void SetStairsFramingBottomVerticalOffset(Parameter value)
        {
            stairsFramingBottomVerticalOffset = value;
        }

        public Parameter Cutlery()
        {
            return cutlery;
        }

        public void SetCutlery(Parameter value)
        {
            cutlery = value;
        }

        public double Tolerance()
        {
            return tolerance;
        }

        private void SetTolerance(double value)
        {
            tolerance = value;
        }

        public double GradientAngle()
        {
            return gradientAngle;
        }

        public void SetGradientAngle(double value)
        {
            gradientAngle = value;
        }

        public Variant LengthMode()
        {
            return lengthMode;
        }

        public void SetLengthMode(Variant value)
        {
            lengthMode = value;
        }

        public double StepSize()
        {
            return stepSize;
        }

        private void SetStepSize(double value)
        {
            stepSize = value;
        }

        public string StairsHeightExpression()
        {
            return stairsHeightExpression;
        }

        public void SetStairsHeightExpression(string value)
        {
            stairsHeightExpression = value;
        }

        public string StairsLengthExpression()
        {
            return stairsLengthExpression;
        }

        public void SetStairsLengthExpression(string value)
        {
            stairsLengthExpression = value;
        }

        public string StairsWidthExpression()
        {
            return stairsWidthExpression;
        }

        public void SetStairsWidthExpression(string value)
        {
            stairsWidthExpression = value;
        }

        public bool FromOldFavorites()
        {
            return fromOldFavorites;
        }

        public void SetFromOldFavorites(bool value)
        {
            fromOldFavorites = value;
        }

        public string FavoriteKey()
        {
            return favoriteKey;
        }

        public void SetFavoriteKey(string value)
        {
            favoriteKey = value;
        }

        /// <summary>
        /// Uses ordinal string equality against ResourceStrings.GetString. InitializeDefaults sets
        /// the key from CatalogLookup.CatalogKey instead, so a fresh state counts as default only
        /// if those two strings match.
        /// </summary>
        public bool IsDefaultFavorite()
        {
            return FavoriteKey() == ResourceStrings.GetString;
        }

        public SidedFavoriteItem StepBindingVariables()
        {
            return stepBindingVariables;
        }

        public void SetStepBindingVariables(SidedFavoriteItem value)
        {
            stepBindingVariables = value;
        }

        public GridVariables StepGridVariables()
        {
            return stepGridVariables;
        }

        public void SetStepGridVariables(GridVariables value)
        {
            stepGridVariables = value;
        }

        public FavoritePayload PlatformBindingVariables()
        {
            return platformBindingVariables;
        }

        public void SetPlatformBindingVariables(FavoritePayload value)
        {
            platformBindingVariables = value;
        }

        public Mode StepType()
        {
            return stepType;
        }

        public void SetStepType(Mode value)
        {
            stepType = value;
        }

        public bool IsLoaded()
        {
            return isLoaded;
        }

        public void SetIsLoaded(bool value)
        {
            isLoaded = value;
        }

        public Availability ConstructionMode()
        {
            return constructionMode;
        }

        /// <summary>
        /// Notifies only on a real change. Setting the same mode again returns early, so the
        /// repeated calls from CopyFrom and LoadFromPayload raise no duplicate event. The
        /// ComponentHolder carries the new mode.
        /// </summary>
        public void SetConstructionMode(Availability value)
        {
            if (constructionMode == value)
                return;
            constructionMode = value;
            changeNotifier.A(this, new ComponentHolder(constructionMode));
        }

        public Scheme FavoriteKind()
        {
            return favoriteKind;
        }

        public void SetFavoriteKind(Scheme value)
        {
            favoriteKind = value;
        }

        public StraightStairs StairsContext()
        {
            return stairsContext;
        }

        /// <summary>
        /// The notifier and context are stored before InitializeDefaults runs, because its
        /// SetConstructionMode call can reach the notifier.
        /// </summary>
        public StaircaseFavoriteState(ChangeNotifier changeNotifier, StraightStairs stairsContext)
        {
            this.changeNotifier = changeNotifier;
            this.stairsContext = stairsContext;
            this.InitializeDefaults();
        }

        /// <summary>
        /// Copies every setting from source into this state. A null source leaves this state
        /// unchanged.
        /// </summary>
        public void CopyFrom(StaircaseFavoriteState source)
        {
            if (source == null)
                return;
            this.SetIsFixedWidth(source.IsFixedWidth());
            this.SetSide(source.Side());
            // The Parameter fields keep this instance's own objects and pass them to
            // ParameterExtensions.CopyFrom with the source's. The source's Parameter references
            // are never assigned here.
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsWidth(), source.StairsWidth());
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsHeight(), source.StairsHeight());
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsLength(), source.StairsLength());
            global::App.Controls.ParameterExtensions.CopyFrom(this.GapToWall(), source.GapToWall());
            this.SetStepProtection(source.StepProtection());
            this.SetTopEdgeBinding(source.TopEdgeBinding());
            this.SetBottomEdgeBinding(source.BottomEdgeBinding());
            this.SetAdjustTopLevels(source.AdjustTopLevels());
            global::App.Controls.ParameterExtensions.CopyFrom(this.StepsNumber(), source.StepsNumber());
            global::App.Controls.ParameterExtensions.CopyFrom(this.StepHole(), source.StepHole());
            global::App.Controls.ParameterExtensions.CopyFrom(this.ScrewSpacing(), source.ScrewSpacing());
            global::App.Controls.ParameterExtensions.CopyFrom(this.DistanceScrewWithSlot(), source.DistanceScrewWithSlot());
            global::App.Controls.ParameterExtensions.CopyFrom(this.UnderCutting(), source.UnderCutting());
            this.SetSwitch(source.Switch());
            global::App.Controls.ParameterExtensions.CopyFrom(this.StepDepth(), source.StepDepth());
            global::App.Controls.ParameterExtensions.CopyFrom(this.StepWidth(), source.StepWidth());
            global::App.Controls.ParameterExtensions.CopyFrom(this.BearingBarsHeight(), source.BearingBarsHeight());
            global::App.Controls.ParameterExtensions.CopyFrom(this.TopFramingExtension(), source.TopFramingExtension());
            global::App.Controls.ParameterExtensions.CopyFrom(this.BottomFramingExtension(), source.BottomFramingExtension());
            global::App.Controls.ParameterExtensions.CopyFrom(this.YDirectionSupportVerticalOffset(), source.YDirectionSupportVerticalOffset());
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsFramingTopVerticalOffset(), source.StairsFramingTopVerticalOffset());
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsFramingBottomVerticalOffset(), source.StairsFramingBottomVerticalOffset());
            global::App.Controls.ParameterExtensions.CopyFrom(this.Cutlery(), source.Cutlery());
            this.SetTolerance(source.Tolerance());
            this.SetGradientAngle(source.GradientAngle());
            this.SetLengthMode(source.LengthMode());
            this.SetStepSize(source.StepSize());
            this.SetStairsHeightExpression(source.StairsHeightExpression());
            this.SetStairsLengthExpression(source.StairsLengthExpression());
            this.SetStairsWidthExpression(source.StairsWidthExpression());
            this.SetFromOldFavorites(source.FromOldFavorites());
            this.SetFavoriteKey(source.FavoriteKey());
            // Each nested group is created new and then filled from the source's group, so this
            // state never holds the source's group objects. The source's groups are passed to
            // CopyFrom as they are.
            this.SetStepBindingVariables(new SidedFavoriteItem());
            this.StepBindingVariables().CopyFrom(source.StepBindingVariables());
            this.SetStepGridVariables(new GridVariables());
            this.StepGridVariables().CopyFrom(source.StepGridVariables());
            this.SetPlatformBindingVariables(new FavoritePayload());
            this.PlatformBindingVariables().CopyFrom(source.PlatformBindingVariables());
            this.SetStepType(source.StepType());
            this.SetIsLoaded(source.IsLoaded());
            // May fire the notifier if the mode differs. By this point every other value except
            // FavoriteKind is already copied, so a listener sees the copied dimensions and flags.
            this.SetConstructionMode(source.ConstructionMode());
            this.SetFavoriteKind(source.FavoriteKind());
        }

        /// <summary>
        /// Fills this state from a stored flight payload. A null payload leaves it unchanged. A few
        /// payload members feed fields with different names, as noted below.
        /// </summary>
        public void LoadFromPayload(WELBETOR.RalreRio.Stairs.Favorites.StaircaseFlightFavoriteItemPayload payload, bool isLoaded)
        {
            if (payload == null)
                return;
            this.SetIsFixedWidth(payload.IsFixedWidth);
            // payload.Side feeds FavoriteKind, and payload.Material feeds the Side string.
            this.SetFavoriteKind(payload.Side);
            this.SetSide(payload.Material);
            // Each payload number is wrapped in a new Parameter and copied into the existing field
            // object. The object itself is not replaced.
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsWidth(), new Parameter(payload.StairsWidth));
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsHeight(), new Parameter(payload.StairsHeight));
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsLength(), new Parameter(payload.StairsLength));
            global::App.Controls.ParameterExtensions.CopyFrom(this.GapToWall(), new Parameter(payload.GapToWall));
            this.SetStepProtection(payload.StepProtection);
            this.SetTopEdgeBinding(payload.TopEdgeBinding);
            this.SetBottomEdgeBinding(payload.BottomEdgeBinding);
            this.SetAdjustTopLevels(payload.AdjustTopLevels);
            global::App.Controls.ParameterExtensions.CopyFrom(this.StepsNumber(), new Parameter(payload.StepsNumber));
            global::App.Controls.ParameterExtensions.CopyFrom(this.StepHole(), new Parameter(payload.StepHole));
            global::App.Controls.ParameterExtensions.CopyFrom(this.ScrewSpacing(), new Parameter(payload.ScrewSpacing));
            global::App.Controls.ParameterExtensions.CopyFrom(this.DistanceScrewWithSlot(), new Parameter(payload.DistanceScrewWithSlot));
            global::App.Controls.ParameterExtensions.CopyFrom(this.UnderCutting(), new Parameter(payload.UnderCutting));
            this.SetSwitch(payload.Switch);
            global::App.Controls.ParameterExtensions.CopyFrom(this.StepDepth(), new Parameter(payload.StepDepth));
            global::App.Controls.ParameterExtensions.CopyFrom(this.StepWidth(), new Parameter(payload.StepWidth));
            global::App.Controls.ParameterExtensions.CopyFrom(this.BearingBarsHeight(), new Parameter(payload.BearingBarsHeight));
            global::App.Controls.ParameterExtensions.CopyFrom(this.TopFramingExtension(), new Parameter(payload.TopFramingExtension));
            global::App.Controls.ParameterExtensions.CopyFrom(this.BottomFramingExtension(), new Parameter(payload.BottomFramingExtension));
            // Unlike the dimensions around it, this value and Cutlery are converted by an explicit
            // cast and replace the stored Parameter outright.
            this.SetYDirectionSupportVerticalOffset((Parameter) payload.YDirectionSupportVerticalOffset);
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsFramingTopVerticalOffset(), new Parameter(payload.StairsFramingTopVerticalOffset));
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsFramingBottomVerticalOffset(), new Parameter(payload.StairsFramingBottomVerticalOffset));
            this.SetCutlery((Parameter) payload.Cutlery);
            // Tolerance comes from payload.Appearance. Further down, FavoriteKey comes from
            // payload.StepSizeDenomination.
            this.SetTolerance(payload.Appearance);
            this.SetGradientAngle(payload.GradientAngle);
            this.SetLengthMode(payload.LengthMode);
            this.SetStepSize(payload.StepSize);
            this.SetStairsHeightExpression(payload.StairsHeightExpression);
            this.SetStairsLengthExpression(payload.StairsLengthExpression);
            this.SetStairsWidthExpression(payload.StairsWidthExpression);
            this.SetFromOldFavorites(payload.FromOldFavorites);
            this.SetFavoriteKey(payload.StepSizeDenomination);
            // The nested groups are loaded in place through their own loaders, so the instances
            // created by InitializeDefaults or CopyFrom stay in use.
            this.StepBindingVariables().CopyFromPayload(payload.StepBindingVars);
            this.StepGridVariables().LoadFromFavorite(payload.StepGridVariables);
            this.PlatformBindingVariables().LoadWithConnector(payload.PlatformBindingVars);
            this.SetStepType(payload.StepType);
            this.SetConstructionMode(payload.ConstructionMode);
            // The isLoaded argument is stored last, after SetConstructionMode may already have
            // notified. A listener called at that moment still sees the previous IsLoaded value.
            this.SetIsLoaded(isLoaded);
        }

        /// <summary>
        /// Assigns the width directly through the private setter, with no notification and no
        /// recalculation.
        /// </summary>
        public void ApplyStairsWidth(Parameter width)
        {
            this.SetStairsWidth(width);
        }

        /// <summary>
        /// Assigns all five step parameters directly. None of these assignments notifies or
        /// triggers ApplyCalculation.
        /// </summary>
        public void SetStepDimensions(Parameter stepWidth, Parameter stepDepth, Parameter bearingBarsHeight, Parameter screwSpacing, Parameter distanceScrewWithSlot)
        {
            this.SetStepWidth(stepWidth);
            this.SetStepDepth(stepDepth);
            this.SetBearingBarsHeight(bearingBarsHeight);
            this.SetScrewSpacing(screwSpacing);
            this.SetDistanceScrewWithSlot(distanceScrewWithSlot);
        }

        /// <summary>
        /// Unlike the direct setters, this copies into the existing StairsHeight and StepsNumber
        /// objects. The step count is wrapped as an int Parameter.
        /// </summary>
        public void SetStairsHeightAndSteps(double height, int steps)
        {
            global::App.Controls.ParameterExtensions.CopyFrom(this.StairsHeight(), new Parameter(height));
            global::App.Controls.ParameterExtensions.CopyFrom(this.StepsNumber(), new Parameter(steps));
        }

        /// <summary>
        /// Recomputes the flight layout from the current settings and both landings, stores the
        /// results, then raises notifications. Either platform may be null.
        /// </summary>
        public void ApplyCalculation(StairPlatformSettings firstPlatform, StairPlatformSettings secondPlatform)
        {
            double secondOffset = 0.0;
            bool hasSecond = false;
            double firstOffset = 0.0;
            bool hasFirst = false;
            // A platform contributes only when it is non-null and IsMirrored. Its offset then
            // comes from ValueSelector with its shape, its rotation direction, a flag that is true
            // for the second platform and false for the first, and its length and width as
            // doubles. A missing or unmirrored platform passes false and an offset of 0.
            if (secondPlatform != null)
            {
                hasSecond = secondPlatform.IsMirrored;
                if (hasSecond)
                    secondOffset = ValueSelector.SelectValue(secondPlatform.Shape, secondPlatform.RotationDirection, true, global::App.Controls.ParameterExtensions.GetDoubleValue(secondPlatform.Length), global::App.Controls.ParameterExtensions.GetDoubleValue(secondPlatform.Width));
            }
            if (firstPlatform != null)
            {
                hasFirst = firstPlatform.IsMirrored;
                if (hasFirst)
                    firstOffset = ValueSelector.SelectValue(firstPlatform.Shape, firstPlatform.RotationDirection, false, global::App.Controls.ParameterExtensions.GetDoubleValue(firstPlatform.Length), global::App.Controls.ParameterExtensions.GetDoubleValue(firstPlatform.Width));
            }
            // LayoutInput is filled through overloaded setters that C# picks by argument type, for
            // example A(Variant), A(double) for the height, A(int) for the step count and A(bool)
            // for the top binding. Changing the type of an argument here would send it to a
            // different setter.
            LayoutInput input = new LayoutInput();
            input.A(this.LengthMode());
            input.A(global::App.Controls.ParameterExtensions.GetDoubleValue(this.StairsHeight()));
            input.a(global::App.Controls.ParameterExtensions.GetDoubleValue(this.StairsLength()));
            input.A(global::App.Controls.ParameterExtensions.GetIntValue(this.StepsNumber()));
            input.B(global::App.Controls.ParameterExtensions.GetDoubleValue(this.StairsContext().Gradient));
            input.A(this.TopEdgeBinding());
            input.a(this.BottomEdgeBinding());
            input.b(global::App.Controls.ParameterExtensions.GetDoubleValue(this.StepDepth()));
            input.C(global::App.Controls.ParameterExtensions.GetDoubleValue(this.UnderCutting()));
            input.B(hasSecond);
            input.c(secondOffset);
            input.b(hasFirst);
            input.D(firstOffset);
            // The results map as follows: Step to Tolerance, Remainder to a new UnderCutting
            // Parameter, OuterExtent to StepSize, and Angle to GradientAngle. UnderCutting is
            // replaced, not copied into, so a reference taken earlier from UnderCutting() keeps
            // its old value.
            LayoutResult result = new LayoutCalculator().Calculate(input);
            this.SetTolerance(result.Step);
            this.SetUnderCutting(new Parameter(result.Remainder));
            this.SetStepSize(result.OuterExtent);
            this.SetGradientAngle(result.Angle);
            // Only Variant.Second takes the computed Total as the flight length. Every other mode
            // keeps the length that was entered.
            if (this.LengthMode() == Variant.Second)
                this.SetStairsLength(new Parameter(result.Total));
            // Each mode sends at most one extra notification. None reports the new UnderCutting
            // and Second reports the new StairsLength. First, the default mode, and any other
            // value send nothing here.
            switch (this.LengthMode())
            {
                case Variant.None:
                    this.changeNotifier?.A(this, new ParameterWrapper(this.UnderCutting()));
                    break;
                case Variant.Second:
                    this.changeNotifier?.A(this, new ParameterHolder(this.StairsLength()));
                    break;
            }
            // Always sent last, after all fields are updated, carrying the context gradient,
            // Tolerance, StepSize and GradientAngle.
            this.changeNotifier?.A(this, new RangeLimits(global::App.Controls.ParameterExtensions.GetDoubleValue(this.StairsContext().Gradient), this.Tolerance(), this.StepSize(), this.GradientAngle()));
        }

        /// <summary>
        /// Sets the step count to height divided by the context gradient, truncated toward zero.
        /// For example, 2000 / 175 = 11.43, which gives 11 steps. The gradient must be nonzero for
        /// the count to mean anything. The StepsNumber object is replaced, not copied into.
        /// </summary>
        public void UpdateStepSize()
        {
            this.SetStepsNumber(new Parameter((int)(global::App.Controls.ParameterExtensions.GetDoubleValue(this.StairsHeight()) / global::App.Controls.ParameterExtensions.GetDoubleValue(this.StairsContext().Gradient))));
        }

        /// <summary>
        /// Puts every field into its starting state. SetConstructionMode near the end can notify if
        /// Disabled differs from the field's prior value.
        /// </summary>
        private void InitializeDefaults()
        {
            this.SetIsFixedWidth(true);
            this.SetLengthMode(Variant.First);
            this.SetSide(StringTable.LazyString85());
            this.SetStairsWidth(new Parameter(1000));
            this.SetStairsHeight(new Parameter(2000));
            this.SetStairsLength(new Parameter(3000));
            this.SetStairsHeightExpression(StringTable.LazyString53());
            this.SetStairsLengthExpression(StringTable.LazyString53());
            this.SetStairsWidthExpression(StringTable.LazyString53());
            this.SetGapToWall(new Parameter(0));
            this.SetStepProtection(false);
            this.SetTopEdgeBinding(false);
            this.SetBottomEdgeBinding(false);
            this.SetAdjustTopLevels(false);
            // These numbers, not the field initializers, are the ones a newly built state starts
            // with.
            this.SetStepsNumber(new Parameter(11));
            this.SetStepHole(new Parameter(70));
            this.SetScrewSpacing(new Parameter(150));
            this.SetDistanceScrewWithSlot(new Parameter(150));
            this.SetUnderCutting(new Parameter(0));
            this.SetStepSize(0.0);
            this.SetSwitch(1);
            this.SetStepDepth(new Parameter(270));
            this.SetStepWidth(new Parameter(800));
            this.SetBearingBarsHeight(new Parameter(30));
            this.SetTopFramingExtension(new Parameter(0));
            this.SetBottomFramingExtension(new Parameter(0));
            this.SetYDirectionSupportVerticalOffset(new Parameter(0));
            this.SetStairsFramingTopVerticalOffset(new Parameter(0));
            this.SetStairsFramingBottomVerticalOffset(new Parameter(0));
            this.SetCutlery(new Parameter(0));
            // The key comes from CatalogLookup.CatalogKey, while IsDefaultFavorite compares
            // against ResourceStrings.GetString.
            this.SetFavoriteKey(CatalogLookup.CatalogKey);
            this.SetStepType(Mode.Default);
            this.SetStepBindingVariables(new SidedFavoriteItem());
            this.SetStepGridVariables(new GridVariables());
            this.SetPlatformBindingVariables(new FavoritePayload());
            this.SetIsLoaded(false);
            this.SetConstructionMode(Availability.Disabled);
            this.SetFromOldFavorites(false);
            this.SetFavoriteKind(Scheme.Beta);
        }

        /// <summary>The flight's value 009's landing list shows beside its number: its height.</summary>
        public double Value => this.StairsHeight().Value;

        /// <summary>009's names: the flight's height (its platform panel shows it) and the model it belongs to.</summary>
        public Parameter HeightParameter => this.StairsHeight();

        /// <summary>
        /// Returns the same StraightStairs object passed to the constructor.
        /// </summary>
        public StraightStairs Owner => this.StairsContext();

        /// <summary>009's name of the flight's step size (its list of flights shows it).</summary>
        public double StepHeight => this.StepSize();
    }
}
