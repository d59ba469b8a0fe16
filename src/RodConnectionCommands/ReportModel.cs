/*
 * A view model for a rod connection dialog. It holds the connection model, the switches that turn
 * on first plates, flange overlays and web overlays, their positions, three fastener values and a
 * summary builder. Changes to the connection model are re-raised as PropertyChanged. Changes to
 * the summary run Refresh, which composes a title from the fastener standard, designation,
 * diameter and caption, and then raise CaptionChanged. The three creation switches form a chain:
 * turning one off turns off those after it, and a later one can only be turned on while the
 * earlier ones are on. Each event uses a lock-free add/remove so that concurrent subscriptions are
 * not lost.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
// ReSharper disable InconsistentNaming

namespace RodConnectionCommands
{
    /// <summary>
    /// Many members hide base members of the same name with new. A caller that holds a
    /// RodViewModelBase reference reaches the base versions, not these.
    /// </summary>
    public class ReportModel : ParameterDialogs.RodViewModelBase
    {
        /// <summary>
        /// Backing delegate for CaptionChanged. It is null while there are no subscribers, which is
        /// why it is raised with ?.Invoke.
        /// </summary>
        private EventHandler _captionChanged;

        /// <summary>
        /// Hides the base event, so only subscribers that come through a ReportModel reference are
        /// called by OnSummaryChanged.
        /// </summary>
        public new event EventHandler CaptionChanged
        {
            add
            {
                var eventHandler = _captionChanged;

                EventHandler comparand;
                // Lock-free subscribe. It builds the combined delegate from the last value read,
                // and stores it only if the field still holds that value. Otherwise it retries
                // with the value another thread wrote in the meantime.
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler)Delegate.Combine(comparand, value);
                    // CompareExchange returns what was in the field. That equals comparand exactly
                    // when the write took effect, which ends the loop.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _captionChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
            remove
            {
                var eventHandler = _captionChanged;

                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    // Delegate.Remove gives null once the last handler is removed, which puts the
                    // field back into its no-subscriber state.
                    var handler = (EventHandler)Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _captionChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Starts non-null so the constructor can subscribe to it. SetSource replaces it and moves
        /// the subscription.
        /// </summary>
        private ParameterDialogs.ConnectionModel _model = new ParameterDialogs.ConnectionModel();
        /// <summary>
        /// Read by IsDefaultState, Category and GetModeFlag. Disabled makes Category return
        /// Detached and GetModeFlag return 1.
        /// </summary>
        private ParameterDialogs.Switch _overlayType = global::ParameterDialogs.Switch.Enabled;
        /// <summary>
        /// The three positions start at Busy, one of the two states the CanActivate and CanEdit
        /// checks accept.
        /// </summary>
        private ParameterDialogs.ToolState _firstPlatePosition = global::ParameterDialogs.ToolState.Busy;
        private ParameterDialogs.ToolState _flangeOverlayPosition = global::ParameterDialogs.ToolState.Busy;
        private ParameterDialogs.ToolState _webOverlayPosition = global::ParameterDialogs.ToolState.Busy;
        /// <summary>
        /// All three creation switches start on, which satisfies the chain kept by IsEnabled,
        /// IsExpanded and IsSelectable.
        /// </summary>
        private bool _createFirstPlates = true;
        private bool _createFlangeOverlays = true;
        private bool _createWebOverlays = true;
        /// <summary>
        /// Replaced wholesale by SetSummary (for example from UpdateSummary).
        /// ApplyFirstPlateFastener changes it in place.
        /// </summary>
        private RodConnections.SummaryBuilder _summary = new RodConnections.SummaryBuilder();
        private ParameterDialogs.LoadMode _commonOverlayKind = global::ParameterDialogs.LoadMode.Hybrid;

        /// <summary>
        /// The label lists are handed to the base as dictionaries that map each label to itself.
        /// </summary>
        public ReportModel()
        {
            base.Keywords(RodConnections.BoltConverter.EnumerateExtendedLabels().ToDictionary(s => s, s => s));

            // Reads the base class's IsDefaultState, not the hiding version below that returns
            // _overlayType.
            base.Aliases(RodConnections.BoltConverter.GetOptionLabels(base.IsDefaultState()).ToDictionary(s => s, s => s));
            base.Synonyms(RodConnections.BoltConverter.EnumerateShortListLabels().ToDictionary(s => s, s => s));

            // Subscribing here makes summary changes rebuild the title through Refresh. SetSummary
            // and SetSource unhook these handlers before they swap the objects.
            _summary.Changed += OnSummaryChanged;

            Width().ModelChanged += OnModelChanged;
        }

        /// <summary>
        /// Forwards any connection model change as this object's PropertyChanged, with this as
        /// sender.
        /// </summary>
        private void OnModelChanged(object sender, EventArgs e)
        {
            _propertyChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Используется при обновлении существующих пластин. Определяет не ассоцитивную пластину.
        /// </summary>
        public override Kernel.AlignMode Category() => IsDefaultState() == global::ParameterDialogs.Switch.Disabled ? Kernel.AlignMode.Detached : Kernel.AlignMode.Attached;

        /// <summary>
        /// Параметры пластины.
        /// </summary>
        public new ParameterDialogs.ConnectionModel Width() => _model;

        /// <summary>
        /// Does nothing when given the same reference. A null value is accepted and leaves no model
        /// subscription. After a swap, PropertyChanged is raised once.
        /// </summary>
        public void SetSource(ParameterDialogs.ConnectionModel value)
        {
            if (_model != value)
            {
                if (_model != null)
                {
                    _model.ModelChanged -= OnModelChanged;
                }
                _model = value;
                if (_model != null)
                {
                    _model.ModelChanged += OnModelChanged;
                }
                OnModelChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Read by Angle and Height. When false, Height returns 0 whatever the model's Mode is.
        /// </summary>
        private bool _insertOverlay;

        /// <summary>
        /// Вставка накладки.
        /// </summary>
        public new bool Angle() => _insertOverlay;

        /// <summary>
        /// Raises PropertyChanged only when the flag actually changes.
        /// </summary>
        public new void IsVisible(bool value)
        {
            if (_insertOverlay != value)
            {
                _insertOverlay = value;
                _propertyChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Количество накладок.
        /// </summary>
        public new int Height() => Angle() == false ? 0 : (int)Width().Mode;

        /// <summary>
        /// Тип накладки.
        /// </summary>
        public new ParameterDialogs.Switch IsDefaultState() => _overlayType;

        /// <summary>
        /// Raises no event. Category and GetModeFlag simply see the new value on their next call.
        /// </summary>
        public void SetMode(ParameterDialogs.Switch value)
        {
            _overlayType = value;
        }

        /// <summary>
        /// Returned by State. It is written by Width(double), and Label writes it from the joint
        /// fastener's spacing.
        /// </summary>
        private double _spacing;
        public new double State() => _spacing;

        /// <summary>
        /// This overload stores the spacing. The overlay thickness lives in base.Width, which
        /// Aliases returns.
        /// </summary>
        public new void Width(double value)
        {
            _spacing = value;
        }

        /// <summary>
        /// Толщина накладки.
        /// </summary>
        public new double Aliases() => base.Width();

        /// <summary>
        /// Положение первой пластины.
        /// </summary>
        public new ParameterDialogs.ToolState Keywords() => _firstPlatePosition;

        /// <summary>
        /// Like the other two level setters, this raises no event. CanActivatePrimary and
        /// CanEditPrimary read the new value directly.
        /// </summary>
        public void SetPrimaryLevel(ParameterDialogs.ToolState value)
        {
            _firstPlatePosition = value;
        }

        /// <summary>
        /// Положение накладки полки.
        /// </summary>
        public new ParameterDialogs.ToolState Synonyms() => _flangeOverlayPosition;

        public void SetSecondaryLevel(ParameterDialogs.ToolState value)
        {
            _flangeOverlayPosition = value;
        }

        /// <summary>
        /// Положение накладки стенки.
        /// </summary>
        public new ParameterDialogs.ToolState Layout() => _webOverlayPosition;

        public void SetTertiaryLevel(ParameterDialogs.ToolState value)
        {
            _webOverlayPosition = value;
        }

        /// <summary>
        /// Raised by IsEnabled(bool) with the new value.
        /// </summary>
        private EventHandler<bool> _isEnabledChanged;

        public event EventHandler<bool> IsEnabledChanged
        {
            add
            {
                var eventHandler = _isEnabledChanged;

                EventHandler<bool> comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler<bool>)Delegate.Combine(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _isEnabledChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
            remove
            {
                var eventHandler = _isEnabledChanged;

                EventHandler<bool> comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler<bool>)Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _isEnabledChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Raised by IsExpanded(bool) with the new value, including when IsEnabled(false) cascades
        /// into it.
        /// </summary>
        private EventHandler<bool> _isExpandedChanged;

        public event EventHandler<bool> IsExpandedChanged
        {
            add
            {
                var eventHandler = _isExpandedChanged;

                EventHandler<bool> comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler<bool>)Delegate.Combine(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _isExpandedChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
            remove
            {
                var eventHandler = _isExpandedChanged;

                EventHandler<bool> comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler<bool>)Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _isExpandedChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Raised by IsSelectable(bool) with the new value, including when IsExpanded(false)
        /// cascades into it.
        /// </summary>
        private EventHandler<bool> _isSelectableChanged;

        public event EventHandler<bool> IsSelectableChanged
        {
            add
            {
                var eventHandler = _isSelectableChanged;

                EventHandler<bool> comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler<bool>)Delegate.Combine(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _isSelectableChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
            remove
            {
                var eventHandler = _isSelectableChanged;

                EventHandler<bool> comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler<bool>)Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _isSelectableChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Raised only by SetFirstPlateFastener, and only while LoadItem asked for it.
        /// </summary>
        private EventHandler _titleChanged;

        public new event EventHandler TitleChanged
        {
            add
            {
                var eventHandler = _titleChanged;

                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler)Delegate.Combine(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _titleChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
            remove
            {
                var eventHandler = _titleChanged;

                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler)Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _titleChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Raised by every SetCurrentItem call.
        /// </summary>
        private EventHandler _expandedChanged;

        public event EventHandler ExpandedChanged
        {
            add
            {
                var eventHandler = _expandedChanged;

                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler)Delegate.Combine(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _expandedChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
            remove
            {
                var eventHandler = _expandedChanged;

                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler)Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _expandedChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Raised by OnModelChanged and by IsVisible(bool).
        /// </summary>
        private EventHandler _propertyChanged;

        public event EventHandler PropertyChanged
        {
            add
            {
                var eventHandler = _propertyChanged;

                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler)Delegate.Combine(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
            remove
            {
                var eventHandler = _propertyChanged;

                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    var handler = (EventHandler)Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, handler, comparand);
                } while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Set by SetCurrentItem. Refresh reads its catalog description for the standard, and for
        /// the designation when the summary has none.
        /// </summary>
        private D.ConnectionValue _overlayFastener;

        /// <summary>
        /// Фурнитура накладки.
        /// </summary>
        public new D.ConnectionValue Info() => _overlayFastener;

        /// <summary>
        /// Raises ExpandedChanged even when the value is null, but rebuilds the summary only for a
        /// non-null fastener.
        /// </summary>
        // The report's events under the bolted page's names: any value changed, the caption's and the title's.
        public void AddPropertyChangedHandler(EventHandler handler) => PropertyChanged += handler;

        /// <summary>
        /// Subscribes to this class's hiding event, which OnSummaryChanged raises.
        /// </summary>
        public void AddCaptionChanged(EventHandler handler) => CaptionChanged += handler;

        /// <summary>
        /// Subscribes to this class's hiding event, which a LoadItem call with raiseEvent true
        /// raises.
        /// </summary>
        public void AddTitleChanged(EventHandler handler) => TitleChanged += handler;

        /// <summary>
        /// A null value clears the fastener but keeps the current summary. ExpandedChanged is
        /// raised either way.
        /// </summary>
        public void SetCurrentItem(D.ConnectionValue value)
        {
            _overlayFastener = value;
            if (_overlayFastener != null)
            {
                UpdateSummary();
            }
            _expandedChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateSummary()
        {
            if (_overlayFastener == null)
            {
                return;
            }

            // Fills a clone rather than the live builder, then hands it to SetSummary. If Clone
            // returns a new instance, SetSummary moves the Changed subscription and runs Refresh.
            var summary = _summary.Clone();
            summary.SetThickness(_overlayFastener.GetThickness());
            summary.SetSpacing(_overlayFastener.GetSpacing());

            // Values at or below 0.000001 count as unset. For example, a hole diameter of 0 with a
            // bolt diameter of 12 gives a hole diameter of 12.
            summary.SetHoleDiameter(_overlayFastener.GetHoleDiameter() > 0.000001 ? _overlayFastener.GetHoleDiameter() : _overlayFastener.GetDiameter());

            // The secondary hole falls back to the primary hole value, fallback included. With
            // secondary 0, hole 0 and diameter 12, it becomes 12.
            if (_overlayFastener.GetSecondaryHoleDiameter() > 0.000001)
            {
                summary.SetSecondaryHoleDiameter(_overlayFastener.GetSecondaryHoleDiameter());
            }
            else
            {
                summary.SetSecondaryHoleDiameter(_overlayFastener.GetHoleDiameter() > 0.000001 ? _overlayFastener.GetHoleDiameter() : _overlayFastener.GetDiameter());
            }
            summary.SetGuid(_overlayFastener.GetCatalogItem().Guid.ToString());
            // Without a description the clone keeps whatever designation it carried over from the
            // builder it was cloned from.
            if (_overlayFastener.GetCatalogItem().Description != null)
            {
                summary.SetDesignation(_overlayFastener.GetCatalogItem().Description.Abbreviation);
            }

            SetSummary(summary);
        }

        /// <summary>
        /// True only for the length of a LoadItem call, so SetFirstPlateFastener raises
        /// TitleChanged only when the caller asked for it.
        /// </summary>
        private bool _raiseOnLoad;
        /// <summary>
        /// A null item clears the first-plate fastener. In that case base.Width and the summary
        /// diameter keep their earlier values.
        /// </summary>
        public void LoadItem(a.CatalogItem item, bool raiseEvent)
        {
            _raiseOnLoad = raiseEvent;
            SetFirstPlateFastener(item != null ? new D.AngleRodParameters(item, null, null, App.Strings.StringTable.GetString86()) : null);
            // Put back so that the flag does not carry over to later calls.
            _raiseOnLoad = false;
        }

        private D.ConnectionValue _firstPlateFastener;

        /// <summary>
        /// Фурнитура первой пластины.
        /// </summary>
        public new D.ConnectionValue SelectedRecords() => _firstPlateFastener;

        /// <summary>
        /// Assigns first and then applies, so ApplyFirstPlateFastener sees the new value.
        /// </summary>
        private void SetFirstPlateFastener(D.ConnectionValue value)
        {
            _firstPlateFastener = value;
            if (_firstPlateFastener != null)
            {
                ApplyFirstPlateFastener();
            }
            if (_raiseOnLoad)
            {
                _titleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Set through SetPendingItem. Label copies its diameter into base.Height and its spacing
        /// into _spacing.
        /// </summary>
        private D.ConnectionValue _jointFastener;

        /// <summary>
        /// Фурнитура соединения (стыковая накладка).
        /// </summary>
        public new D.ConnectionValue IsVisible() => _jointFastener;

        /// <summary>
        /// Acts only on a new reference. Passing null clears the field but leaves the diameter and
        /// spacing Label wrote earlier.
        /// </summary>
        public void SetPendingItem(D.ConnectionValue value)
        {
            if (_jointFastener != value)
            {
                _jointFastener = value;
                if (_jointFastener != null)
                {
                    Label();
                }
            }
        }

        /// <summary>
        /// The summary diameter and base.Width (read by Aliases as the overlay thickness) come from
        /// the first-plate fastener.
        /// </summary>
        private void ApplyFirstPlateFastener()
        {
            if (_firstPlateFastener != null)
            {
                // Changes the current summary in place, unlike UpdateSummary, which replaces it
                // with a clone.
                _summary.SetDiameter(_firstPlateFastener.GetDiameter());
                base.Width(_firstPlateFastener.GetThickness());
            }
        }

        /// <summary>
        /// Does nothing without a joint fastener. Width here resolves to the double overload above,
        /// so the spacing lands in _spacing.
        /// </summary>
        public new void Label()
        {
            if (_jointFastener != null)
            {
                base.Height(_jointFastener.GetDiameter());
                Width(_jointFastener.GetSpacing());
            }
        }

        /// <summary>
        /// Описание фурнитуры.
        /// </summary>
        public new RodConnections.SummaryBuilder GetGuid() => _summary;

        /// <summary>
        /// The same reference does nothing. A null value is stored unsubscribed. After any swap,
        /// OnSummaryChanged runs once, so the title is rebuilt.
        /// </summary>
        public void SetSummary(RodConnections.SummaryBuilder value)
        {
            if (_summary != value)
            {
                if (_summary != null)
                {
                    _summary.Changed -= OnSummaryChanged;
                }
                _summary = value;
                if (_summary != null)
                {
                    _summary.Changed += OnSummaryChanged;
                }
                OnSummaryChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Refresh runs first, so CaptionChanged handlers see the new title. The sender is passed
        /// on, so it is the summary or this, depending on the caller.
        /// </summary>
        private void OnSummaryChanged(object sender, EventArgs e)
        {
            Refresh();
            _captionChanged?.Invoke(sender, e);
        }

        /// <summary>
        ///  Создание первых пластин.
        /// </summary>
        public override bool IsEnabled() => _createFirstPlates;

        /// <summary>
        /// Returns early when the value is unchanged, so no event fires and no cascade runs.
        /// </summary>
        public override void IsEnabled(bool value)
        {
                if (_createFirstPlates == value)
                {
                    return;
                }
                _createFirstPlates = value;
                _isEnabledChanged?.Invoke(this, value);
                // Turning first plates off cascades: IsExpanded(false) and then
                // IsSelectable(false), each raising its own event. Turning them back on does not
                // re-enable the others.
                if (value == false)
                {
                    IsExpanded(false);
                }
            }

        /// <summary>
        /// Создание накладок полки.
        /// </summary>
        public override bool IsExpanded() => _createFlangeOverlays;

        public override void IsExpanded(bool value)
        {
                if (_createFlangeOverlays == value)
                {
                    return;
                }
                // Refuses to turn flange overlays on while first plates are off. No event fires.
                if (value == true &&
                    _createFirstPlates == false)
                {
                    return;
                }
                _createFlangeOverlays = value;
                _isExpandedChanged?.Invoke(this, value);
                if (value == false)
                {
                    // Flange overlays off forces web overlays off as well.
                    IsSelectable(false);
                }
            }

        /// <summary>
        /// Создание накладок стенки.
        /// </summary>
        public override bool IsSelectable() => _createWebOverlays;

        public override void IsSelectable(bool value)
        {
                if (_createWebOverlays == value)
                {
                    return;
                }
                // Web overlays turn on only when both earlier switches are on. For example, with
                // first plates on and flange overlays off, IsSelectable(true) leaves the flag
                // false and raises nothing.
                if (value == true)
                {
                    if (_createFlangeOverlays == false ||
                        _createFirstPlates == false)
                    {
                        return;
                    }
                }
                _createWebOverlays = value;
                _isSelectableChanged?.Invoke(this, value);
            }

        /// <summary>
        /// Обновлять первую пластину.
        /// </summary>
        public bool CanActivatePrimary() => 
            IsEnabled() &&
            (Keywords() == global::ParameterDialogs.ToolState.Ready || Keywords() == global::ParameterDialogs.ToolState.Busy);

        /// <summary>
        /// Обновлять накладки первых пластин.
        /// </summary>
        public bool CanActivateSecondary() =>
            IsExpanded() &&
            (Synonyms() == global::ParameterDialogs.ToolState.Ready || Synonyms() == global::ParameterDialogs.ToolState.Busy);

        /// <summary>
        /// Обновлять стыковые накладки.
        /// </summary>
        public bool CanActivateTertiary() =>
            IsSelectable() &&
            (Layout() == global::ParameterDialogs.ToolState.Ready ||
             Layout() == global::ParameterDialogs.ToolState.Busy);

        /// <summary>
        /// Обновлять накладки в стене.
        /// </summary>
        public bool IsTertiaryReady() =>
            IsSelectable() &&
            (Layout() == global::ParameterDialogs.ToolState.Ready ||
             Layout() == global::ParameterDialogs.ToolState.Busy);

        /// <summary>
        /// Same test as CanActivatePrimary: the switch is on and the position is Ready or Busy.
        /// </summary>
        public bool CanEditPrimary() =>
            IsEnabled() &&
            (Keywords() == global::ParameterDialogs.ToolState.Ready ||
             Keywords() == global::ParameterDialogs.ToolState.Busy);

        /// <summary>
        /// Same test as CanActivateSecondary.
        /// </summary>
        public bool CanEditSecondary() =>
            IsExpanded() &&
            (Synonyms() == global::ParameterDialogs.ToolState.Ready ||
             Synonyms() == global::ParameterDialogs.ToolState.Busy);

        /// <summary>
        /// Same test as CanActivateTertiary and IsTertiaryReady.
        /// </summary>
        public bool CanEditTertiary() =>
            IsSelectable() &&
            (Layout() == global::ParameterDialogs.ToolState.Ready ||
             Layout() == global::ParameterDialogs.ToolState.Busy);

        /// <summary>
        /// Same test as CanEditTertiary.
        /// </summary>
        public bool IsTertiaryEditable() =>
            IsSelectable() &&
            (Layout() == global::ParameterDialogs.ToolState.Ready ||
             Layout() == global::ParameterDialogs.ToolState.Busy);

        /// <summary>
        /// Используется при обновлении существующих пластин. Определяет не ассоцитивную пластину.
        /// </summary>
        public int GetModeFlag() => IsDefaultState() == global::ParameterDialogs.Switch.Disabled ? 1 : 0;

        /// <summary>
        /// Тип наиболее распространенной накладки.
        /// </summary>
        public ParameterDialogs.LoadMode GetKind() => _commonOverlayKind;

        /// <summary>
        /// Raises no event. GetKind and GetKindValue return the new value immediately.
        /// </summary>
        public void SetKind(ParameterDialogs.LoadMode value)
        {
            _commonOverlayKind = value;
        }

        /// <summary>
        /// Тип наиболее распространенной накладки.
        /// </summary>
        public int GetKindValue() => (int)GetKind();

        /// <summary>
        /// Описание фурнитуры.
        /// </summary>
        public RodConnections.SummaryBuilder GetSummaryView() => GetGuid();

        /// <summary>
        /// Название соединения.
        /// </summary>
        public string GetDisplayText() => Caption();

        /// <summary>
        /// Builds the title from up to four parts joined by string-table separators. With both
        /// standard and designation it is fastener, diameter, caption; with neither it is diameter
        /// and caption.
        /// </summary>
        public override void Refresh()
        {
            // Diameter formatting uses a culture named by a string-table entry, not the current
            // thread culture.
            var culture = new CultureInfo(App.Strings.StringTable.GetString306());
            // Each null-conditional step makes standard null when there is no overlay fastener,
            // catalog item or description.
            var standard = Info()?.GetCatalogItem()?.Description?.Standard;
            // The summary's own designation wins. The overlay fastener's abbreviation is used only
            // when the summary has none.
            var designation = GetGuid().GetDesignation() ?? Info()?.GetCatalogItem()?.Description?.Abbreviation;
            var caption = Caption();
            // The diameter label is always present, even when no fastener is set, because it comes
            // from the summary.
            var diameter = App.Strings.StringTable.GetString595() + GetGuid().GetDiameter().ToString(culture);
            string fastener = null;
            // When both are set, they are joined with a separator. When only one is non-blank, it
            // is used alone.
            if (string.IsNullOrWhiteSpace(standard) == false && string.IsNullOrWhiteSpace(designation) == false)
            {
                fastener = standard + App.Strings.StringTable.GetString349() + designation;
            }
            else if (string.IsNullOrWhiteSpace(standard) == false)
            {
                fastener = standard;
            }
            else if (string.IsNullOrWhiteSpace(designation) == false)
            {
                fastener = designation;
            }
            // A blank fastener part is left out entirely, so the title never starts with a
            // separator.
            if (string.IsNullOrWhiteSpace(fastener) == true)
            {
                Title(diameter + App.Strings.StringTable.GetString596() + caption);
            }
            else
            {
                Title(fastener + App.Strings.StringTable.GetString596() + diameter + App.Strings.StringTable.GetString596() + caption);
            }
        }
    }
}
