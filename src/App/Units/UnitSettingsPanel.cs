/*
 * Presents the unit, digit and sorting options of one EvaluationSettings object as WPF dependency
 * properties that a view can bind to, and writes the user's choices back. The constructor builds a
 * fixed ComboBoxItem list for each category and tags each item with an enum value or a string. It
 * then selects the item whose tag matches the value currently stored in the settings. The Set
 * methods take the chosen item or digit count and write to the same settings object, either
 * directly or through Apply. They leave the dependency properties unchanged. Property names come
 * from StringTable during static initialization.
 */
namespace App.Units
{
    /// <summary>
    /// Provides five members, 0 to 4, each used as the Tag of one LengthUnits item. The
    /// constructor's First lookup requires the stored length unit to be one of them.
    /// </summary>
    public enum LengthUnitKind
    {
        LengthOption0,
        LengthOption1,
        LengthOption2,
        LengthOption3,
        LengthOption4,
    }

    /// <summary>
    /// Numbering starts at 1, so default(ModeKind), which is 0, is not a named member.
    /// </summary>
    public enum ModeKind
    {
        ModeOption1 = 1,
        ModeOption2 = 2
    }

    /// <summary>
    /// These two values are the Tags of the two SortingDirections items. Any stored sort order
    /// outside them makes the constructor throw.
    /// </summary>
    public enum SortDirectionKind
    {
        SortDirectionOption0,
        SortDirectionOption1
    }

    /// <summary>
    /// Provides three members, each used as the Tag of one WeightUnits item and unboxed again in
    /// SetWeightUnit.
    /// </summary>
    public enum WeightUnitKind
    {
        WeightOption0,
        WeightOption1,
        WeightOption2
    }

    /// <summary>
    /// Provides three members, each used as the Tag of one SurfaceUnits item and matched against
    /// the settings' area unit.
    /// </summary>
    public enum SurfaceUnitKind
    {
        SurfaceOption0,
        SurfaceOption1,
        SurfaceOption2
    }

    public enum ValueKind
    {
        ValueOption0,
        ValueOption1
    }

    public enum ToggleKind
    {
        ToggleOption0,
        ToggleOption1
    }

    /// <summary>
    /// Wraps a single EvaluationSettings instance for the panel's lifetime. Every getter and setter
    /// reads and writes that same instance.
    /// </summary>
    public class UnitSettingsPanel : System.Windows.DependencyObject
    {
        /// <summary>
        /// Names come from StringTable.GetText36 to GetText50, evaluated in field order. WPF
        /// rejects a second registration of the same name on the same owner type, so all fifteen
        /// strings must differ. No metadata is passed, so int properties default to 0 and
        /// reference-type properties default to null.
        /// </summary>
        public static readonly System.Windows.DependencyProperty WeightUnitsProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText36(), typeof(System.Windows.Controls.ComboBoxItem[]), typeof(UnitSettingsPanel));
        public static readonly System.Windows.DependencyProperty SelectedWeightUnitProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText37(), typeof(System.Windows.Controls.ComboBoxItem), typeof(UnitSettingsPanel));

        public static readonly System.Windows.DependencyProperty WeightDecimalDigitsProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText38(), typeof(int), typeof(UnitSettingsPanel));

        public static readonly System.Windows.DependencyProperty LengthUnitsProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText39(), typeof(System.Windows.Controls.ComboBoxItem[]), typeof(UnitSettingsPanel));
        public static readonly System.Windows.DependencyProperty SelectedLengthUnitProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText40(), typeof(System.Windows.Controls.ComboBoxItem), typeof(UnitSettingsPanel));

        public static readonly System.Windows.DependencyProperty LengthDecimalDigitsProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText41(), typeof(int), typeof(UnitSettingsPanel));

        public static readonly System.Windows.DependencyProperty SurfaceUnitsProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText42(), typeof(System.Windows.Controls.ComboBoxItem[]), typeof(UnitSettingsPanel));
        public static readonly System.Windows.DependencyProperty SelectedSurfaceUnitProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText43(), typeof(System.Windows.Controls.ComboBoxItem), typeof(UnitSettingsPanel));

        public static readonly System.Windows.DependencyProperty SurfaceDecimalDigitsProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText44(), typeof(int), typeof(UnitSettingsPanel));

        public static readonly System.Windows.DependencyProperty AngleUnitsProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText45(), typeof(System.Windows.Controls.ComboBoxItem[]), typeof(UnitSettingsPanel));
        public static readonly System.Windows.DependencyProperty AngleDecimalDigitsProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText46(), typeof(int), typeof(UnitSettingsPanel));

        public static readonly System.Windows.DependencyProperty SortingColumnsProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText47(), typeof(System.Windows.Controls.ComboBoxItem[]), typeof(UnitSettingsPanel));
        public static readonly System.Windows.DependencyProperty SelectedSortingColumnProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText48(), typeof(System.Windows.Controls.ComboBoxItem), typeof(UnitSettingsPanel));

        public static readonly System.Windows.DependencyProperty SortingDirectionsProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText49(), typeof(System.Windows.Controls.ComboBoxItem[]), typeof(UnitSettingsPanel));
        public static readonly System.Windows.DependencyProperty SelectedSortingDirectionProperty = System.Windows.DependencyProperty.Register(App.Units.Localization.StringTable.GetText50(), typeof(System.Windows.Controls.ComboBoxItem), typeof(UnitSettingsPanel));
        /// <summary>
        /// Assigned once in the constructor; GetSettings returns it and every Set method writes to
        /// it.
        /// </summary>
        private readonly EvaluationSettings settings;
        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> WeightUnits
        {
            // The stored value is a ComboBoxItem[], the registered type, and is read here through
            // IEnumerable. Before any assignment, the null default is replaced by an empty array,
            // so callers can enumerate without a null check.
            get => GetValue(WeightUnitsProperty) as System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> ?? System.Array.Empty<System.Windows.Controls.ComboBoxItem>();

            // SetValue checks the value against the registered type ComboBoxItem[], so only arrays
            // are accepted. The constructor is the only caller here.
            private set => SetValue(WeightUnitsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Windows.Controls.ComboBoxItem SelectedWeightUnit
        {
            // Returns null until something assigns an item, and also if the stored value is not a
            // ComboBoxItem.
            get => GetValue(SelectedWeightUnitProperty) as System.Windows.Controls.ComboBoxItem;

            set => SetValue(SelectedWeightUnitProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public int WeightDecimalDigits
        {
            get
            {
                var number = GetValue(WeightDecimalDigitsProperty);

                // The property is registered as int, so SetValue accepts only ints; the 1 is
                // returned only for a stored value that is not an int.
                return number is int result ? result : 1;
            }

            set => SetValue(WeightDecimalDigitsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> LengthUnits
        {
            // Uses the same empty-array fallback as WeightUnits, so an unset list reads as zero
            // items.
            get => GetValue(LengthUnitsProperty) as System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> ?? System.Array.Empty<System.Windows.Controls.ComboBoxItem>();

            private set => SetValue(LengthUnitsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Windows.Controls.ComboBoxItem SelectedLengthUnit
        {
            get => GetValue(SelectedLengthUnitProperty) as System.Windows.Controls.ComboBoxItem;

            set => SetValue(SelectedLengthUnitProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public int LengthDecimalDigits
        {
            get
            {
                var number = GetValue(LengthDecimalDigitsProperty);

                return number is int result ? result : 1;
            }

            set => SetValue(LengthDecimalDigitsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> SurfaceUnits
        {
            // Uses the same empty-array fallback as WeightUnits.
            get => GetValue(SurfaceUnitsProperty) as System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> ?? System.Array.Empty<System.Windows.Controls.ComboBoxItem>();

            private set => SetValue(SurfaceUnitsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Windows.Controls.ComboBoxItem SelectedSurfaceUnit
        {
            get => GetValue(SelectedSurfaceUnitProperty) as System.Windows.Controls.ComboBoxItem;

            set => SetValue(SelectedSurfaceUnitProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public int SurfaceDecimalDigits
        {
            get
            {
                var number = GetValue(SurfaceDecimalDigitsProperty);

                return number is int result ? result : 1;
            }

            set => SetValue(SurfaceDecimalDigitsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> AngleUnits
        {
            // Holds a one-item list with no Tag, and no selected-item property exists for it.
            get => GetValue(AngleUnitsProperty) as System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> ?? System.Array.Empty<System.Windows.Controls.ComboBoxItem>();

            private set => SetValue(AngleUnitsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public int AngleDecimalDigits
        {
            get
            {
                var number = GetValue(AngleDecimalDigitsProperty);

                return number is int result ? result : 1;
            }

            set => SetValue(AngleDecimalDigitsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> SortingColumns
        {
            // Each item's Tag is a string, unlike the enum tags of the unit lists.
            get => GetValue(SortingColumnsProperty) as System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> ?? System.Array.Empty<System.Windows.Controls.ComboBoxItem>();

            private set => SetValue(SortingColumnsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Windows.Controls.ComboBoxItem SelectedSortingColumn
        {
            get => GetValue(SelectedSortingColumnProperty) as System.Windows.Controls.ComboBoxItem;

            set => SetValue(SelectedSortingColumnProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> SortingDirections
        {
            // Holds the two SortDirectionKind-tagged items built in the constructor.
            get => GetValue(SortingDirectionsProperty) as System.Collections.Generic.IEnumerable<System.Windows.Controls.ComboBoxItem> ?? System.Array.Empty<System.Windows.Controls.ComboBoxItem>();

            private set => SetValue(SortingDirectionsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Windows.Controls.ComboBoxItem SelectedSortingDirection
        {
            // The constructor always assigns this, because First throws rather than leaving it
            // null.
            get => GetValue(SelectedSortingDirectionProperty) as System.Windows.Controls.ComboBoxItem;

            set => SetValue(SelectedSortingDirectionProperty, value);
        }

        public EvaluationSettings GetSettings() => settings;

        /// <summary>
        /// The field is assigned first because the surface lookup below reads it through
        /// GetSettings.
        /// </summary>
        public UnitSettingsPanel(EvaluationSettings settings)
        {
            this.settings = settings;

            WeightUnits = new[] { new System.Windows.Controls.ComboBoxItem
            {
                // Tag holds the enum boxed. SetWeightUnit casts it back to WeightUnitKind, so the
                // Tag type must stay matched.
                Content = E.ItemLabels.mw(),
                Tag = WeightUnitKind.WeightOption0
            }, new System.Windows.Controls.ComboBoxItem
            {
                Content = E.ItemLabels.mX(),
                Tag = WeightUnitKind.WeightOption1
            }, new System.Windows.Controls.ComboBoxItem
            {
                Content = E.ItemLabels.Na(),
                Tag = WeightUnitKind.WeightOption2
            }};

            // First throws InvalidOperationException when no tag equals the stored unit. For
            // example, a stored (WeightUnitKind)3 is outside the three listed items.
            SelectedWeightUnit = System.Linq.Enumerable.First(WeightUnits, item => (WeightUnitKind)item.Tag == settings.GetWeightUnit());

            // This reads GetAfterComma, and SetWeightDecimalDigits writes SetAfterComma, so
            // display and storage use the same settings member.
            WeightDecimalDigits = settings.GetAfterComma();

            LengthUnits = new[] { new System.Windows.Controls.ComboBoxItem
            {
                Content = E.ItemLabels.mZ(),
                Tag = LengthUnitKind.LengthOption0
            }, new System.Windows.Controls.ComboBoxItem
            {
                Content = E.ItemLabels.mu(),
                Tag = LengthUnitKind.LengthOption1
            }, new System.Windows.Controls.ComboBoxItem
            {
                Content = E.ItemLabels.mW(),
                Tag = LengthUnitKind.LengthOption2
            }, new System.Windows.Controls.ComboBoxItem
            {
                Content = E.ItemLabels.mY(),
                Tag = LengthUnitKind.LengthOption3
            }, new System.Windows.Controls.ComboBoxItem
            {
                Content = E.ItemLabels.mx(),
                Tag = LengthUnitKind.LengthOption4
            }};

            // The same rule applies across five items: a stored length unit outside LengthOption0
            // to LengthOption4 makes First throw.
            SelectedLengthUnit = System.Linq.Enumerable.First(LengthUnits, item => (LengthUnitKind)item.Tag == settings.GetLengthUnit());

            // This reads GetLengthDigits, which SetLengthDecimalDigits writes back through
            // SetLengthDigits.
            LengthDecimalDigits = settings.GetLengthDigits();

            SurfaceUnits = new[] { new System.Windows.Controls.ComboBoxItem
            {
                Content = E.ItemLabels.NA(),
                Tag = SurfaceUnitKind.SurfaceOption0
            }, new System.Windows.Controls.ComboBoxItem
            {
                Content = E.ItemLabels.mV(),
                Tag = SurfaceUnitKind.SurfaceOption1
            }, new System.Windows.Controls.ComboBoxItem
            {
                Content = E.ItemLabels.my(),
                Tag = SurfaceUnitKind.SurfaceOption2
            }};

            // GetSettings returns the field assigned above, so this matches against the same
            // instance as the other lookups.
            SelectedSurfaceUnit = System.Linq.Enumerable.First(SurfaceUnits, item => (SurfaceUnitKind)item.Tag == GetSettings().GetAreaUnit());

            // This reads GetWeightDigits, and SetSurfaceDecimalDigits writes SetWeightDigits, so
            // the displayed value and the stored value stay on one member.
            SurfaceDecimalDigits = settings.GetWeightDigits();

            // The single item has no Tag, and this class has no angle-unit setter, so the angle
            // unit is display-only here.
            AngleUnits = new[] { new System.Windows.Controls.ComboBoxItem
            {
                 Content = App.Units.Localization.StringTable.GetText33()
            } };

            // This reads GetAreaDigits, which SetAngleDecimalDigits writes back through
            // SetAreaDigits.
            AngleDecimalDigits = settings.GetAreaDigits();

            SortingColumns = new[] { new System.Windows.Controls.ComboBoxItem
            {
                  // Content and Tag each come from a separate call to the same method. The Tag
                  // string is compared with the stored column and passed back to SetSortColumn.
                  Content = E.ItemLabels.hN(),
                  Tag = E.ItemLabels.hN()
            }, new System.Windows.Controls.ComboBoxItem
            {
                 Content = E.ItemLabels.hp(),
                 Tag = E.ItemLabels.hp()
            }, new System.Windows.Controls.ComboBoxItem
            {
                 Content = E.ItemLabels.hP(),
                 Tag = E.ItemLabels.hP()
            }, new System.Windows.Controls.ComboBoxItem
            {
                 Content = E.ItemLabels.hQ(),
                 Tag = E.ItemLabels.hQ()
            }};

            // String == compares by value. If the stored column matches none of the four tags, for
            // example null, the first item is selected instead of throwing. The settings
            // themselves are not changed by this fallback.
            SelectedSortingColumn = System.Linq.Enumerable.FirstOrDefault(SortingColumns, item => (string)item.Tag == settings.GetSortColumn()) ?? System.Linq.Enumerable.First(SortingColumns);

            SortingDirections = new[] { new System.Windows.Controls.ComboBoxItem
            {
                 Content = App.Units.Localization.StringTable.GetText34(),
                 Tag = SortDirectionKind.SortDirectionOption0
            }, new System.Windows.Controls.ComboBoxItem
            {
                 Content = App.Units.Localization.StringTable.GetText35(),
                 Tag = SortDirectionKind.SortDirectionOption1
            }};

            // First throws if the stored sort order is neither of the two SortDirectionKind
            // values.
            SelectedSortingDirection = System.Linq.Enumerable.First(SortingDirections, item => (SortDirectionKind)item.Tag == settings.GetSortOrder());
        }
        /// <summary>
        /// The cast runs when Apply invokes the lambda, at once. A null item throws
        /// NullReferenceException, and a Tag that is not a WeightUnitKind throws
        /// InvalidCastException. Only the settings change; SelectedWeightUnit is not updated.
        /// </summary>
        public void SetWeightUnit(System.Windows.Controls.ComboBoxItem item) => Apply(current => current.SetWeightUnit((WeightUnitKind)item.Tag));

        /// <summary>
        /// The digit count is passed on with no range check in this class.
        /// </summary>
        public void SetWeightDecimalDigits(int digits) => GetSettings().SetAfterComma(digits);

        public void SetLengthDecimalDigits(int digits) => GetSettings().SetLengthDigits(digits);

        public void SetSurfaceDecimalDigits(int digits) => GetSettings().SetWeightDigits(digits);

        public void SetAngleDecimalDigits(int digits) => GetSettings().SetAreaDigits(digits);

        /// <summary>
        /// Unboxes the LengthUnitKind Tag set in the constructor. An item from another list throws
        /// InvalidCastException.
        /// </summary>
        public void SetLengthUnit(System.Windows.Controls.ComboBoxItem item) => Apply(current => current.SetLengthUnit((LengthUnitKind)item.Tag));

        public void SetSurfaceUnit(System.Windows.Controls.ComboBoxItem item) => Apply(current => current.SetAreaUnit((SurfaceUnitKind)item.Tag));

        /// <summary>
        /// The Tag is cast to string. A null Tag passes through as null.
        /// </summary>
        public void SetSortingColumn(System.Windows.Controls.ComboBoxItem item) => Apply(current => current.SetSortColumn((string)item.Tag));

        /// <summary>
        /// Unboxes the SortDirectionKind Tag, and the settings' sort order receives it unchanged.
        /// </summary>
        public void SetSortingDirection(System.Windows.Controls.ComboBoxItem item) => Apply(current => current.SetSortOrder((SortDirectionKind)item.Tag));

        /// <summary>
        /// Runs the action synchronously on the one settings instance. The unit and sort setters go
        /// through here, while the digit setters call GetSettings directly, and both paths reach
        /// the same object.
        /// </summary>
        private void Apply(System.Action<EvaluationSettings> action) => action(GetSettings());
    }
}
