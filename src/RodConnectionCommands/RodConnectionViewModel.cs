/*
 * Holds the inputs for one rod-connection command and turns every change into a change event plus
 * a recomputed dialog title. The constructor seeds the label maps, resolves a decoration item
 * through the injected service, creates three rod-dimension models and relays their changes. Each
 * setter stores its value only when it differs, then calls RaisePropertyChanged, which runs
 * Refresh before raising PropertyChanged. Refresh rebuilds the title from the sizes, with a width
 * that grows with RodCount. Profile records added through AddFirstRecord and AddSecondRecord feed
 * UpdateAngle, which sets the joint angle and Direction once both lists have a first record.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

using App.Strings;
using ParameterDialogs;
using RodConnections;

using GroupedRecord = RodConnectionGroupedRecord;

namespace RodConnectionCommands
{
    /// <summary>
    /// Exposes each value both under its own name and as flat numbers, 0/1 flags and strings read
    /// by name, so that a null rod, profile or record turns into a fixed fallback rather than an
    /// exception.
    /// </summary>
    public class RodConnectionViewModel : RodViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// The order matters: the label maps and the profile are set first, then the three rods are
        /// created, and only then are their change events relayed.
        /// </summary>
        public RodConnectionViewModel(c.ServiceContainer parameters)
        : base()
        {
            Layout(Stage.Running);
            Info(g.CommandAction.Create);
            IsVisible(false);
            IsLocked(false);
            // Each map pairs every label with itself; ToDictionary throws ArgumentException if a
            // label repeats.
            Keywords(
                BoltConverter.EnumerateExtendedLabels().ToDictionary(
                    key => key,
                    value => value)
            );

            Aliases(
                BoltConverter.GetOptionLabels(IsDefaultState()).ToDictionary(
                    key => key,
                    value => value)
            );

            Synonyms(
                BoltConverter.EnumerateDefaultLabels().ToDictionary(
                    key => key,
                    value => value)
            );

            // Resolved once here and kept for the view model's lifetime; the profile built next
            // depends on it.
            decorationService = parameters.Get<D.DecorationService>();

            // Assigning through the property runs Refresh and raises a change event during
            // construction, before any listener can be attached.
            SelectedProfile = (
                new D.AngleRodParameters(
                    primaryScheme: decorationService.Find(IsDecorationItem),
                    secondaryScheme: null,
                    itemScheme: null,
                    undefined: StringTable.GetString86()
                )
            );

            // All three rods start with AutoScale on, so each FirstRodActive-style flag reads 1
            // until a rod turns it off.
            FirstRod = new RodDimensionsModel { AutoScale = true };
            SecondRod = new RodDimensionsModel { AutoScale = true };
            ThirdRod = new RodDimensionsModel { AutoScale = true };

            // Must follow the three assignments above: SubscribeRodDimensions skips any rod that
            // is still null.
            SubscribeRodDimensions();
        }

        #region Поля

        /// <summary>
        /// Parsed when the instance is created; the Guid constructor throws FormatException if the
        /// table string is not a valid Guid.
        /// </summary>
        private readonly Guid decorationGuid = new Guid(StringTable.GetString653());
        /// <summary>
        /// Starting sizes used until the dialog writes new values; nothing checks their range or
        /// sign.
        /// </summary>
        private double carrierLength = 300.0;
        private double carrierWallThickness = 150.0;
        private double attachedLength = 8.0;
        private double bottomThickness = 10.0;
        private double flangeHeight = 100.0;
        private double flangeWidth = 20.0;
        private double neckHeight = 15.0;
        private double neckWidth = 10.0;
        private double capHeight = 15.0;
        private double capWidth = 17.0;
        private double boreDiameter = 40.0;
        private double boreDepth = 60.0;
        private double threadLength = 60.0;
        private double threadDiameter = 80.0;
        private double sealHeight = 50.0;
        private double sealWidth = 90.0;
        private double offsetLength = 100.0;
        private double offsetWidth = 40.0;
        /// <summary>
        /// With five rods, all four RodCountAtLeast flags start at 1, so Refresh's width begins
        /// with every optional term included.
        /// </summary>
        private Int32 rodCount = 5;
        /// <summary>
        /// The default designation equals the first string tested in ClassifyDesignationA and
        /// ClassifyDesignationB, so both start out returning Thread.
        /// </summary>
        private String designation = StringTable.GetString78();
        private Double clearance = 16.0;

        #endregion
        #region События

        /// <summary>
        /// Raised by the ConnectionType setter with the new direction, before PropertyChanged;
        /// DirectionChanged adds and removes handlers on this same event.
        /// </summary>
        public event EventHandler<AxisDirection> WorkingAreaChanged;

        /// <summary>
        /// Hides the base event; because the class lists INotifyPropertyChanged again, interface
        /// subscribers bind here, and RaisePropertyChanged raises only this event.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Carries the new rod count; RodCountChanged forwards its handlers here.
        /// </summary>
        public event EventHandler<Int32> CountRowsChanged;

        public event EventHandler ConnectionTypeChanged;

        #endregion

        #region Размеры стержней
        /// <summary>
        /// The setter is private, so only this class can swap a rod model.
        /// </summary>
        /// <summary>
        /// The first and third rods' dimensions under the names the settings tab (RodConnectionEditor) reads them by, in
        /// their order (its second, Angle, is the builder's carrier length here: the tab reads the second rod by its name).
        /// </summary>
        public new RodDimensionsModel Width => FirstRod;

        public new RodDimensionsModel Height => ThirdRod;

        /// <summary>
        /// The rods are only assigned in the constructor, so the relays attached there stay on the
        /// same instances.
        /// </summary>
        public RodDimensionsModel FirstRod { get => firstRod; private set => firstRod = value; }
        private RodDimensionsModel firstRod;
        public RodDimensionsModel SecondRod { get => secondRod; private set => secondRod = value; }
        private RodDimensionsModel secondRod;
        public RodDimensionsModel ThirdRod { get => thirdRod; private set => thirdRod = value; }
        private RodDimensionsModel thirdRod;
        #endregion
        #region Профили
        private D.ConnectionValue selectedProfile;
        private readonly D.DecorationService decorationService;

        /// <summary>
        /// Changing the profile runs Refresh, then raises a change event, which runs Refresh again
        /// before notifying listeners.
        /// </summary>
        public D.ConnectionValue SelectedProfile
        {
            get => selectedProfile;
            set
            {
                if (selectedProfile != value)
                {
                    selectedProfile = value;
                    Refresh();
                    RaisePropertyChanged(propertyName: StringTable.GetString652());
                }
            }
        }

        /// <summary>
        /// Attaches one relay per rod, so any property change inside a rod is reported under a
        /// single name for that rod. A rod that is still null when this runs gets no relay.
        /// </summary>
        private void SubscribeRodDimensions()
        {
            if (FirstRod != null)
            {
                FirstRod.PropertyChanged += CreatePropertyRelay(propertyName: StringTable.GetString230());
            }

            if (SecondRod != null)
            {
                SecondRod.PropertyChanged += CreatePropertyRelay(propertyName: StringTable.GetString236());
            }

            if (ThirdRod != null)
            {
                ThirdRod.PropertyChanged += CreatePropertyRelay(propertyName: StringTable.GetString242());
            }
        }

        /// <summary>
        /// Each call creates a new delegate that ignores the rod's own property name, so listeners
        /// only learn which rod changed.
        /// </summary>
        private PropertyChangedEventHandler CreatePropertyRelay(String propertyName) => (sender, args) => RaisePropertyChanged(propertyName);

        /// <summary>
        /// Used as the search predicate for the decoration service: a catalog item matches only
        /// when its Guid equals decorationGuid.
        /// </summary>
        private bool IsDecorationItem(a.CatalogItem item) => item.Guid == decorationGuid;

        #endregion
        #region Для расчетов
        /// <summary>
        /// Длина несущего профиля
        /// </summary>
        public Double CarrierLength
        {
            get => carrierLength;
            set
            {
                // Every size setter uses the same pattern: an exact != check on the double, so
                // writing the same value again raises no event and does not run Refresh.
                if (carrierLength != value)
                {
                    carrierLength = value;
                    RaisePropertyChanged(StringTable.GetString654());
                }
            }
        }

        /// <summary>
        /// Толщина стенки несущего профиля
        /// </summary>
        public Double CarrierWallThickness
        {
            get => carrierWallThickness;
            set
            {
                if (carrierWallThickness != value)
                {
                    carrierWallThickness = value;
                    RaisePropertyChanged(StringTable.GetString655());
                }
            }
        }

        /// <summary>
        /// Длина присоединяемого профиля
        /// </summary>
        public Double AttachedLength
        {
            get => attachedLength;
            set
            {
                if(attachedLength != value)
                {
                    attachedLength = value;
                    RaisePropertyChanged(StringTable.GetString656());
                }
            }
        }

        public Double BottomThickness
        {
            get => bottomThickness;
            set
            {
                if (bottomThickness != value)
                {
                    bottomThickness = value;
                    RaisePropertyChanged(StringTable.GetString657());
                }
            }
        }

        public Double FlangeHeight
        {
            get => flangeHeight;
            set
            {
                if(flangeHeight != value)
                {
                    flangeHeight = value;
                    RaisePropertyChanged(StringTable.GetString658());
                }
            }
        }

        public Double FlangeWidth
        {
            get => flangeWidth;
            set
            {
                if(flangeWidth != value)
                {
                    flangeWidth = value;
                    RaisePropertyChanged(StringTable.GetString659());
                }
            }
        }

        public Double NeckHeight
        {
            get => neckHeight;
            set
            {
                if (neckHeight != value)
                {
                    neckHeight = value;
                    RaisePropertyChanged(StringTable.GetString660());
                }
            }
        }

        public Double CapHeight
        {
            // In Mirrored joints this reads 0.0 no matter what is stored, so GetCapHeightValue
            // also reads 0.0; the stored height returns once the joint type changes.
            get => JointType != FlipMode.Mirrored ? capHeight : 0.0;
            set
            {
                // Compares against the stored field, not the getter, so a write while Mirrored
                // still updates the hidden value. Example: 15 is stored, the joint is Mirrored,
                // the getter shows 0, writing 20 stores 20 and raises an event.
                if (capHeight != value)
                {
                    capHeight = value;
                    RaisePropertyChanged(StringTable.GetString99());
                }
            }
        }

        public Double NeckWidth
        {
            get => neckWidth;
            set
            {
                if (neckWidth != value)
                {
                    neckWidth = value;
                    RaisePropertyChanged(StringTable.GetString661());
                }
            }
        }

        public Double CapWidth
        {
            get => capWidth;
            set
            {
                if (capWidth != value)
                {
                    capWidth = value;
                    RaisePropertyChanged(StringTable.GetString623());
                }
            }
        }

        public Double BoreDiameter
        {
            get => boreDiameter;
            set
            {
                if (boreDiameter != value)
                {
                    boreDiameter = value;
                    RaisePropertyChanged(StringTable.GetString662());
                }
            }
        }

        public Double BoreDepth
        {
            get => boreDepth;
            set
            {
                if (boreDepth != value)
                {
                    boreDepth = value;
                    RaisePropertyChanged(StringTable.GetString663());
                }
            }
        }

        public Double ThreadLength
        {
            get => threadLength;
            set
            {
                if (threadLength != value)
                {
                    threadLength = value;
                    RaisePropertyChanged(StringTable.GetString664());
                }
            }
        }

        public Double ThreadDiameter
        {
            get => threadDiameter;
            set
            {
                if (threadDiameter != value)
                {
                    threadDiameter = value;
                    RaisePropertyChanged(StringTable.GetString665());
                }
            }
        }

        public Double SealHeight
        {
            get => sealHeight;
            set
            {
                if (sealHeight != value)
                {
                    sealHeight = value;
                    RaisePropertyChanged(StringTable.GetString666());
                }
            }
        }

        public Double SealWidth
        {
            get => sealWidth;
            set
            {
                if (sealWidth != value)
                {
                    sealWidth = value;
                    RaisePropertyChanged(StringTable.GetString667());
                }
            }
        }

        public Double OffsetLength
        {
            get => offsetLength;
            set
            {
                if (offsetLength != value)
                {
                    offsetLength = value;
                    RaisePropertyChanged(StringTable.GetString629());
                }
            }
        }

        public Double OffsetWidth
        {
            get => offsetWidth;
            set
            {
                if (offsetWidth != value)
                {
                    offsetWidth = value;
                    RaisePropertyChanged(StringTable.GetString668());
                }
            }
        }
        #endregion
        #region Для отображения
        /// <summary>
        /// Read by IsFrozen() and GetAvailability, and written only through IsFrozen(bool).
        /// </summary>
        private Boolean isFrozen = false;

        /// <summary>
        /// Количество рядов крепежа
        /// </summary>
        public Int32 RodCount
        {
            get => rodCount;
            set
            {
                // No range check: a count of 0 or below is stored, and every RodCountAtLeast flag
                // then reads 0.
                if (rodCount != value)
                {
                    rodCount = value;
                    RaisePropertyChanged(StringTable.GetString669());
                    // Raised after PropertyChanged, so Refresh has already rebuilt the title with
                    // the new count when row listeners run.
                    this.CountRowsChanged?.Invoke(this, rodCount);
                }
            }
        }

        /// <summary>
        /// Тип соединения резьбовой и сварной
        /// </summary>
        public String Designation
        {
            get => designation;
            set
            {
                // Plain string equality, case-sensitive; ClassifyDesignationA and
                // ClassifyDesignationB compare the value the same way.
                if (designation != value)
                {
                    designation = value;
                    RaisePropertyChanged(StringTable.GetString60());
                }
            }
        }

        public Double Clearance
        {
            get => clearance;
            set
            {
                if (clearance != value)
                {
                    clearance = value;
                    RaisePropertyChanged(StringTable.GetString62());
                }
            }
        }
        #endregion
        #region Вычисляемые свойства
        /// <summary>
        /// Every profile size falls back to 0.0 when there is no record, its profile is not a
        /// RodProfile, or the profile has no Dimensions.
        /// </summary>
        public Double FirstProfileHeadDiameter => FirstProfile?.Dimensions?.HeadDiameter ?? 0.0;
        public Double FirstProfileHeadHeight => FirstProfile?.Dimensions?.HeadHeight ?? 0.0;
        public Double FirstProfileShankDiameter => FirstProfile?.Dimensions?.ShankDiameter ?? 0.0;
        public Double FirstProfileShankLength => FirstProfile?.Dimensions?.ShankLength ?? 0.0;
        public Double FirstProfileThreadPitch => FirstProfile?.Dimensions?.ThreadPitch ?? 0.0;
        public Double FirstProfileThreadDepth => FirstProfile?.Dimensions?.ThreadDepth ?? 0.0;
        public Double FirstProfileRootDiameter => FirstProfile?.Dimensions?.RootDiameter ?? 0.0;
        public Double FirstProfileRootLength => FirstProfile?.Dimensions?.RootLength ?? 0.0;

        public Double SecondProfileHeadDiameter => SecondProfile?.Dimensions?.HeadDiameter ?? 0.0;
        public Double SecondProfileHeadHeight => SecondProfile?.Dimensions?.HeadHeight ?? 0.0;
        public Double SecondProfileShankDiameter => SecondProfile?.Dimensions?.ShankDiameter ?? 0.0;
        public Double SecondProfileShankLength => SecondProfile?.Dimensions?.ShankLength ?? 0.0;
        public Double SecondProfileThreadPitch => SecondProfile?.Dimensions?.ThreadPitch ?? 0.0;
        public Double SecondProfileThreadDepth => SecondProfile?.Dimensions?.ThreadDepth ?? 0.0;
        public Double SecondProfileRootDiameter => SecondProfile?.Dimensions?.RootDiameter ?? 0.0;
        public Double SecondProfileRootLength => SecondProfile?.Dimensions?.RootLength ?? 0.0;

        /// <summary>
        /// Reads the first entry of Records(); the `as` cast turns any profile of another type into
        /// null, not an exception.
        /// </summary>
        public j.RodProfile FirstProfile
        {
            get
            {
                var records = Records();
                return records?.FirstOrDefault()?.Profil as j.RodProfile;
            }
        }

        /// <summary>
        /// Same lookup as FirstProfile, but on SelectedRecords(), the list filled by
        /// AddSecondRecord.
        /// </summary>
        public j.RodProfile SecondProfile
        {
            get
            {
                var records = SelectedRecords();
                return records?.FirstOrDefault()?.Profil as j.RodProfile;
            }
        }
        #endregion
        #region Диалоги
        private AxisDirection connectionType;

        public AxisDirection ConnectionType
        {
            get => connectionType;
            set
            {
                // Returning early on an equal value keeps WorkingAreaChanged from firing without a
                // real change.
                if(connectionType == value)
                {
                    return;
                }

                connectionType = value;
                // Fires before PropertyChanged, so direction listeners run before Refresh rebuilds
                // the title.
                WorkingAreaChanged?.Invoke(this, connectionType);
                RaisePropertyChanged(StringTable.GetString57());
            }
        }

        private FlipMode jointType;

        public FlipMode JointType
        {
            get => jointType;
            set
            {
                if (jointType != value)
                {
                    jointType = value;
                    RaisePropertyChanged(StringTable.GetString670());
                }
            }
        }

        private CompassPoint surfaceFinish;

        public CompassPoint SurfaceFinish
        {
            get => surfaceFinish;
            set
            {
                if (surfaceFinish != value)
                {
                    surfaceFinish = value;
                    RaisePropertyChanged(StringTable.GetString671());
                }
            }
        }
        #endregion
        #region Подключение профилей
        /// <summary>
        /// A null record is ignored with no event. Otherwise the record is added (if Records()
        /// returns a list), the angle is recomputed, and a change event is raised.
        /// </summary>
        public void AddFirstRecord(GroupedRecord value)
        {
            if (value == null)
            {
                return;
            }

            // Adds to the end, so the first record added stays the one FirstProfile and
            // UpdateAngle read.
            Records()?.Add(value);
            UpdateAngle();
            RaisePropertyChanged(propertyName: StringTable.GetString641());
        }

        public void AddSecondRecord(GroupedRecord value)
        {
            if (value == null)
            {
                return;
            }

            SelectedRecords()?.Add(value);
            UpdateAngle();
            RaisePropertyChanged(propertyName: StringTable.GetString642());
        }

        /// <summary>
        /// Sets the joint angle and Direction from the first profile of each list; it leaves both
        /// values as they were until each list has a non-null first profile.
        /// </summary>
        private void UpdateAngle()
        {
            // Returns quietly after the first AddFirstRecord if no second record exists yet; the
            // second add then triggers the calculation.
            if (Records() == null || Records().Count == 0 || SelectedRecords() == null || SelectedRecords().Count == 0)
            {
                return;
            }

            var first = Records()[0].Profil;
            var second = SelectedRecords()[0].Profil;

            if (first == null || second == null)
            {
                return;
            }

            // Passed by ref, so the calculation can report the orientation it found; it starts at
            // 0 so that Direction reads 1 if the call never changes it.
            UInt16 flag = 0;
            // Rounds to two decimals with banker's rounding, so ties go to the even digit: 45.125
            // becomes 45.12 and 45.135 becomes 45.14.
            Angle(Math.Round(g.Logger.CalculateAngle(first, second, ref flag), 2, MidpointRounding.ToEven));
            // Inverts the flag: 0 gives Direction 1, any other value gives 0.
            Direction = (UInt16)((flag == 0) ? 1 : 0);
        }
        #endregion
        #region Корректирующий угол
        /// <summary>
        /// Необходимость добавления корректирующего угла
        /// </summary>
        public UInt16 Direction
        {
            // Only UpdateAngle writes this, and it raises no change event; readers pick up the new
            // value at the next notification.
            get => direction;
            private set => direction = value;
        }
        private UInt16 direction = 0;
        #endregion
        #region Интерфейсы тела
        /// <summary>
        /// ?? binds tighter than ?:, so each flag is 1 only when the rod exists and AutoScale is
        /// true; a null rod gives 0.
        /// </summary>
        public Int32 FirstRodActive => FirstRod?.AutoScale ?? false ? 1 : 0;
        public Int32 SecondRodActive => SecondRod?.AutoScale ?? false ? 1 : 0;
        public Int32 ThirdRodActive => ThirdRod?.AutoScale ?? false ? 1 : 0;
        /// <summary>
        /// The rod values are read from fields of other names: width from Gap, height from Margin,
        /// length from Height, depth from Width, offset from Depth. A null rod falls back to 2, 2,
        /// 80, 20 and 10.
        /// </summary>
        public Double FirstRodWidth => FirstRod?.Gap ?? 2.0;
        public Double FirstRodHeight => FirstRod?.Margin ?? 2.0;
        public Double FirstRodLength => FirstRod?.Height ?? 80;
        public Double FirstRodDepth => FirstRod?.Width ?? 20;
        public Double FirstRodOffset => FirstRod?.Depth ?? 10;
        public Double SecondRodWidth => SecondRod?.Gap ?? 2.0;
        public Double SecondRodHeight => SecondRod?.Margin ?? 2.0;
        public Double SecondRodLength => SecondRod?.Height ?? 80;
        public Double SecondRodDepth => SecondRod?.Width ?? 20;
        public Double SecondRodOffset => SecondRod?.Depth ?? 10;
        public Double ThirdRodWidth => ThirdRod?.Gap ?? 2.0;
        public Double ThirdRodHeight => ThirdRod?.Margin ?? 2.0;
        public Double ThirdRodLength => ThirdRod?.Height ?? 80;
        public Double ThirdRodDepth => ThirdRod?.Width ?? 20;
        public Double ThirdRodOffset => ThirdRod?.Depth ?? 10;
        /// <summary>
        /// 1 only for Vertical; every other direction gives 0.
        /// </summary>
        public Int32 HasPlainConnection => ConnectionType != AxisDirection.Vertical ? 0 : 1;
        /// <summary>
        /// Numeric profile values fall back to 0.0 when no profile is set.
        /// </summary>
        public Double SelectedProfileWeight => SelectedProfile?.Weight ?? 0.0;
        public Double SelectedProfileMass => SelectedProfile?.Mass ?? 0.0;
        public Double SelectedProfileRadius => SelectedProfile?.Radius ?? 0.0;
        public Double SelectedProfileArea => SelectedProfile?.Area ?? 0.0;
        public Double SelectedProfileDensity => SelectedProfile?.Density ?? 0.0;
        public Double SelectedProfileCoating => SelectedProfile?.Coating ?? 0.0;
        public Double SelectedProfileGauge => SelectedProfile?.Gauge ?? 0.0;
        public Double SelectedProfileSpan => SelectedProfile?.Span ?? 0.0;
        /// <summary>
        /// Text fields fall back to the same placeholder string the initial profile is built with.
        /// </summary>
        public String SelectedProfileAbbreviation => SelectedProfile?.Item?.Description?.Abbreviation ?? StringTable.GetString86();
        public String SelectedProfileName => SelectedProfile?.Item?.Description?.Name ?? StringTable.GetString86();
        public String SelectedProfileStandard => SelectedProfile?.Item?.Description?.Standard ?? StringTable.GetString86();
        /// <summary>
        /// Step flags used by Refresh to switch width terms on or off. Example: RodCount 3 gives 1,
        /// 1, 0, 0 for two, three, four and five.
        /// </summary>
        public Int32 RodCountAtLeastTwo => (RodCount >= 2) ? 1 : 0;
        public Int32 RodCountAtLeastThree => (RodCount >= 3) ? 1 : 0;
        public Int32 RodCountAtLeastFour => (RodCount >= 4) ? 1 : 0;
        public Int32 RodCountAtLeastFive => (RodCount >= 5) ? 1 : 0;
        /// <summary>
        /// Each of the four flags is true only when JointType is Normal.
        /// </summary>
        public Boolean IsSocketJoint => (JointType == FlipMode.Normal);
        public Boolean IsWeldJoint => (JointType == FlipMode.Normal);
        public Boolean IsFlangeJoint => (JointType == FlipMode.Normal);
        public Boolean IsClampJoint => (JointType == FlipMode.Normal);
        public Boolean GetAvailability => IsFrozen();
        /// <summary>
        /// Maps the designation to a code by ordinal string comparison, taking the first match in
        /// order.
        /// </summary>
        public h.ApplicationHost.DesignationCodeA ClassifyDesignationA
        {
            get
            {
                // Either of two designations gives Thread; the default designation is the first of
                // them.
                if(Designation == StringTable.GetString78() || Designation == StringTable.GetString79())
                {
                    return h.ApplicationHost.DesignationCodeA.Thread;
                }
                else if(Designation == StringTable.GetString80())
                {
                }
                else if(Designation == StringTable.GetString81())
                {
                    // Returned only for an exact match on this string.
                    return h.ApplicationHost.DesignationCodeA.WeldGost16037Custom;
                }

                // Every designation that none of the branches above returns for ends here,
                // including the one whose branch is empty.
                return h.ApplicationHost.DesignationCodeA.WeldGost16037;
            }
        }
        /// <summary>
        /// Two-way version of the mapping: the same two designations give Thread, and anything else
        /// gives WeldGost16037.
        /// </summary>
        public h.ApplicationHost.DesignationCodeB ClassifyDesignationB
        {
            get
            {
                if (Designation == StringTable.GetString78() || Designation == StringTable.GetString79())
                {
                    return h.ApplicationHost.DesignationCodeB.Thread;
                }

                return h.ApplicationHost.DesignationCodeB.WeldGost16037;
            }
        }
        public h.ApplicationHost.DesignationCode DefaultDesignationCode => h.ApplicationHost.DesignationCode.Closed;
        /// <summary>
        /// Read through the getters above, so a Mirrored joint gives a cap height of 0.0 here too.
        /// </summary>
        public Double GetCapHeightValue => CapHeight;
        public Double GetNeckWidthValue => NeckWidth;
        public Double GetCapWidthValue => CapWidth;
        public String GetSelectedAbbreviation => SelectedProfileAbbreviation;
        public String GetTitle => Caption();
        /// <summary>
        /// Тип для визуализации соединения
        /// </summary>
        public override Kernel.AlignMode Category() => Kernel.AlignMode.RodConnection;
        /// <summary>
        /// Backs GetAvailability; the value is whatever IsFrozen(bool) last stored.
        /// </summary>
        public override Boolean IsFrozen() => isFrozen;

        /// <summary>
        /// Raises a change event, and so runs Refresh, only when the flag actually changes.
        /// </summary>
        public override void IsFrozen(Boolean value)
        {
                if(isFrozen != value)
                {
                    isFrozen = value;
                    RaisePropertyChanged(propertyName: StringTable.GetString567());
                }
            }
        #endregion
        #region Методы
        /// <summary>
        /// Every notification goes through here, so the title is always rebuilt before any listener
        /// runs; CallerMemberName fills the name when none is passed.
        /// </summary>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = null)
        {
            // Listeners that read the title from inside a PropertyChanged handler therefore see
            // the current sizes.
            Refresh();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Перегрузка метода для вывода панели параметров свойства определения соединения
        /// </summary>
        public override void Refresh()
        {
            // A fixed culture, so the decimal separator in the title does not depend on the
            // machine's settings.
            CultureInfo culture = new CultureInfo(StringTable.GetString306());
            // With the default sizes: 100 + 2 × 40 = 180.
            Double height = OffsetLength + 2.0 * OffsetWidth;
            // With the default sizes and five rods: 10 + 40 + 60 + 60 + 80 + 50 + 90 = 390. With
            // RodCount 2 only BoreDepth is added: 10 + 40 + 60 + 90 = 200.
            Double width = (
                NeckWidth + 
                BoreDiameter + 
                RodCountAtLeastTwo * BoreDepth + 
                RodCountAtLeastThree * ThreadLength + 
                RodCountAtLeastFour * ThreadDiameter + 
                RodCountAtLeastFive * SealHeight + 
                SealWidth
            );
            // The title is the dialog title and the size title, followed by the width and then the
            // height, both formatted with the culture above.
            Title(
                E.ResourceStrings.GetDialogTitle() + 
                StringTable.GetString594() + 
                E.ResourceStrings.GetSizeTitle() + 
                StringTable.GetString672() + 
                width.ToString(culture) + 
                StringTable.GetString594() + 
                height.ToString(culture)
            );
        }
        #endregion

        // The builder's names for the sizes it writes without naming them (the sizes it names are written under their
        // own names). ParameterPanel2 reads seven of them into its fields and writes each field back: four under the
        // size's own name (Records the flange width, SelectedRecords the neck height, Layout the bottom thickness, Info
        // the flange height), three under other names (Aliases, Keywords, Synonyms: the first three
        // sizes, in the order of declaration, as its width, height and spacing fields). So its seven fields are the
        // seven sizes declared first, and the builder's eighth, Angle (written beside the direction), is the joint's
        // angle (the view model's own).
        public new Double Angle => base.Angle();

        /// <summary>
        /// Has no setter, so writing the carrier length goes through CarrierLength, which raises
        /// the event.
        /// </summary>
        public new Double Aliases => CarrierLength;

        public new Double Keywords => CarrierWallThickness;

        public new Double Synonyms => AttachedLength;

        public new Double Layout => BottomThickness;

        public new Double Info => FlangeHeight;

        public new Double Records => FlangeWidth;

        public new Double SelectedRecords => NeckHeight;

        /// <summary>The rod count's change under ParameterDialog's name.</summary>
        public event EventHandler<Int32> RodCountChanged
        {
            // Handlers are stored on CountRowsChanged itself, so a handler added here is removed
            // only through this accessor or that event.
            add => CountRowsChanged += value;
            remove => CountRowsChanged -= value;
        }

        /// <summary>The direction's change under ParameterPanel2's name.</summary>
        public event EventHandler<AxisDirection> DirectionChanged
        {
            add => WorkingAreaChanged += value;
            remove => WorkingAreaChanged -= value;
        }

        /// <summary>
        /// Holds the handlers of the plain CaptionChanged; the base caption event is hooked when
        /// this is null.
        /// </summary>
        private EventHandler captionChangedPlain;

        /// <summary>The caption's change as ParameterPanel2 subscribes to it (without the caption).</summary>
        public new event EventHandler CaptionChanged
        {
            add
            {
                // Hooks OnBaseCaptionChanged on the base event when the first handler arrives;
                // later handlers only join the list.
                if (captionChangedPlain == null)
                    AddCaptionChanged(new EventHandler<string>(OnBaseCaptionChanged));
                captionChangedPlain += value;
            }
            remove => captionChangedPlain -= value;
        }

        /// <summary>
        /// Drops the caption text and passes EventArgs.Empty; listeners that need the text must
        /// read it from the view model.
        /// </summary>
        private void OnBaseCaptionChanged(object sender, string caption) => captionChangedPlain?.Invoke(sender, EventArgs.Empty);
    }
}
