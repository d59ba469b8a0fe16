/*
 * Holds a set of editable connection parameters and keeps the dependent dimensions consistent,
 * notifying bound views through INotifyPropertyChanged. Setters store a value only when it differs
 * (doubles by more than 0.001), may recompute derived values, and then raise PropertyChanged with
 * a name taken from StringTable. Mode, Kind and several dimension setters go through AdjustGap and
 * AdjustRodsData. AdjustGap derives Gap from Spacing, and AdjustRodsData derives Height, and for
 * one kind Spacing, from Inset, Span, Extent, Bias, Gap and Limit. Three private flags are shared
 * across these calls: two keep the recalculations from re-entering each other, and one silences
 * notifications while a mode change is applied.
 */
using System;
using Styles = h;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using a;
using App.Strings;
using ParameterDialogs;

namespace RodConnections
{
    /// <summary>
    /// Derived values are recomputed only through the setters. Writing backing fields directly, as
    /// Clone does, skips every recalculation and every notification.
    /// </summary>
    public class DisplayModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Subscriber lists for the two events. Clone does not copy them, so a clone starts with no
        /// subscribers.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;
        private EventHandler<ElementKind> _kindChanged;
        /// <summary>
        ///     Событие срабатывает при изменении любого параметра
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => _propertyChanged += value;
            remove => _propertyChanged -= value;
        }

        /// <summary>
        /// Raised by the Kind setter with the new kind on every assignment, including one that
        /// repeats the current kind. It is the only notification Kind gives, because the Kind
        /// setter never calls OnPropertyChanged.
        /// </summary>
        public event EventHandler<ElementKind> KindChanged
        {
            add => _kindChanged += value;
            remove => _kindChanged -= value;
        }

        /// <summary>
        /// Returns without raising anything while _ignorePropertyChanged is set, so changes made
        /// inside ApplyMode are not announced one by one. The name would default to the caller's
        /// member name, but every setter here passes a StringTable string instead.
        /// </summary>
        internal virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (_ignorePropertyChanged)
                return;
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Set while AdjustRodsData writes Height and Spacing, so that no setter it triggers can
        /// start a nested pass.
        /// </summary>
        private bool _ignoreArticleTypeChanged;
        /// <summary>
        /// Set only inside ApplyMode, to mute OnPropertyChanged.
        /// </summary>
        private bool _ignorePropertyChanged;
        /// <summary>
        /// While set, the Gap setter stores its value without calling AdjustRodsData. This keeps a
        /// Gap derived from Spacing from feeding back into Spacing.
        /// </summary>
        private bool _ignoreSetRodSetType;
        private int _itemCount;
        private Category _mode;
        private string _title = StringTable.GetString86();
        private ElementKind _kind = ElementKind.StrigelyazheniyaObvyazkoyAnonorsalnymiErgonimicheskimiHomutami;
        private string _label = StringTable.GetString86();
        private string _status = StringTable.GetString78();
        /// <summary>
        /// Starting values are set independently of each other; Height and Spacing are recomputed
        /// only once a setter calls AdjustRodsData. For example, with these defaults GroupA yields
        /// Height 4*30 + 2*60 + 10 = 250 and Spacing 2*35 = 70.
        /// </summary>
        private int _columns = 4;
        private double _width = 16;
        private double _height = 70;
        private double _spacing = 80;
        private double _radius = 80;
        private double _margin = 20;
        private double _offset = 17;
        private double _span = 60;
        private double _inset = 30;
        private double _extent = 60;
        private double _gap = 35;
        private double _limit = 60;
        private double _bias = 10;
        private bool _isEnabled = true;
        private bool _isVisible = true;
        private string _caption = StringTable.GetString87();
        private double _weightByRods;

        /// <summary>
        /// Applies a new mode with notifications muted. Columns becomes 4 for the default Category
        /// value and 8 for any other, then Gap and the dimensions are recomputed for that mode. The
        /// Mode setter raises its own notification after this returns, so listeners see one change
        /// rather than one per derived value.
        /// </summary>
        private void ApplyMode(Category mode)
        {
            _ignoreSetRodSetType = true;
            _ignorePropertyChanged = true;

            try
            {
                Columns = mode == default(Category) ? 4 : 8;
            }
            finally
            {
                _ignoreSetRodSetType = false;
                // Gap is derived before AdjustRodsData runs because the Spacing formulas there
                // read Gap. In GroupC, Spacing 80 and Limit 60 give Gap (80 - 60)/2 = 10, and
                // Spacing is then rewritten as 2*10 + 60 = 80.
                AdjustGap(mode);
                AdjustRodsData(mode);
                _ignorePropertyChanged = false;
            }
        }

        /// <summary>
        /// Recomputes Height for the given mode, and Spacing as well for the ProsechkiZaSharnirom
        /// kind. Kinds outside both groups, and modes other than GroupA, GroupB and GroupC, leave
        /// both values unchanged.
        /// </summary>
        private void AdjustRodsData(Category mode)
        {
            // Returns at once if a pass is already running, so setters called from inside cannot
            // start another one.
            if (_ignoreArticleTypeChanged)
                return;
            _ignoreArticleTypeChanged = true;
            try
            {
                if (IsProsechkiOrSharnir(_kind))
                {
                    switch (mode)
                    {
                        case Category.GroupA:
                            // GroupA with the defaults gives Height 4*30 + 2*60 + 10 = 250 and
                            // Spacing 2*35 = 70. The Spacing setter then rederives Gap as 70/2 =
                            // 35, which equals the old Gap, so the chain stops there.
                            Height = 4 * Inset + 2 * Span + Bias;
                            Spacing = 2 * Gap;
                            break;
                        case Category.GroupB:
                            // GroupB adds four Extent lengths; with the defaults, 120 + 240 + 120
                            // + 10 = 490.
                            Height = 4 * Inset + 4 * Extent + 2 * Span + Bias;
                            Spacing = 2 * Gap;
                            break;
                        case Category.GroupC:
                            Height = 4 * Inset + 2 * Span + Bias;
                            // GroupC widens Spacing by Limit: 2*35 + 60 = 130. AdjustGap in this
                            // mode subtracts Limit again, (130 - 60)/2 = 35, so Gap and Spacing
                            // stay in step.
                            Spacing = 2 * Gap + Limit;
                            break;
                    }
                }
                else if (IsStrigelyazheniya(_kind))
                {
                    // For this group only Height is derived. Spacing stays an independent input
                    // whose changes update Gap through the Spacing setter.
                    switch (mode)
                    {
                        case Category.GroupA:
                        case Category.GroupC:
                            Height = 4 * Inset + 2 * Span + Bias;
                            break;
                        case Category.GroupB:
                            Height = 4 * Inset + 4 * Extent + 2 * Span + Bias;
                            break;
                    }
                }
            }
            finally
            {
                _ignoreArticleTypeChanged = false;
            }
        }

        /// <summary>
        /// Derives Gap from Spacing: half of Spacing, or in GroupC half of what remains after
        /// subtracting Limit. The flag stops the Gap setter from calling AdjustRodsData, which
        /// would otherwise rewrite Spacing from the new Gap.
        /// </summary>
        private void AdjustGap(Category mode)
        {
            _ignoreSetRodSetType = true;

            try
            {
                if (mode == Category.GroupC)
                    Gap = (Spacing - Limit) / 2;
                else
                    Gap = Spacing / 2;
            }
            finally
            {
                _ignoreSetRodSetType = false;
            }
        }

        /// <summary>
        /// Properties like this one only store and notify; they feed no derived value.
        /// </summary>
        public int ItemCount
        {
            get => _itemCount;
            set
            {
                if (_itemCount == value)
                    return;
                _itemCount = value;
                OnPropertyChanged(StringTable.GetString55());
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                if (_title == value)
                    return;
                _title = value;
                OnPropertyChanged(StringTable.GetString56());
            }
        }

        /// <summary>
        /// Assigning the current mode does nothing, so ApplyMode, including its Columns reset, runs
        /// only on a real change.
        /// </summary>
        public Category Mode
        {
            get => _mode;
            set
            {
                if (_mode == value)
                    return;
                // The field is stored before ApplyMode so that nested setters that read _mode,
                // such as Spacing's call to AdjustGap, use the new mode.
                _mode = value;
                ApplyMode(value);
                OnPropertyChanged(StringTable.GetString57());
            }
        }

        public ElementKind Kind
        {
            get => _kind;
            set
            {
                // Only kinds accepted by IsStrigelyazheniya or IsProsechkiOrSharnir pass this
                // check. Any other value throws before the field changes, leaving the model as it
                // was.
                if (!IsKindCorrect(value))
                    throw new ArgumentException(string.Format(StringTable.GetString58(), value));
                _kind = value;
                // Same order as ApplyMode: Gap from Spacing first, then Height and Spacing from
                // the new kind's formulas. Switching to ProsechkiZaSharnirom is what makes Spacing
                // start following Gap.
                AdjustGap(_mode);
                AdjustRodsData(_mode);
                _kindChanged?.Invoke(this, value);
            }
        }

        private static bool IsKindCorrect(ElementKind value)
        {
            return IsStrigelyazheniya(value) || IsProsechkiOrSharnir(value);
        }

        private static bool IsStrigelyazheniya(ElementKind kind)
        {
            return kind == ElementKind.StrigelyazheniyaObvyazkoyAnonorsalnymiErgonimicheskimiHomutami ||
                   kind == ElementKind.StrigelyazheniyaObvyazkoySoOsnovanieyanorsalnymiErgonomichnymiHomutami ||
                   kind == ElementKind.StrigelyazheniyaObvyazkoyAnonormalnymiHomutami;
        }

        /// <summary>
        /// ProsechkiZaSharnirom is the only kind whose recalculation also sets Spacing.
        /// </summary>
        private static bool IsProsechkiOrSharnir(ElementKind kind)
        {
            return kind == ElementKind.ProsechkiZaSharnirom;
        }

        /// <summary>The connection's name and kind as the table command names the connections it applies (the part's abbreviation, the mode).</summary>
        public string GetConnectionName() => Label;

        public Category GetConnectionCategory() => Mode;

        public string Label
        {
            get => _label;
            set
            {
                if (_label == value)
                    return;
                _label = value;
                OnPropertyChanged(StringTable.GetString59());
            }
        }

        /// <summary>
        /// Status selects the codes returned by ResolveKindCode and ResolveLevel. Its initial
        /// string maps to Rod in both.
        /// </summary>
        public string Status
        {
            get => _status;
            set
            {
                if (_status == value)
                    return;

                _status = value;
                OnPropertyChanged(StringTable.GetString60());
            }
        }

        /// <summary>
        /// ApplyMode also writes this value (4 or 8), so a value set here is replaced on the next
        /// mode change.
        /// </summary>
        public int Columns
        {
            get => _columns;
            set
            {
                if (_columns == value)
                    return;
                _columns = value;
                OnPropertyChanged(StringTable.GetString61());
            }
        }

        /// <summary>
        /// Width enters no formula directly; it picks Extent in steps: up to 16 gives 50, up to 20
        /// gives 70, and above 20 gives 80. Because Extent's setter reruns AdjustRodsData, Width 18
        /// in GroupB for ProsechkiZaSharnirom gives Height 120 + 280 + 120 + 10 = 530.
        /// </summary>
        public double Width
        {
            get => _width;
            set
            {
                // A value within 0.001 of the stored one counts as equal and is neither stored nor
                // announced. Every double property here uses this tolerance.
                if (Math.Abs(_width - value) < .001)
                    return;
                _width = value;
                if (value <= 16)
                {
                    Extent = 50;
                }
                else if (value <= 20)
                {
                    Extent = 70;
                }
                else
                {
                    Extent = 80;
                }

                // Raised after Extent's notification and any Height change, so listeners see Width
                // last.
                OnPropertyChanged(StringTable.GetString62());
            }
        }

        /// <summary>
        /// AdjustRodsData also writes Height. A value set directly lasts only until the next change
        /// to the mode, the kind, or an input that reruns it (Inset, Span, Extent, Bias, Limit,
        /// Width, or Gap outside AdjustGap).
        /// </summary>
        public double Height
        {
            get => _height;
            set
            {
                if (Math.Abs(_height - value) < .001)
                    return;

                _height = value;
                OnPropertyChanged(StringTable.GetString63());
            }
        }

        /// <summary>
        /// Editing Spacing updates Gap through AdjustGap but leaves Height alone. Gap is written
        /// with the guard flag set, so Spacing is not recomputed from it in return.
        /// </summary>
        public double Spacing
        {
            get => _spacing;
            set
            {
                if (Math.Abs(_spacing - value) < .001)
                    return;

                _spacing = value;
                AdjustGap(_mode);
                OnPropertyChanged(StringTable.GetString64());
            }
        }

        /// <summary>
        /// Radius, Margin and Offset take no part in any recalculation.
        /// </summary>
        public double Radius
        {
            get => _radius;
            set
            {
                if (Math.Abs(_radius - value) < .001)
                    return;
                _radius = value;
                OnPropertyChanged(StringTable.GetString65());
            }
        }

        public double Margin
        {
            get => _margin;
            set
            {
                if (Math.Abs(_margin - value) < .001)
                    return;
                _margin = value;
                OnPropertyChanged(StringTable.GetString66());
            }
        }

        public double Offset
        {
            get => _offset;
            set
            {
                if (Math.Abs(_offset - value) < .001)
                    return;
                _offset = value;
                OnPropertyChanged(StringTable.GetString67());
            }
        }

        /// <summary>
        /// Span, Inset, Extent, Limit and Bias each rerun AdjustRodsData after storing, so Height
        /// follows them at once, and for ProsechkiZaSharnirom so does Spacing.
        /// </summary>
        public double Span
        {
            get => _span;
            set
            {
                if (Math.Abs(_span - value) < .001)
                    return;
                _span = value;
                AdjustRodsData(_mode);
                OnPropertyChanged(StringTable.GetString68());
            }
        }

        public double Inset
        {
            get => _inset;
            set
            {
                if (Math.Abs(_inset - value) < .001)
                    return;

                _inset = value;
                AdjustRodsData(_mode);
                OnPropertyChanged(StringTable.GetString69());
            }
        }

        public double Extent
        {
            get => _extent;
            set
            {
                if (Math.Abs(_extent - value) < .001)
                    return;

                _extent = value;
                AdjustRodsData(_mode);
                OnPropertyChanged(StringTable.GetString70());
            }
        }

        public double Gap
        {
            get => _gap;
            set
            {
                if (Math.Abs(_gap - value) < .001)
                    return;

                _gap = value;
                // A direct edit reruns AdjustRodsData, which in GroupA sets Spacing to 2*Gap. The
                // Spacing setter then derives Gap as Spacing/2, which matches and ends the loop:
                // Gap 40 gives Spacing 80, which gives Gap 40 again.
                if (!_ignoreSetRodSetType)
                    AdjustRodsData(_mode);
                OnPropertyChanged(StringTable.GetString71());
            }
        }

        /// <summary>
        /// In GroupC for ProsechkiZaSharnirom, raising Limit from 60 to 70 with Gap 35 sets Spacing
        /// to 2*35 + 70 = 140.
        /// </summary>
        public double Limit
        {
            get => _limit;
            set
            {
                if (Math.Abs(_limit - value) < .001)
                    return;

                _limit = value;
                AdjustRodsData(_mode);
                OnPropertyChanged(StringTable.GetString72());
            }
        }

        public double Bias
        {
            get => _bias;
            set
            {
                if (Math.Abs(_bias - value) < .001)
                    return;

                _bias = value;
                AdjustRodsData(_mode);
                OnPropertyChanged(StringTable.GetString73());
            }
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value)
                    return;
                _isEnabled = value;
                OnPropertyChanged(StringTable.GetString74());
            }
        }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if (_isVisible == value)
                    return;
                _isVisible = value;
                OnPropertyChanged(StringTable.GetString75());
            }
        }

        public string Caption
        {
            get => _caption;
            set
            {
                if (_caption == value)
                    return;
                _caption = value;
                OnPropertyChanged(StringTable.GetString76());
            }
        }

        public double WeightByRods
        {
            get => _weightByRods;
            set
            {
                if (Math.Abs(_weightByRods - value) < .001)
                    return;
                _weightByRods = value;
                OnPropertyChanged(StringTable.GetString77());
            }
        }

        /// <summary>
        /// Maps the Status text to a code by comparing it with four StringTable strings. The first
        /// two give Rod, the third gives Steel, the fourth gives Timber, and any other text falls
        /// back to Rod.
        /// </summary>
        public Styles.ApplicationHost.DesignationCodeA ResolveKindCode
        {
            get
            {
                if (Status == StringTable.GetString78() || Status == StringTable.GetString79())
                    return Styles.ApplicationHost.DesignationCodeA.Rod;
                if (Status == StringTable.GetString80())
                    return Styles.ApplicationHost.DesignationCodeA.Steel;
                return Status == StringTable.GetString81()
                    ? Styles.ApplicationHost.DesignationCodeA.Timber
                    : Styles.ApplicationHost.DesignationCodeA.Rod;
            }
        }

        /// <summary>
        /// Only the first two strings give Rod; every other status, matched or not, gives Profile.
        /// </summary>
        public Styles.ApplicationHost.DesignationCodeB ResolveLevel
        {
            get
            {
                if (Status == StringTable.GetString78() || Status == StringTable.GetString79())
                {
                    return Styles.ApplicationHost.DesignationCodeB.Rod;
                }
                if (Status == StringTable.GetString80())
                {
                    return Styles.ApplicationHost.DesignationCodeB.Profile;
                }
                return Styles.ApplicationHost.DesignationCodeB.Profile;
            }
        }

        /// <summary>
        /// A fixed code that does not depend on Status.
        /// </summary>
        public Styles.ApplicationHost.DesignationCode DefaultLevel => Styles.ApplicationHost.DesignationCode.Rod;

        /// <summary>
        /// The four totals below only store and notify; nothing in this class computes them.
        /// </summary>
        private double _armaturesWeight;

        public double ArmaturesWeight
        {
            get => _armaturesWeight;
            set
            {
                if (Math.Abs(_armaturesWeight - value) < .001)
                    return;
                _armaturesWeight = value;
                OnPropertyChanged(StringTable.GetString82());
            }
        }

        private double _armaturesNo;

        public double ArmaturesNo
        {
            get => _armaturesNo;
            set
            {
                if (Math.Abs(_armaturesNo - value) < .001)
                    return;
                _armaturesNo = value;
                OnPropertyChanged(StringTable.GetString83());
            }
        }

        private double _armaturesOverall;

        public double ArmaturesOverall
        {
            get => _armaturesOverall;
            set
            {
                if (Math.Abs(_armaturesOverall - value) < .001)
                    return;
                _armaturesOverall = value;
                OnPropertyChanged(StringTable.GetString84());
            }
        }

        private double _armaturesTotal;

        public double ArmaturesTotal
        {
            get => _armaturesTotal;
            set
            {
                if (Math.Abs(_armaturesTotal - value) < .001)
                    return;
                _armaturesTotal = value;
                OnPropertyChanged(StringTable.GetString85());
            }
        }

        /// <summary>
        ///     Просто создать копию объекта
        /// </summary>
        public DisplayModel Clone()
        {
            // Fills the new instance's backing fields directly after its own field initializers
            // have run, so no setter logic or notification runs. The three guard flags are not
            // copied and start cleared.
            var x = new DisplayModel
            {
                _itemCount = _itemCount,
                _title = _title,
                _kind = _kind,
                _label = _label,
                _status = _status,
                _columns = _columns,
                _width = _width,
                _height = _height,
                _spacing = _spacing,
                _radius = _radius,
                _margin = _margin,
                _offset = _offset,
                _span = _span,
                _inset = _inset,
                _extent = _extent,
                _gap = _gap,
                _limit = _limit,
                _bias = _bias,
                _isEnabled = _isEnabled,
                _isVisible = _isVisible,
                _caption = _caption,
                _weightByRods = _weightByRods,
                _mode = _mode,
                _armaturesWeight = _armaturesWeight,
                _armaturesNo = _armaturesNo,
                _armaturesOverall = _armaturesOverall,
                _armaturesTotal = _armaturesTotal
            };

            return x;
        }

        // The setters ConnectionViewModel calls, named as the getters the panels read (lettered in the
        // order the values are declared: C Label, c Status, D Columns, d Width, E Height, e Spacing, F Radius, f Margin,
        // G Offset, g Span, H Inset, h Extent, I Gap, i Limit; checked by the names the panels' fields carry, which are
        // these values' change names: 68, 69, 70, 71, 72, 67, 64, 66): Gap, Span, Inset, Extent.
        public void I(double value) => Gap = value;

        /// <summary>
        /// Goes through the Span setter, which reruns AdjustRodsData.
        /// </summary>
        public void g(double value) => Span = value;

        public void H(double value) => Inset = value;

        public void h(double value) => Extent = value;

        // The builder's names for the part's sums it writes (its parameter names are those these
        // values' changes are told under: 85, 82, 83; the mass the one left, 84).
        public double ProfileRadius => ArmaturesTotal;

        public double ProfileMass => ArmaturesOverall;

        public double ProfileDensity => ArmaturesWeight;

        public double ProfileCoating => ArmaturesNo;

        // The panel's names for the sizes it shows (its fields are named by these sizes' change names: spacing 64,
        // margin 66; the first, read-only, the height worked out from the others).
        public double E() => Height;

        public double e() => Spacing;

        public double f() => Margin;

        public string c() => Status;

        public int D() => Columns;

        public double d() => Width;

        public double G() => Offset;

        public double g() => Span;

        public double H() => Inset;

        public double h() => Extent;

        public double I() => Gap;

        public double i() => Limit;

        // The values the panels' lists set: the standard (a text), the size (a number), the columns (a count).
        public void b(string value) => Status = value;

        /// <summary>
        /// Goes through the Width setter, so it may also change Extent and rerun AdjustRodsData.
        /// </summary>
        public void A(double value) => Width = value;

        /// <summary>
        /// Goes through the Columns setter; the next mode change resets Columns to 4 or 8.
        /// </summary>
        public void a(int value) => Columns = value;
    }
}
