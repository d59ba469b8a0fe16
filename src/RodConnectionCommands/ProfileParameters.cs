/*
 * Holds the profile connection's view state and maps it onto a RodProfileModel. Catalog items
 * enter through three paths, CurrentItem, SelectedItem and HoveredItem, and each one writes
 * different fields of Parameters. Any change to Parameters, including replacing it, refreshes the
 * title and raises CaptionChanged. The three flags cascade downward: disabling also collapses, and
 * collapsing also makes unselectable. These flags gate the primary, secondary and tertiary state
 * predicates, which the members at the end expose under the base class's names.
 */
using System;
using System.Linq;
using App.Strings;
using D;
using g;
using ParameterDialogs;
using RodConnections;
using AlignMode = Kernel.AlignMode;

namespace RodConnectionCommands
{
    public class ProfileParameters : RodViewModelBase
    {
        /// <summary>
        /// Threshold used to treat Diameter and Span as absent: a value of 1e-06 or less counts as
        /// zero.
        /// </summary>
        private const double Epsilon = 1e-06;

        /// <summary>
        /// Declared with new, so it hides the base event; handlers attached through a
        /// RodViewModelBase reference are not raised by this class.
        /// </summary>
        public new event EventHandler CaptionChanged;

        private Switch mode = Switch.Enabled;

        private LoadMode loadMode = LoadMode.Hybrid;

        /// <summary>
        /// All three states start as Busy, which makes both the Available and the Applicable
        /// predicates true while their gate flag is set.
        /// </summary>
        private ToolState primaryState = ToolState.Busy;

        private ToolState secondaryState = ToolState.Busy;

        private ToolState tertiaryState = ToolState.Busy;

        public event EventHandler<bool> IsEnabledChanged;

        public event EventHandler<bool> IsExpandedChanged;

        public event EventHandler<bool> IsVisibleChanged;

        private bool isFrozen;

        private bool isEnabled = true;

        private bool isExpanded = true;

        private bool isSelectable = true;

        private ConnectionValue currentItem;

        private bool notifySelection;

        private ConnectionValue selectedItem;

        public new event EventHandler TitleChanged;

        private ConnectionValue hoveredItem;

        private RodProfileModel parameters = new RodProfileModel();

        /// <summary>
        /// Each dictionary maps every label to itself, so a repeated label in a source list would
        /// make ToDictionary throw. Aliases depends on IsDefaultState() at construction time.
        /// </summary>
        public ProfileParameters()
        {
            Keywords(BoltConverter.EnumerateExtendedLabels().ToDictionary(t => t, t => t));
            Aliases(BoltConverter.GetOptionLabels(IsDefaultState()).ToDictionary(t => t, t => t));
            Synonyms(BoltConverter.EnumerateShortListLabels().ToDictionary(t => t, t => t));
        }

        /// <summary>
        /// Any Mode other than the enum's default value gives Fixed; the default value gives
        /// Adaptive.
        /// </summary>
        public override AlignMode Category()
        {
                if (Mode != default(Switch))
                    return AlignMode.Fixed;
                return AlignMode.Adaptive;
            }

        public Switch Mode
        {
            get => mode;
            set => mode = value;
        }

        /// <summary>
        /// Each of these wrappers forwards to a differently named field of Parameters: Width reads
        /// and writes Gap, Angle reads and writes Height, Height reads and writes Clearance, and
        /// SecondaryDimensionLimit reads and writes Cost.
        /// </summary>
        public new double Width
        {
            get => Parameters.Gap;
            set => Parameters.Gap = value;
        }

        public new double Angle
        {
            get => Parameters.Height;
            set => Parameters.Height = value;
        }

        public new double Height
        {
            get => Parameters.Clearance;
            set => Parameters.Clearance = value;
        }

        public double SecondaryDimensionLimit
        {
            get => Parameters.Cost;
            set => Parameters.Cost = value;
        }

        public LoadMode LoadMode
        {
            get => loadMode;
            set => loadMode = value;
        }

        /// <summary>
        /// Disabled gives 1 and every other Mode gives 0; LoadModeIndex is simply the enum's
        /// numeric value.
        /// </summary>
        public int ModeIndex
          => Mode == Switch.Disabled ? 1 : 0;

        public int LoadModeIndex
          => (int)LoadMode;

        public ToolState PrimaryState
        {
            get => primaryState;
            set => primaryState = value;
        }

        public ToolState SecondaryState
        {
            get => secondaryState;
            set => secondaryState = value;
        }

        public ToolState TertiaryState
        {
            get => tertiaryState;
            set => tertiaryState = value;
        }

        public override bool IsFrozen() => isFrozen;

        public override void IsFrozen(bool value) => isFrozen = value;

        /// <summary>
        /// Available means the state is the default value or Busy, and Applicable means Ready or
        /// Busy. Primary is gated by IsEnabled, secondary by IsExpanded and tertiary by
        /// IsSelectable.
        /// </summary>
        public bool IsPrimaryAvailable
          => IsEnabled() && (PrimaryState == default(ToolState) || PrimaryState == ToolState.Busy);

        public bool IsPrimaryApplicable
          => IsEnabled() && (PrimaryState == ToolState.Ready || PrimaryState == ToolState.Busy);

        public bool IsSecondaryAvailable
          => IsExpanded() && (SecondaryState == default(ToolState) || SecondaryState == ToolState.Busy);

        public bool IsSecondaryApplicable
          => IsExpanded() && (SecondaryState == ToolState.Ready || SecondaryState == ToolState.Busy);

        public bool IsTertiaryEnabled
          => IsSelectable() && (TertiaryState == default(ToolState) || TertiaryState == ToolState.Busy);

        public bool IsTertiaryAvailable
          => IsSelectable() && (TertiaryState == default(ToolState) || TertiaryState == ToolState.Busy);

        public bool IsTertiaryApplicable
          => IsSelectable() && (TertiaryState == ToolState.Ready || TertiaryState == ToolState.Busy);

        public bool IsTertiaryPrompt
          => IsSelectable() && (TertiaryState == ToolState.Ready || TertiaryState == ToolState.Busy);

        public override bool IsEnabled() => isEnabled;

        /// <summary>
        /// Setting the same value returns without raising an event. Setting false raises
        /// IsEnabledChanged and then calls IsExpanded(false), which in turn calls
        /// IsSelectable(false), so one call can raise three events. Setting true does not cascade.
        /// </summary>
        public override void IsEnabled(bool value)
        {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                IsEnabledChanged?.Invoke(this, value);
                if (value)
                    return;
                IsExpanded(false);
            }

        public override bool IsExpanded() => isExpanded;

        public override void IsExpanded(bool value)
        {
                if (isExpanded == value)
                    return;
                isExpanded = value;
                IsExpandedChanged?.Invoke(this, value);
                if (value)
                    return;
                IsSelectable(false);
            }

        public override bool IsSelectable() => isSelectable;

        /// <summary>
        /// This is the end of the cascade; note that the event it raises is IsVisibleChanged.
        /// </summary>
        public override void IsSelectable(bool value)
        {
                if (isSelectable == value)
                    return;
                isSelectable = value;
                IsVisibleChanged?.Invoke(this, value);
            }

        /// <summary>
        /// There is no equality check, so assigning the same non-null value rebuilds Parameters
        /// again; assigning null keeps the previous Parameters.
        /// </summary>
        public ConnectionValue CurrentItem
        {
            get => currentItem;
            set
            {
                currentItem = value;
                if (currentItem != null)
                    ApplyCurrent();
            }
        }

        /// <summary>
        /// TitleChanged is raised only while SelectItem has set notifySelection, including when the
        /// new value is null.
        /// </summary>
        public ConnectionValue SelectedItem
        {
            get => selectedItem;
            private set
            {
                selectedItem = value;
                if (selectedItem != null)
                    ApplySelected();
                if (notifySelection)
                    TitleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SelectItem(a.CatalogItem item, bool notify)
        {
            notifySelection = notify;
            // A null item clears the selection, and a non-null item is wrapped as an
            // AngleRodParameters before ApplySelected copies its Length and Thickness.
            SelectedItem = item != null ? new AngleRodParameters(item, null, null, StringTable.GetString86()) : null;
            // Reset immediately, so later assignments do not raise TitleChanged.
            notifySelection = false;
        }

        /// <summary>
        /// The equality check skips reapplying when the same value is hovered repeatedly.
        /// </summary>
        public ConnectionValue HoveredItem
        {
            get => hoveredItem;
            set
            {
                if (hoveredItem == value)
                    return;
                hoveredItem = value;
                if (hoveredItem != null)
                    ApplyHovered();
            }
        }

        private void ApplyCurrent()
        {
            if (currentItem == null)
                return;
            var model = parameters?.Clone() ?? new RodProfileModel();
            model.Inset = currentItem.Thickness;
            model.Depth = currentItem.Depth;
            // Tolerance prefers Diameter; for example, Diameter 0 and Length 50 give 50. Span
            // prefers its own value, then falls back the same way, so Span 0 with the same item
            // also gives 50.
            model.Tolerance = currentItem.Diameter > Epsilon ? currentItem.Diameter : currentItem.Length;
            if (currentItem.Span > Epsilon)
                model.Span = currentItem.Span;
            else
                model.Span = currentItem.Diameter > Epsilon ? currentItem.Diameter : currentItem.Length;
            // Label is written only when a description exists; otherwise it keeps the value from
            // the model taken from Clone. The three text fields below fall back to empty strings
            // instead.
            if (currentItem.Item.Description != null)
                model.Label = currentItem.Item.Description.Abbreviation;
            model.Grade = currentItem.Item.Guid.ToString();
            model.Finish = currentItem.Item.Description?.Abbreviation ?? string.Empty;
            model.Coating = currentItem.Item.Description?.Name ?? string.Empty;
            model.Notes = currentItem.Item.Description?.Standard ?? string.Empty;
            // Goes through the Parameters setter, which rewires the Changed handler and refreshes
            // the title.
            Parameters = model;
        }

        private void ApplySelected()
        {
            if (selectedItem == null)
                return;
            Width = selectedItem.Length;
            SecondaryDimensionLimit = selectedItem.Thickness;
        }

        public void ApplyHovered()
        {
            if (hoveredItem == null)
                return;
            Height = hoveredItem.Length;
            Angle = hoveredItem.Depth;
        }

        public RodProfileModel Parameters
        {
            get => parameters;
            set
            {
                if (parameters == value)
                    return;
                if (parameters != null)
                    parameters.Changed -= OnParametersChanged;
                // A null value is replaced by a new model, so Parameters is never null after the
                // first assignment. The old model is unsubscribed first, so its later changes no
                // longer refresh this object.
                parameters = value ?? new RodProfileModel();
                parameters.Changed += OnParametersChanged;
                // Called directly because swapping the model does not raise the new model's
                // Changed event.
                OnParametersChanged(this, EventArgs.Empty);
            }
        }

        private void OnParametersChanged(object sender, EventArgs e)
        {
            Refresh();
            CaptionChanged?.Invoke(sender, e);
        }

        public override void Refresh()
        {
            // Joins Standard, Abbreviation and Caption() with the StringTable separator and drops
            // blank parts. For example, an empty Standard with Abbreviation X and Caption Y yields
            // X, the separator, then Y.
            Title(string.Join(StringTable.GetString349(), new string[] { Standard, Abbreviation, Caption() }.Where(t => !string.IsNullOrWhiteSpace(t))));
        }

        public void SetDimension(double value)
        {
            // Writes the model's own Width, not this class's Width property, which forwards to
            // Gap.
            Parameters.Width = value;
        }

        /// <summary>
        /// With no CurrentItem, these read back the Grade, Finish, Coating and Notes that
        /// ApplyCurrent stored from the same item fields, so the text survives after CurrentItem is
        /// cleared.
        /// </summary>
        public string ItemGuid
          => CurrentItem?.Item.Guid.ToString() ?? Parameters.Grade ?? string.Empty;

        public string Abbreviation
          => CurrentItem != null ? CurrentItem.Item.Description?.Abbreviation ?? string.Empty : Parameters.Finish ?? string.Empty;

        public string Name
          => CurrentItem != null ? CurrentItem.Item.Description?.Name ?? string.Empty : Parameters.Coating ?? string.Empty;

        public string Standard
          => CurrentItem != null ? CurrentItem.Item.Description?.Standard ?? string.Empty : Parameters.Notes ?? string.Empty;

        // The builder's names for this model's values, by the order of declaration (the report
        // model's twins in brackets): the count mode and the side selector (GetModeFlag,
        // GetKindValue), the primary/secondary/tertiary flags (CanActivate/CanEdit).
        public new int Keywords() => ModeIndex;

        public new int Synonyms() => LoadModeIndex;

        public new bool SelectedRecords() => IsPrimaryAvailable;

        public new bool IsVisible() => IsPrimaryApplicable;

        public new bool IsLocked() => IsSecondaryAvailable;

        public new bool Label() => IsSecondaryApplicable;

        public new bool GetGuid() => IsTertiaryEnabled;

        // The options page's names for the three states (after the count and side in the same order: as the report
        // model's Keywords/Synonyms/Layout are its first/flange/web positions).
        public new ToolState Layout => PrimaryState;

        public new ToolState Info => SecondaryState;

        public new ToolState Records => TertiaryState;

        /// <summary>
        /// Subscribes to this class's hiding CaptionChanged, the one raised by OnParametersChanged.
        /// </summary>
        public void AddCaptionChanged(EventHandler handler) => CaptionChanged += handler;
    }
}
