/*
 * Holds the editable state of a straight staircase: the beam settings for both sides, the list of
 * flight states and the list of landing platforms, and keeps those two lists matched to each
 * other. Setting ConstructionHeight resizes the flights and the Tertiary (intermediate) platforms
 * together. AssignPlatformValues then pairs each flight with its lower and upper platform. Beam
 * profiles are resolved from GUIDs through CatalogLookup.A using the current material name, and
 * the profile setters derive each beam's kind from the section type. State comes from defaults,
 * from another instance, or from a favorites payload, and several setters report changes through
 * the change notifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using A;
using App.Core;
using App.Utilities;
using D;
using Dimension = global::Stairs.Catalog.Dimension;
using WELBETOR.RalreRio.Stairs.Favorites;
using NLog;
using Stairs.Resources;
using TFlex.Model;
using a;

namespace Stairs.Favorites
{
    using Options = App.Utilities.Options;
    using DescriptionType = a.SectionShape;
    /// <summary>
    /// Прямая лестница.
    /// </summary>
    [Obfuscation(Exclude = false)]
    public class StraightStairs
    {
        /// <summary>
        /// Passed to every CatalogLookup.A call that resolves a beam profile from a GUID and
        /// material name.
        /// </summary>
        private readonly ModelContext _modelContext;

        /// <summary>
        /// Setters call its A method with this instance and a rule object, and it is handed to
        /// every StaircaseFavoriteState created here.
        /// </summary>
        private readonly ChangeNotifier _changeNotifier;

        /// <summary>
        /// Flight states in order from bottom to top; index 0 is the flight whose kind StairsKind
        /// and LowerPartKind read and write. Its length follows ConstructionHeight.
        /// </summary>
        private readonly List<StaircaseFavoriteState> _stairCases;

        /// <summary>
        /// After InitializeDefaults this holds one Primary and one Secondary platform, and
        /// ConstructionHeight adds one Tertiary platform per gap between flights.
        /// </summary>
        private readonly List<StairPlatformSettings> _platforms;

        private readonly ILogger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set through LeftBeamProfile, which also recomputes the beam kind; the copy and default
        /// paths write this field directly and set the kind separately.
        /// </summary>
        private Dimension _leftBeamProfile;

        private Dimension _rightBeamProfile;

        private Guid _leftProfileGuid;

        private Guid _rightProfileGuid;

        private Parameter _leftFrame;

        private Parameter _rightFrame;

        /// <summary>
        /// Passed to every flight's LoadFromPayload in ApplyStairCases.
        /// </summary>
        private bool _framesEqual;

        private Parameter _leftRotation;

        private Parameter _rightRotation;

        /// <summary>
        /// Backing value for StairsKind; the setter maps it onto the first flight's kind.
        /// </summary>
        private Step _stairsKind;

        private bool _isAutoStaircaseHeight;

        private bool _isAutoRiserHeight;

        private Parameter _gradient;

        private GridVariables _gridVariables;

        private bool _isLeftEnabled = true;

        private bool _isRightEnabled = true;

        private string _leftMaterialName = StringTable.LazyString85();

        private string _rightMaterialName = StringTable.LazyString85();

        private Stage _leftBeamKind = Stage.One;

        private Stage _rightBeamKind = Stage.One;

        private int _stepCount = 1;

        /// <summary>
        /// Holds the number of flights; the default of 1 matches the single flight that
        /// InitializeDefaults creates.
        /// </summary>
        private Parameter _constructionHeight = new Parameter(1);

        /// <summary>
        /// Default only; ApplyMainParameters replaces it with the payload's ConstructionHeight
        /// value.
        /// </summary>
        private Parameter _maximumHeight = new Parameter(2000);

        /// <summary>
        /// Признак наличия левой балки.
        /// </summary>
        public bool IsLeftEnabled
        {
            get
            {
                return this._isLeftEnabled;
            }
            set
            {
                this._isLeftEnabled = value;
            }
        }

        /// <summary>
        /// Признак наличия правой балки.
        /// </summary>
        public bool IsRightEnabled
        {
            get
            {
                return this._isRightEnabled;
            }
            set
            {
                this._isRightEnabled = value;
            }
        }

        /// <summary>
        /// Материал левой балки.
        /// </summary>
        public string LeftMaterialName
        {
            get
            {
                return this._leftMaterialName;
            }
            set
            {
                // Only the name is passed on to an already resolved profile through its a method;
                // a new catalog lookup happens only when LeftProfileGuid is set.
                this._leftMaterialName = value;
                this.LeftBeamProfile?.a(value);
            }
        }

        /// <summary>
        /// Материал правой балки.
        /// </summary>
        public string RightMaterialName
        {
            get
            {
                return this._rightMaterialName;
            }
            set
            {
                this._rightMaterialName = value;
                // Mirrors LeftMaterialName for the right beam; if no profile is resolved yet, only
                // the name is stored.
                this.RightBeamProfile?.a(value);
            }
        }

        /// <summary>
        /// Зазор левой балки.
        /// </summary>
        public Parameter LeftFrame
        {
            get
            {
                return this._leftFrame;
            }
            set
            {
                this._leftFrame = value;
                // Both frame setters send a GammaRule, the same rule that ApplyParameterChange
                // sends.
                this._changeNotifier?.A(this, new GammaRule());
            }
        }

        /// <summary>
        /// Зазор правой балки.
        /// </summary>
        public Parameter RightFrame
        {
            get
            {
                return this._rightFrame;
            }
            set
            {
                this._rightFrame = value;
                this._changeNotifier?.A(this, new GammaRule());
            }
        }

        /// <summary>
        /// Профиль левой балки.
        /// </summary>
        public Dimension LeftBeamProfile
        {
            get
            {
                return this._leftBeamProfile;
            }
            set
            {
                this._leftBeamProfile = value;
                // The kind is recomputed before the notifier is called, so it already matches the
                // new profile at that point.
                this.UpdateLeftBeamKind();
                // The left profile is reported as PrimaryDimension and the right as
                // SecondaryDimension.
                this._changeNotifier?.A(this, new PrimaryDimension(value));
            }
        }

        /// <summary>
        /// Профиль правой балки.
        /// </summary>
        public Dimension RightBeamProfile
        {
            get
            {
                return this._rightBeamProfile;
            }
            set
            {
                this._rightBeamProfile = value;
                this.UpdateRightBeamKind();
                this._changeNotifier?.A(this, new SecondaryDimension(value));
            }
        }

        /// <summary>
        /// Вид левой балки, определяемый по её профилю.
        /// </summary>
        public Stage LeftBeamKind
        {
            get
            {
                return this._leftBeamKind;
            }
            // Private setter: the kind changes only through the profile setters,
            // InitializeDefaults and the copy paths.
            private set
            {
                this._leftBeamKind = value;
            }
        }

        /// <summary>
        /// Вид правой балки, определяемый по её профилю.
        /// </summary>
        public Stage RightBeamKind
        {
            get
            {
                return this._rightBeamKind;
            }
            private set
            {
                this._rightBeamKind = value;
            }
        }

        /// <summary>
        /// Признак одинаковых балок.
        /// </summary>
        public bool FramesEqual
        {
            get
            {
                return this._framesEqual;
            }
            set
            {
                this._framesEqual = value;
            }
        }

        /// <summary>
        /// Поворот левой балки.
        /// </summary>
        public Parameter LeftRotation
        {
            get
            {
                return this._leftRotation;
            }
            set
            {
                this._leftRotation = value;
            }
        }

        /// <summary>
        /// Поворот правой балки.
        /// </summary>
        public Parameter RightRotation
        {
            get
            {
                return this._rightRotation;
            }
            set
            {
                this._rightRotation = value;
            }
        }

        /// <summary>
        /// ID исходного профиля для левого бокового ограждения.
        /// </summary>
        public Guid LeftProfileGuid
        {
            get
            {
                return this._leftProfileGuid;
            }
            set
            {
                this._leftProfileGuid = value;
                // The lookup uses the current LeftMaterialName, so the material has to be set
                // before the GUID for the profile to use that material. The result goes through
                // LeftBeamProfile, which recomputes the kind and notifies.
                this.LeftBeamProfile = CatalogLookup.A(this._leftProfileGuid, this.LeftMaterialName, this._modelContext);
            }
        }

        /// <summary>
        /// ID исходного профиля для правого бокового ограждения.
        /// </summary>
        public Guid RightProfileGuid
        {
            get
            {
                return this._rightProfileGuid;
            }
            set
            {
                this._rightProfileGuid = value;
                this.RightBeamProfile = CatalogLookup.A(this._rightProfileGuid, this.RightMaterialName, this._modelContext);
            }
        }

        /// <summary>
        /// Количество участков.
        /// </summary>
        public int StepCount
        {
            get
            {
                return this._stepCount;
            }
            set
            {
                this._stepCount = value;
            }
        }

        /// <summary>
        /// Тип лестницы.
        /// </summary>
        public Scheme LowerPartKind
        {
            get
            {
                if (this._stairCases.Count > 0)
                {
                    // Only the first flight's kind is exposed; the other flights are set to
                    // Scheme.Beta when ResizeStairCases creates them.
                    return this._stairCases[0].FavoriteKind();
                }
                // Falls back to Scheme.Beta when there are no flights; in that case the setter
                // does nothing.
                return Scheme.Beta;
            }
            set
            {
                if (this._stairCases.Count > 0)
                {
                    this._stairCases[0].SetFavoriteKind(value);
                }
            }
        }

        /// <summary>
        /// Вид лестницы; задаёт тип первого участка.
        /// </summary>
        public Step StairsKind
        {
            get
            {
                return this._stairsKind;
            }
            set
            {
                this._stairsKind = value;
                // With no flights yet, only the field is stored and no flight's kind changes.
                if (this._stairCases.Count > 0)
                {
                    // Step1 and Step3 give Alpha, Step2 and Step4 give Beta, and Step5 and Step6
                    // give Gamma; any other value leaves the first flight's kind unchanged.
                    switch (this._stairsKind)
                    {
                        case Step.Step1:
                            this._stairCases[0].SetFavoriteKind(Scheme.Alpha);
                            break;
                        case Step.Step2:
                            this._stairCases[0].SetFavoriteKind(Scheme.Beta);
                            break;
                        case Step.Step3:
                            this._stairCases[0].SetFavoriteKind(Scheme.Alpha);
                            break;
                        case Step.Step4:
                            this._stairCases[0].SetFavoriteKind(Scheme.Beta);
                            break;
                        case Step.Step5:
                            this._stairCases[0].SetFavoriteKind(Scheme.Gamma);
                            break;
                        case Step.Step6:
                            this._stairCases[0].SetFavoriteKind(Scheme.Gamma);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Число участков лестницы; задаёт список участков и промежуточных площадок.
        /// </summary>
        public Parameter ConstructionHeight
        {
            get
            {
                return this._constructionHeight;
            }
            set
            {
                // A null value is replaced by a new Parameter holding 1.
                this._constructionHeight = value ?? new Parameter(1);
                int count = global::App.Controls.ParameterExtensions.GetIntValue(this._constructionHeight);
                // A count of 0 or less is corrected in place: CopyFrom writes 1 into the stored
                // parameter object, so it reads 1 afterwards.
                if (count < 1)
                {
                    global::App.Controls.ParameterExtensions.CopyFrom(this._constructionHeight, new Parameter(1));
                    count = 1;
                }
                // For example, a count of 3 resizes the list to three flights and then to two
                // Tertiary platforms, and only after both changes is the notifier called.
                this.ResizeStairCases(count);
                this.UpdateIntermediatePlatforms(count);
                this._changeNotifier.A(this, new OptionalRule());
            }
        }

        /// <summary>
        /// Максимальная высота.
        /// </summary>
        public Parameter MaximumHeight
        {
            get
            {
                return this._maximumHeight;
            }
            set
            {
                this._maximumHeight = value;
            }
        }

        /// <summary>
        /// Автоматическое вычисление высоты лестницы.
        /// </summary>
        public bool IsAutoStaircaseHeight
        {
            get
            {
                return this._isAutoStaircaseHeight;
            }
            set
            {
                this._isAutoStaircaseHeight = value;
            }
        }

        /// <summary>
        /// Автоматическое вычисление высоты ступени.
        /// </summary>
        public bool IsAutoRiserHeight
        {
            get
            {
                return this._isAutoRiserHeight;
            }
            set
            {
                this._isAutoRiserHeight = value;
            }
        }

        /// <summary>
        /// Угол наклона лестницы.
        /// </summary>
        public Parameter Gradient
        {
            get
            {
                return this._gradient;
            }
            set
            {
                this._gradient = value;
            }
        }

        /// <summary>
        /// Первая площадка основного уровня.
        /// </summary>
        public StairPlatformSettings FirstLeftPlatform
        {
            get
            {
                // First throws InvalidOperationException when no Primary platform exists;
                // InitializeDefaults adds one.
                return this.Platforms.First(p => p.Insert == Tier.Primary);
            }
        }

        /// <summary>
        /// Первая площадка второго уровня.
        /// </summary>
        public StairPlatformSettings FirstRightPlatform
        {
            get
            {
                // Throws the same way when there is no Secondary platform.
                return this.Platforms.First(p => p.Insert == Tier.Secondary);
            }
        }

        /// <summary>
        /// Параметры площадочной сетки.
        /// </summary>
        public GridVariables GridVariables
        {
            get
            {
                return this._gridVariables;
            }
            set
            {
                this._gridVariables = value;
            }
        }

        /// <summary>
        /// Участки лестницы.
        /// </summary>
        public IEnumerable<StaircaseFavoriteState> StairCases
        {
            get
            {
                return this._stairCases;
            }
        }

        /// <summary>
        /// Площадки лестницы.
        /// </summary>
        public IEnumerable<StairPlatformSettings> Platforms
        {
            get
            {
                return this._platforms;
            }
        }

        /// <summary>
        /// Основные параметры прямой лестницы; список площадок; список участков.
        /// </summary>
        public StraightStairs(ModelContext sourceDocument, ChangeNotifier changeNotifier)
        {
            this._modelContext = sourceDocument;
            this._changeNotifier = changeNotifier;
            this._stairCases = new List<StaircaseFavoriteState>();
            this._platforms = new List<StairPlatformSettings>();
            // Leaves one flight and a Primary and a Secondary platform, so the accessors and
            // AssignPlatformValues have data straight after construction.
            this.InitializeDefaults();
        }

        /// <summary>
        /// Конструктор объекта "прямая лестница" с копированием параметров существующей лестницы.
        /// </summary>
        public StraightStairs(StraightStairs sourceStairs, ModelContext sourceDocument, ChangeNotifier changeNotifier) : this(sourceDocument, changeNotifier)
        {
            // Discards the defaults built by the chained constructor. Each flight is rebuilt with
            // this instance as owner and this notifier, then filled from the source flight.
            this._stairCases.Clear();
            foreach (StaircaseFavoriteState sourceCase in sourceStairs.StairCases)
            {
                StaircaseFavoriteState stairCase = new StaircaseFavoriteState(this._changeNotifier, this);
                stairCase.CopyFrom(sourceCase);
                this._stairCases.Add(stairCase);
            }
            this._platforms.Clear();
            foreach (StairPlatformSettings sourcePlatform in sourceStairs.Platforms)
            {
                StairPlatformSettings platform = new StairPlatformSettings();
                platform.CopyFrom(sourcePlatform);
                this._platforms.Add(platform);
            }
            // These run after the flights are copied so that they act on the copied first flight;
            // StairsKind can overwrite the kind that LowerPartKind just set, according to its
            // mapping.
            this.LowerPartKind = sourceStairs.LowerPartKind;
            this.StairsKind = sourceStairs.StairsKind;
            // The setter resizes the flights and Tertiary platforms to this count, so the copied
            // lists are padded or trimmed if the count differs from the number of source flights.
            this.ConstructionHeight = sourceStairs.ConstructionHeight;
            this.StepCount = sourceStairs.StepCount;
            this.MaximumHeight = sourceStairs.MaximumHeight;
            this.IsAutoStaircaseHeight = sourceStairs.IsAutoStaircaseHeight;
            this.IsAutoRiserHeight = sourceStairs.IsAutoRiserHeight;
            this.RightFrame = sourceStairs.RightFrame;
            this.LeftFrame = sourceStairs.LeftFrame;
            // GUIDs go into the fields so that the property setters do not run a lookup; the kinds
            // are copied from the source rather than recomputed from the profiles.
            this._leftProfileGuid = sourceStairs.LeftProfileGuid;
            this._rightProfileGuid = sourceStairs.RightProfileGuid;
            this.LeftBeamKind = sourceStairs.LeftBeamKind;
            this.RightBeamKind = sourceStairs.RightBeamKind;
            this.IsLeftEnabled = sourceStairs.IsLeftEnabled;
            this.IsRightEnabled = sourceStairs.IsRightEnabled;
            // At this point LeftMaterialName still holds the value from the field initializer,
            // because the material is copied only afterwards; the LeftMaterialName setter then
            // passes the copied name to the profile resolved here.
            this._leftBeamProfile = CatalogLookup.A(this._leftProfileGuid, this.LeftMaterialName, this._modelContext);
            this._rightBeamProfile = CatalogLookup.A(this._rightProfileGuid, this.RightMaterialName, this._modelContext);
            this.FramesEqual = sourceStairs.FramesEqual;
            this.LeftMaterialName = sourceStairs.LeftMaterialName;
            this.RightMaterialName = sourceStairs.RightMaterialName;
            this.RightRotation = sourceStairs.RightRotation;
            this.LeftRotation = sourceStairs.LeftRotation;
            // Gradient gets a new Parameter built from the source's numeric value.
            this.Gradient = new Parameter(global::App.Controls.ParameterExtensions.GetDoubleValue(sourceStairs.Gradient));
            // Replaces the GridVariables created by InitializeDefaults and then copies the
            // source's values into it.
            this.GridVariables = new GridVariables();
            this.GridVariables.CopyFrom(sourceStairs.GridVariables);
        }

        /// <summary>
        /// Копирование параметров существующей лестницы.
        /// </summary>
        public void CopyFrom(StraightStairs sourceStairs)
        {
            // A null source leaves every value unchanged.
            if (sourceStairs == null)
            {
                return;
            }
            this._stairCases.Clear();
            foreach (StaircaseFavoriteState sourceCase in sourceStairs.StairCases)
            {
                StaircaseFavoriteState stairCase = new StaircaseFavoriteState(this._changeNotifier, this);
                stairCase.CopyFrom(sourceCase);
                this._stairCases.Add(stairCase);
            }
            this._platforms.Clear();
            foreach (StairPlatformSettings sourcePlatform in sourceStairs.Platforms)
            {
                StairPlatformSettings platform = new StairPlatformSettings();
                platform.CopyFrom(sourcePlatform);
                this._platforms.Add(platform);
            }
            this.LowerPartKind = sourceStairs.LowerPartKind;
            this.StairsKind = sourceStairs.StairsKind;
            // Unlike the copying constructor, StepCount is set before ConstructionHeight; neither
            // setter reads the other, so the order does not change the result.
            this.StepCount = sourceStairs.StepCount;
            this.ConstructionHeight = sourceStairs.ConstructionHeight;
            this.MaximumHeight = sourceStairs.MaximumHeight;
            this.IsAutoStaircaseHeight = sourceStairs.IsAutoStaircaseHeight;
            this.IsAutoRiserHeight = sourceStairs.IsAutoRiserHeight;
            this.RightFrame = sourceStairs.RightFrame;
            this.LeftFrame = sourceStairs.LeftFrame;
            this._leftProfileGuid = sourceStairs.LeftProfileGuid;
            this._rightProfileGuid = sourceStairs.RightProfileGuid;
            this.LeftBeamKind = sourceStairs.LeftBeamKind;
            this.RightBeamKind = sourceStairs.RightBeamKind;
            this.IsLeftEnabled = sourceStairs.IsLeftEnabled;
            this.IsRightEnabled = sourceStairs.IsRightEnabled;
            this._leftBeamProfile = CatalogLookup.A(this._leftProfileGuid, this.LeftMaterialName, this._modelContext);
            this._rightBeamProfile = CatalogLookup.A(this._rightProfileGuid, this.RightMaterialName, this._modelContext);
            this.FramesEqual = sourceStairs.FramesEqual;
            this.LeftMaterialName = sourceStairs.LeftMaterialName;
            this.RightMaterialName = sourceStairs.RightMaterialName;
            this.RightRotation = sourceStairs.RightRotation;
            this.LeftRotation = sourceStairs.LeftRotation;
            this.Gradient = new Parameter(global::App.Controls.ParameterExtensions.GetDoubleValue(sourceStairs.Gradient));
            // Reuses the existing GridVariables instance instead of creating a new one.
            this.GridVariables.CopyFrom(sourceStairs.GridVariables);
        }

        /// <summary>
        /// Значения по умолчанию: один участок, нижняя и верхняя площадки.
        /// </summary>
        private void InitializeDefaults()
        {
            // The flight list is still empty here, so only the field is stored; the flight added
            // below keeps the kind its constructor gives it.
            this.StairsKind = Step.Step3;
            this.StepCount = 1;
            // new Guid(string) throws FormatException if the string is not a valid GUID.
            Guid defaultProfileGuid = new Guid(StringTable.LazyString78());
            this._leftProfileGuid = defaultProfileGuid;
            this._rightProfileGuid = defaultProfileGuid;
            // Profiles are written to the fields without going through the setters, so the kinds
            // are set explicitly below instead of being derived by GetBeamKind.
            this._leftBeamProfile = CatalogLookup.A(this._leftProfileGuid, this.LeftMaterialName, this._modelContext);
            this._rightBeamProfile = CatalogLookup.A(this._rightProfileGuid, this.RightMaterialName, this._modelContext);
            this.LeftBeamKind = Stage.One;
            this.RightBeamKind = Stage.One;
            this.RightFrame = new Parameter(0);
            this.LeftFrame = new Parameter(0);
            this.FramesEqual = true;
            this.IsLeftEnabled = true;
            this.IsRightEnabled = true;
            this.RightRotation = new Parameter(180);
            this.LeftRotation = new Parameter(0);
            this.Gradient = new Parameter(170d);
            this.IsAutoRiserHeight = true;
            this.IsAutoStaircaseHeight = true;
            this.GridVariables = new GridVariables();
            this._stairCases.Clear();
            // One flight matches the default ConstructionHeight of 1, and a single flight needs no
            // Tertiary platform.
            this._stairCases.Add(new StaircaseFavoriteState(this._changeNotifier, this));
            this._platforms.Clear();
            StairPlatformSettings primaryPlatform = new StairPlatformSettings
            {
                Shape = ProfileShape.Rectangle,
                Insert = Tier.Primary,
                IsMirrored = false,
                RotationDirection = Side.Left,
                Length = new Parameter(400),
                Width = new Parameter(1000),
                Material = StringTable.LazyString85()
            };
            this._platforms.Add(primaryPlatform);
            StairPlatformSettings secondaryPlatform = new StairPlatformSettings
            {
                Shape = ProfileShape.Rectangle,
                Insert = Tier.Secondary,
                IsMirrored = false,
                RotationDirection = Side.Left,
                Length = new Parameter(1000),
                Width = new Parameter(1000),
                Material = StringTable.LazyString85()
            };
            this._platforms.Add(secondaryPlatform);
        }

        /// <summary>
        /// Приведение числа участков к заданному.
        /// </summary>
        private void ResizeStairCases(int count)
        {
            // Growing from 1 flight to 3 adds two flights, each copied from flight 0 and then set
            // to Scheme.Beta, so only the first flight keeps its own kind.
            if (count > this._stairCases.Count)
            {
                for (int i = this._stairCases.Count; i < count; i++)
                {
                    StaircaseFavoriteState stairCase = new StaircaseFavoriteState(this._changeNotifier, this);
                    // When the list is empty, the new flight keeps its constructor defaults.
                    if (this._stairCases.Count > 0)
                    {
                        stairCase.CopyFrom(this._stairCases[0]);
                        stairCase.SetFavoriteKind(Scheme.Beta);
                    }
                    this._stairCases.Add(stairCase);
                }
                return;
            }
            if (count < this._stairCases.Count)
            {
                // Shrinking removes flights from the end, so flight 0 and the lower flights keep
                // their settings.
                this._stairCases.RemoveRange(count, this._stairCases.Count - count);
            }
        }

        /// <summary>
        /// Назначение участкам начальной и конечной площадок.
        /// </summary>
        public void AssignPlatformValues()
        {
            // Needs at least one flight and the two end platforms; otherwise nothing is assigned.
            if (this._stairCases.Count <= 0 || this._platforms.Count < 2)
            {
                return;
            }
            // The first flight starts at the Secondary platform and the last flight ends at the
            // Primary platform.
            StairPlatformSettings startPlatform = this._platforms.First(p => p.Insert == Tier.Secondary);
            StairPlatformSettings endPlatform = this._platforms.First(p => p.Insert == Tier.Primary);
            // Tertiary platforms in list order; flight i lies between intermediate i − 1 below and
            // intermediate i above.
            List<StairPlatformSettings> intermediatePlatforms = this._platforms.Where(p => p.Insert == Tier.Tertiary).ToList();
            // With 3 flights and 2 intermediates: flight 0 gets Secondary to intermediate 0,
            // flight 1 gets intermediate 0 to intermediate 1, and flight 2 gets intermediate 1 to
            // Primary.
            for (int i = 0; i < this._stairCases.Count; i++)
            {
                StairPlatformSettings lower = null;
                StairPlatformSettings upper = null;
                if (i == 0 && this._stairCases.Count == 1)
                {
                    lower = startPlatform;
                    upper = endPlatform;
                }
                else if (i == 0 && this._stairCases.Count > 1)
                {
                    lower = startPlatform;
                    if (0 < intermediatePlatforms.Count)
                    {
                        upper = intermediatePlatforms[0];
                    }
                    else
                    {
                        // Each warning branch logs the flight index and skips that flight, which
                        // keeps its earlier platform values.
                        this._logger.Warn(StringTable.LazyString625(), i);
                        continue;
                    }
                }
                else if (0 < i && i < this._stairCases.Count - 1)
                {
                    if (i - 1 < intermediatePlatforms.Count)
                    {
                        lower = intermediatePlatforms[i - 1];
                    }
                    else
                    {
                        this._logger.Warn(StringTable.LazyString626(), i);
                        continue;
                    }
                    if (i < intermediatePlatforms.Count)
                    {
                        upper = intermediatePlatforms[i];
                    }
                    else
                    {
                        this._logger.Warn(StringTable.LazyString627(), i);
                        continue;
                    }
                }
                else if (i == this._stairCases.Count - 1 && i > 0)
                {
                    if (i - 1 < intermediatePlatforms.Count)
                    {
                        lower = intermediatePlatforms[i - 1];
                    }
                    else
                    {
                        this._logger.Warn(StringTable.LazyString628(), i);
                        continue;
                    }
                    upper = endPlatform;
                }
                // ApplyCalculation takes the upper platform first and the lower platform second.
                this._stairCases[i].ApplyCalculation(upper, lower);
            }
        }

        /// <summary>
        /// Приведение числа промежуточных площадок к числу участков.
        /// </summary>
        private void UpdateIntermediatePlatforms(int count)
        {
            // The number of Tertiary platforms needed is the number of flights minus one; for
            // example 3 flights need 2, and 1 flight needs none.
            int required = count - 1;
            int existing = this._platforms.Count(p => p.Insert == Tier.Tertiary);
            if (required > existing)
            {
                for (int i = existing; i < required; i++)
                {
                    StairPlatformSettings platform = new StairPlatformSettings
                    {
                        Shape = ProfileShape.Rectangle,
                        Insert = Tier.Tertiary,
                        IsMirrored = true,
                        RotationDirection = Side.Left,
                        Length = new Parameter(1000),
                        Width = new Parameter(1000),
                        Depth = new Parameter(500),
                        Material = StringTable.LazyString85()
                    };
                    this._platforms.Add(platform);
                }
                return;
            }
            if (required < existing)
            {
                int excess = existing - required;
                for (int i = 0; i < excess; i++)
                {
                    // Each pass removes the last Tertiary platform, so surplus is taken from the
                    // end and the earlier intermediates keep their settings.
                    StairPlatformSettings platform = this._platforms.LastOrDefault(p => p.Insert == Tier.Tertiary);
                    if (platform != null)
                    {
                        this._platforms.Remove(platform);
                    }
                }
            }
        }

        /// <summary>
        /// Набор признаков, поддерживаемых лестницей.
        /// </summary>
        public Options GetOptionFlags(StraightStairs stairs)
        {
            // Returns the same fixed combination of flags on every call.
            return Options.Bit0 | Options.Bit1 | Options.Bit2 | Options.Bit3 | Options.Bit4 | Options.Bit5 | Options.Bit6 | Options.Bit13;
        }

        /// <summary>
        /// Изменение параметра с уведомлением об изменении.
        /// </summary>
        public void ApplyParameterChange(Parameter value, Action<Parameter> apply)
        {
            // The caller's action writes the value first, and then a GammaRule is sent, the same
            // rule the frame setters send.
            apply(value);
            this._changeNotifier?.A(this, new GammaRule());
        }

        private void UpdateLeftBeamKind()
        {
            this.LeftBeamKind = this.GetBeamKind(this.LeftBeamProfile);
        }

        private void UpdateRightBeamKind()
        {
            this.RightBeamKind = this.GetBeamKind(this.RightBeamProfile);
        }

        private Stage GetBeamKind(Dimension profile)
        {
            // Channels and tubes map to Stage.Two, the I-beam maps to Stage.Three, and angles and
            // strips map to Stage.One.
            DescriptionType type = profile.A().Description.Type;
            if (type == DescriptionType.BentChannel || type == DescriptionType.Channel || type == DescriptionType.SquareTube || type == DescriptionType.RectangularTube)
            {
                return Stage.Two;
            }
            if (type == DescriptionType.IBeam)
            {
                return Stage.Three;
            }
            if (type == DescriptionType.EqualAngle || type == DescriptionType.Strip || type == DescriptionType.Angle)
            {
                return Stage.One;
            }
            // Any other section type gives Stage.Four.
            return Stage.Four;
        }

        /// <summary>
        /// Параметры лестницы из избранного в панели быстрого доступа.
        /// </summary>
        public void ApplyPayload(StraightStairsFavoriteItemPayload straightStairsFavoriteItemPayload)
        {
            if (straightStairsFavoriteItemPayload == null)
            {
                return;
            }
            // Cases come before platforms because setting ConstructionHeight in ApplyStairCases
            // creates the Tertiary platforms that ApplyPlatforms then fills.
            this.ApplyMainParameters(straightStairsFavoriteItemPayload);
            this.ApplyStairCases(straightStairsFavoriteItemPayload);
            this.ApplyPlatforms(straightStairsFavoriteItemPayload);
        }

        /// <summary>
        /// Параметры лестницы из избранного в панели быстрого доступа.
        /// </summary>
        private void ApplyMainParameters(StraightStairsFavoriteItemPayload q)
        {
            this.IsLeftEnabled = q.InsertLeftFrame;
            this.IsRightEnabled = q.InsertRightFrame;
            // Materials are set before the profile GUIDs so that the lookups run by the GUID
            // setters use the new material names.
            this.LeftMaterialName = q.LeftBeamMaterial;
            this.RightMaterialName = q.RightBeamMaterial;
            this.LeftProfileGuid = q.LeftBeamProfileGuid;
            this.RightProfileGuid = q.RightBeamProfileGuid;
            this.FramesEqual = q.FramesEqual;
            this.StepCount = q.StairsLowerPartType;
            this.StairsKind = q.InsertPoint;
            this.IsAutoStaircaseHeight = q.IsAutomaticStaircaseHeightCalculation;
            this.IsAutoRiserHeight = q.IsAutomaticRiserHeightCalculation;
            this.Gradient = new Parameter(q.Gradient);
            this.RightFrame = new Parameter(q.LeftGap);
            this.LeftFrame = new Parameter(q.RightGap);
            this.RightRotation = new Parameter(q.RotationBeamL);
            this.LeftRotation = new Parameter(q.RotationBeamR);
            this.MaximumHeight = new Parameter(q.ConstructionHeight);
            // Without grid variables in the payload, the current ones are kept.
            if (q.PlatformGridVariables != null)
            {
                this.GridVariables.LoadFromFavorite(q.PlatformGridVariables);
            }
        }

        /// <summary>
        /// Параметры участков из избранного в панели быстрого доступа.
        /// </summary>
        private void ApplyStairCases(StraightStairsFavoriteItemPayload straightStairsFavoriteItemPayload)
        {
            if (straightStairsFavoriteItemPayload.StairsCases == null || straightStairsFavoriteItemPayload.StairsCases.Count == 0)
            {
                return;
            }
            // Setting the count first resizes the flights and the Tertiary platforms, so every
            // payload index has a flight to load into.
            this.ConstructionHeight = new Parameter(straightStairsFavoriteItemPayload.StairsCases.Count);
            for (int i = 0; i < straightStairsFavoriteItemPayload.StairsCases.Count; i++)
            {
                StaircaseFavoriteState stairCase = this.StairCases.ElementAtOrDefault(i);
                // ElementAtOrDefault returns null when the index has no flight, and that entry is
                // then skipped.
                stairCase?.LoadFromPayload(straightStairsFavoriteItemPayload.StairsCases[i], straightStairsFavoriteItemPayload.FramesEqual);
            }
        }

        /// <summary>
        /// Параметры площадок из избранного в панели быстрого доступа.
        /// </summary>
        private void ApplyPlatforms(StraightStairsFavoriteItemPayload straightStairsFavoriteItemPayload)
        {
            if (straightStairsFavoriteItemPayload.Platforms == null || straightStairsFavoriteItemPayload.Platforms.Count == 0)
            {
                return;
            }
            // Entries already processed, used to count how many of each platform type came before
            // the current entry.
            List<StaircasePlatformFavoriteItemPayload> loadedPlatforms = new List<StaircasePlatformFavoriteItemPayload>();
            foreach (StaircasePlatformFavoriteItemPayload platform in straightStairsFavoriteItemPayload.Platforms)
            {
                // The n-th payload entry of a type is loaded into the n-th platform of that type.
                int typeIndex = loadedPlatforms.Count(lp => lp.Type == platform.Type);
                loadedPlatforms.Add(platform);
                // For example, the types Primary, Tertiary, Tertiary give indexes 0, 0, 1. An
                // entry beyond the existing platforms of its type finds no match and is ignored.
                StairPlatformSettings stairsPlatform = this.Platforms.Where(sp => sp.Insert == platform.Type).ElementAtOrDefault(typeIndex);
                stairsPlatform?.LoadFromPayload(platform);
            }
        }

        // The letter accessors the builders call: the properties above in the order they are declared
        // (A = IsLeftEnabled, a = IsRightEnabled, B, b, C, c, D, d, E, e, F, f, G, g, H, h, I, i, J, j, K, k, L).
        public bool A() => this.IsLeftEnabled;

        public bool a() => this.IsRightEnabled;

        public string B() => this.LeftMaterialName;

        public string b() => this.RightMaterialName;

        public Parameter C() => this.LeftFrame;

        public Parameter c() => this.RightFrame;

        public Dimension D() => this.LeftBeamProfile;

        public Dimension d() => this.RightBeamProfile;

        public Stage E() => this.LeftBeamKind;

        public Stage e() => this.RightBeamKind;

        /// <summary>
        /// f returns LeftRotation and G returns RightRotation.
        /// </summary>
        public Parameter f() => this.LeftRotation;

        public Parameter G() => this.RightRotation;

        /// <summary>
        /// h returns StepCount, which ApplyMainParameters loads from the payload's
        /// StairsLowerPartType; the flight count is held by ConstructionHeight.
        /// </summary>
        public int h() => this.StepCount;

        public Step i() => this.StairsKind;

        public Parameter L() => this.Gradient;
    }
}
