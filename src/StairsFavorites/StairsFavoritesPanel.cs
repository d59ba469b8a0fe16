/*
 * Builds a tab that stacks a selection tracker, a side combo box, a flag combo box and four child
 * presenters in one grid column, all bound to a single current favorite entry taken from the
 * collection. Selection changes reported by the tracker replace the current entry and push it to
 * all four child presenters and both combos. Combo edits write into that entry, save through the
 * base class and publish messages on the event bus. Messages handed to OnMessage rebuild the
 * combos or refill the tracker. Change events raised by the child presenters are re-raised to this
 * tab's own handlers.
 */
using L;
using System;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Presentation.Controls;
using Contracts = WELBETOR.RalreRio.Presentation.Controls.Contracts;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Markup;
using App.Bindings;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using EventBus = A.EventBus;
using static ParameterDialogs.ComboBoxExtensions;

namespace StairsFavorites
{
    internal class StairsFavoritesPanel : App.Bindings.FavoriteTabBase
    {
        #region Fields

        /// <summary>
        /// Items currently shown in the side combo; UpdateSideComboBox rebuilds this array and then
        /// indexes it with the combo's selected index, so the two must stay in step.
        /// </summary>
        private Contracts.CustomComboBoxItemContract[] sideItems;
        private readonly GridControl grid;
        /// <summary>
        /// Shared with the caller; when IsSet() is true the first entry is treated as current, the
        /// options panel gets index -1, and a RefreshMessage makes SyncEntries run.
        /// </summary>
        private readonly App.Bindings.SelectionState selectionState;
        private Contracts.CustomComboBoxItemContract[] flagItems;
        private readonly FavoriteContext context;
        private readonly A.EventBus eventBus;

        /// <summary>
        /// Raised while UpdateSideComboBox rewrites the combo, so OnSideChanged returns without
        /// saving or publishing during that rewrite.
        /// </summary>
        private bool isUpdatingSide;
        private CustomComboBox sideComboBox;
        private FavoriteEntry currentEntry;
        /// <summary>
        /// Multicast handler built by AddChangedHandler; every child presenter change is re-raised
        /// through it with this tab as the sender.
        /// </summary>
        private System.EventHandler<A.ChangeEventArgs> changed;

        /// <summary>
        /// Grid coordinates: each combo sits alone in a 1x1 grid at cell (0, 0), and the main grid
        /// has RowCount rows in one column.
        /// </summary>
        private const int SingleCell = 1;
        private const int FirstIndex = 0;
        private const int RowCount = 8;

        private bool isUpdatingFlag;
        private StraightStairsFavoriteEditor2 editor;
        private readonly L.FavoriteCollection favorites;
        private StairsParametersPanel2 parametersPanel;
        private App.Bindings.StairsSummaryPanel summaryPanel;
        private CustomComboBox flagComboBox;
        private StairsOptionsPanel optionsPanel;
        private App.Bindings.SelectionTracker selectionTracker;

        #endregion

        #region Presenters creation 

        /// <summary>
        /// Built first in BuildLayout from the entries of favorites.N(), with OnSelectionChanged
        /// passed as its selection callback.
        /// </summary>
        private void CreateSelectionTracker()
        {
            selectionTracker = new App.Bindings.SelectionTracker(favorites.N());
            selectionTracker.AddSelectionChanged(OnSelectionChanged);
        }

        private TFlex.Dialogs.BaseControl CreateParametersPanel()
        {
            // Gets the current entry, the base class's favoriteSource, the bus and the context;
            // its change events reach OnParametersChanged.
            parametersPanel = new StairsParametersPanel2(
                currentEntry,
                favoriteSource,
                eventBus,
                context);
            parametersPanel.AddChangedHandler(OnParametersChanged);

            return parametersPanel.CreateControl();
        }

        private TFlex.Dialogs.BaseControl CreateOptionsPanel()
        {
            optionsPanel = new StairsOptionsPanel(currentEntry, eventBus, context, favoriteSource);
            optionsPanel.AddChangedHandler(OnOptionsChanged);

            return optionsPanel.CreateControl();
        }

        private TFlex.Dialogs.BaseControl CreateEditor()
        {
            editor = new StraightStairsFavoriteEditor2(favorites, eventBus, context, favoriteSource);
            editor.AddChangedHandler(OnEditorChanged);
            return editor.CreateControl();
        }

        private TFlex.Dialogs.BaseControl CreateSummaryPanel()
        {
            summaryPanel = new App.Bindings.StairsSummaryPanel(eventBus, currentEntry);
            summaryPanel.AddValueChanged(OnSummaryChanged);
            return summaryPanel.GetRootControl();
        }

        private TFlex.Dialogs.BaseControl CreateSideComboBox()
        {
            var hint = Labels.aj();

            var width = new System.Windows.GridLength(60);

            sideItems = GetSideItems();
            // The combo is disabled when the entry's access level is AC, the same case in which
            // GetSideItems offers a single item.
            sideComboBox = new CustomComboBox()
            {
                IsEnabled = currentEntry.aa() != L.AccessLevel.AC ? true : false,
                Height = 28,
            };
            sideComboBox.A().A(
                hint,
                sideItems,
                null,
                width);

            sideComboBox.A().A(OnSideChanged);

            GridControl gridControl = new GridControl();
            gridControl.SetDimensions(SingleCell, SingleCell);
            // A fresh Guid string gives each wrapped native control a distinct name, even when
            // this method runs more than once.
            gridControl.SetControl(FirstIndex, FirstIndex, new NativeControl(System.Guid.NewGuid().ToString(), new WPFWindow(sideComboBox)));

            return gridControl;
        }

        /// <summary>
        /// Handles a pick in the side combo. The guard skips changes made by UpdateSideComboBox. A
        /// sender that is not a CustomComboBoxModel, or whose A() result has no Value, is ignored.
        /// Otherwise the side is written into the entry, the favorite is saved, and a
        /// FavoriteChangedMessage is published before a RefreshMessage.
        /// </summary>
        private void OnSideChanged(object sender, EventArgs e)
        {
            if (isUpdatingSide)
            {
                return;
            }

            var control = sender as WELBETOR.RalreRio.Presentation.Controls.CustomComboBoxModel;

            if (control == null)
            {
                return;
            }
            else
            {
                if (control.A()?.Value == null)
                {
                    return;
                }

                // Value holds the SideKind placed there by GetSideItems, so this cast fits every
                // item the combo can show.
                currentEntry.A((L.SideKind)control.A().Value);
                base.SaveToFavorite(favorites);

                eventBus.A(this, new k.FavoriteChangedMessage(currentEntry.U()));
                eventBus.A(this, new k.RefreshMessage());
            }
        }
        
        /// <summary>
        /// With access level AC only SideKind.B is offered. Otherwise B is at index 0 and A at
        /// index 1. UpdateSideComboBox reads the entry's side back from whichever item is selected,
        /// so this order decides what gets written.
        /// </summary>
        private Contracts.CustomComboBoxItemContract[] GetSideItems()
        {
            if (currentEntry.aa() == L.AccessLevel.AC)
            {
                return new Contracts.CustomComboBoxItemContract[]
                {
                    new Contracts.CustomComboBoxItemContract(Labels.ai(), L.SideKind.B),
                };
            }
            else
            {
                return new Contracts.CustomComboBoxItemContract[]
                {
                    new Contracts.CustomComboBoxItemContract(Labels.aJ(), L.SideKind.B),
                    new Contracts.CustomComboBoxItemContract(Labels.aK(), L.SideKind.A),
                };
            }
        }

        /// <summary>
        /// Mirrors CreateSideComboBox for the boolean flag, with the same disabled rule, the same
        /// 60-unit label width and the same 28-unit height.
        /// </summary>
        private TFlex.Dialogs.BaseControl CreateFlagComboBox()
        {
            var hint = Labels.bQ();

            var width = new System.Windows.GridLength(60);

            flagItems = GetFlagItems();
            flagComboBox = new CustomComboBox()
            {
                IsEnabled = currentEntry.aa() != L.AccessLevel.AC ? true : false,
                Height = 28,
            };
            flagComboBox.A().A(
                hint,
                flagItems,
                null,
                width);

            flagComboBox.A().A(OnFlagChanged);

            GridControl gridControl = new GridControl();
            gridControl.SetDimensions(SingleCell, SingleCell);
            gridControl.SetControl(FirstIndex, FirstIndex, new NativeControl(System.Guid.NewGuid().ToString(), new WPFWindow(flagComboBox)));

            return gridControl;
        }

        /// <summary>
        /// Same guard and checks as OnSideChanged. The chosen bool goes into the entry, and a
        /// FlagChangedMessage carrying the entry's flag is published before the RefreshMessage.
        /// </summary>
        private void OnFlagChanged(object sender, EventArgs e)
        {
            if (isUpdatingFlag)
            {
                return;
            }

            var control = sender as WELBETOR.RalreRio.Presentation.Controls.CustomComboBoxModel;

            if (control == null)
            {
                return;
            }
            else
            {
                if (control.A()?.Value == null)
                {
                    return;
                }

                currentEntry.A((bool)control.A().Value);
                base.SaveToFavorite(favorites);

                eventBus.A(this, new k.FlagChangedMessage(currentEntry.A()));
                eventBus.A(this, new k.RefreshMessage());
            }
        }

        /// <summary>
        /// With access level AC only true is offered. Otherwise true is at index 0 and false at
        /// index 1.
        /// </summary>
        private Contracts.CustomComboBoxItemContract[] GetFlagItems()
        {
            if (currentEntry.aa() == L.AccessLevel.AC)
            {
                return new Contracts.CustomComboBoxItemContract[]
                {
                    new Contracts.CustomComboBoxItemContract(Labels.bP(), true),
                };
            }
            else
            {
                return new Contracts.CustomComboBoxItemContract[]
                {
                    new Contracts.CustomComboBoxItemContract(Labels.bp(), true),
                    new Contracts.CustomComboBoxItemContract(Labels.bo(), false),
                };
            }
        }

        /// <summary>
        /// Stores the tracker's enabled flag and index in selectionState, then picks the current
        /// entry. It is the first entry when IsSet() is true, otherwise the entry at the stored
        /// index: index 2 picks the third entry of favorites.N(), and an index past the end throws.
        /// Child presenters are null-checked because the tracker is created before them in
        /// BuildLayout.
        /// </summary>
        private void OnSelectionChanged(object sender, App.Bindings.ItemStateEventArgs stairsStepsAmountSettingsChangedEventArgs)
        {
            selectionState.Set(stairsStepsAmountSettingsChangedEventArgs.Enabled(), stairsStepsAmountSettingsChangedEventArgs.Index());

            currentEntry = selectionState.IsSet() ? favorites.N().First() : favorites.N().ToList()[selectionState.Value()];
            var distanceToWallWayIndex = selectionState.IsSet() ? -1 : selectionState.Value();

            optionsPanel?.SetSelectedIndex(distanceToWallWayIndex);

            parametersPanel?.SetModel(currentEntry);
            optionsPanel?.SetModel(currentEntry);
            editor?.OnModelChanged(currentEntry);
            summaryPanel?.SetStairs(currentEntry);
            // The combos are rebuilt last, so their items, selection and enabled state follow the
            // newly chosen entry.
            this.UpdateSideComboBox();
            this.UpdateFlagComboBox();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Passes the current entry to A on every other entry of favorites.N(); the current one is
        /// skipped by an == comparison. This runs only from OnMessage, and only when
        /// selectionState.IsSet() is true.
        /// </summary>
        private void SyncEntries()
        {
            foreach (var stairsVariation in favorites.N())
            {
                if (stairsVariation == currentEntry)
                    continue;

                stairsVariation.A(currentEntry);
            }
        }

        private bool IsSelectedSide(Contracts.CustomComboBoxItemContract item)
        {
            return (L.SideKind)item.Value == currentEntry.U();
        }

        private bool IsSelectedFlag(Contracts.CustomComboBoxItemContract item)
        {
            return (bool)item.Value == currentEntry.A();
        }

        /// <summary>
        /// Forwards the entries to the tracker; the null check covers calls made while
        /// selectionTracker is still unset.
        /// </summary>
        public void SetFavorites(IEnumerable<FavoriteEntry> addressedVariations)
        {
            selectionTracker?.AppendItems(addressedVariations);
        }

        private void UpdateSideComboBox()
        {
            // The flag stays raised through every step, including the publish, so any
            // OnSideChanged call made before it is cleared returns early.
            isUpdatingSide = true;
            // sideItems is rebuilt here, so the next two lines index the items now shown.
            sideItems = GetSideItems();
            sideComboBox.A().A(sideItems);
            sideComboBox.A().SelectedIndex = L.FavoriteIndexLookup.A(sideItems, IsSelectedSide);
            // Writes the shown item's side back into the entry so entry and combo agree. With
            // access level AC the array holds only SideKind.B.
            currentEntry.A((L.SideKind)sideItems[sideComboBox.A().SelectedIndex].Value);
            // Enabled state is recomputed on each call because OnSelectionChanged may have
            // replaced currentEntry.
            sideComboBox.IsEnabled = currentEntry.aa() != L.AccessLevel.AC;
            eventBus.A(this, new k.FavoriteChangedMessage(currentEntry.U()));
            isUpdatingSide = false;
        }

        private void UpdateFlagComboBox()
        {
            isUpdatingFlag = true;
            // flagItems is rebuilt here, so the next two lines index the items now shown.
            flagItems = GetFlagItems();
            flagComboBox.A().A(flagItems);
            flagComboBox.A().SelectedIndex = L.FavoriteIndexLookup.A(flagItems, IsSelectedFlag);
            // Same write-back as the side combo. With access level AC the array holds only true.
            currentEntry.A((bool)flagItems[flagComboBox.A().SelectedIndex].Value);
            flagComboBox.IsEnabled = currentEntry.aa() != L.AccessLevel.AC;
            eventBus.A(this, new k.FlagChangedMessage(currentEntry.A()));
            isUpdatingFlag = false;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Fields are assigned before BuildLayout because the create methods read currentEntry,
        /// favorites, eventBus and context. First() throws InvalidOperationException when the
        /// collection is empty, so at least one favorite is required. The grid gets RowCount rows
        /// in one column and becomes the base Control.
        /// </summary>
        public StairsFavoritesPanel(
            L.FavoriteCollection stairs,
            d.FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> stairsSettingsFavoriteRepository,
            A.EventBus updateInformationController,
            App.Bindings.SelectionState stepsAmountSettings,
            FavoriteContext wasDetaliPushedButtonEvent)
            : base(stairsSettingsFavoriteRepository)
        {
            eventBus = updateInformationController;
            selectionState = stepsAmountSettings;
            context = wasDetaliPushedButtonEvent;

            favorites = stairs;
            currentEntry = stairs.N().First();
            grid = new GridControl();
            grid.SetDimensions(RowCount, SingleCell);
            base.Control = grid;
            base.Control.Label = Labels.e();

            BuildLayout();
            // OnMessage is handed to the bus only after BuildLayout, so both combos it may rebuild
            // already exist by then.
            eventBus.A(OnMessage);
        }

        #endregion

        #region IParametricPresenter 

        /// <summary>
        /// The combos are rebuilt from currentEntry before each child presenter applies its own
        /// state.
        /// </summary>
        public override void Refresh()
        {
            UpdateSideComboBox();
            UpdateFlagComboBox();
            parametersPanel?.Apply();
            optionsPanel?.Apply();
            editor?.Apply();
        }

        /// <summary>
        /// A FavoriteSelectedMessage rebuilds whichever combos exist. A RefreshMessage first runs
        /// SyncEntries when selectionState.IsSet() is true, then passes the full entry list to the
        /// tracker. A null argument matches neither test.
        /// </summary>
        private void OnMessage(
            object sender,
            A.MessageEventArgs updateControlsEventArgs)
        {
            if (updateControlsEventArgs?.A() is k.FavoriteSelectedMessage)
            {
                if (sideComboBox != null)
                {
                    UpdateSideComboBox();
                }
                if (flagComboBox != null)
                {
                    UpdateFlagComboBox();
                }
            }

            if (updateControlsEventArgs?.A() is k.RefreshMessage)
            {
                if (selectionState.IsSet())
                {
                    SyncEntries();
                }

                selectionTracker?.AppendItems(favorites.N());
            }
        }

        /// <summary>
        /// Delegate.Combine appends the handler, so adding the same handler twice makes it run
        /// twice.
        /// </summary>
        public override void AddChangedHandler(EventHandler<A.ChangeEventArgs> handler)
        {
            changed = (EventHandler<A.ChangeEventArgs>)Delegate.Combine(changed, handler);
        }

        /// <summary>
        /// Delegate.Remove drops the last matching occurrence; removing a handler that was never
        /// added leaves the list unchanged.
        /// </summary>
        public override void RemoveChangedHandler(EventHandler<A.ChangeEventArgs> handler)
        {
            changed = (EventHandler<A.ChangeEventArgs>)Delegate.Remove(changed, handler);
        }

        #region Private

        /// <summary>
        /// Creation order fixes the rows: tracker in row 0, side and flag combos in rows 1 and 2,
        /// then parameters, options, editor and summary in rows 3 to 6.
        /// </summary>
        private void BuildLayout()
        {
            CreateSelectionTracker();
            var widthControl = CreateSideComboBox();
            var flagControl = CreateFlagComboBox();
            var parametersControl = CreateParametersPanel();
            var optionsControl = CreateOptionsPanel();
            var editorControl = CreateEditor();
            var parallelStairsWidthControl = CreateSummaryPanel();

            grid.SetControl(0, 0, selectionTracker.Control);
            grid.SetControl(1, 0, widthControl);
            grid.SetControl(2, 0, flagControl);
            grid.SetControl(3, 0, parametersControl);
            grid.SetControl(4, 0, optionsControl);
            grid.SetControl(5, 0, editorControl);
            grid.SetControl(6, 0, parallelStairsWidthControl);
        }

        /// <summary>
        /// Each of the four child handlers re-raises the event unchanged with this tab as sender;
        /// nothing happens when no handler is attached.
        /// </summary>
        private void OnParametersChanged(
            object sender,
            A.ChangeEventArgs newInformationEventArgs)
        {
            changed?.Invoke(this, newInformationEventArgs);
        }

        private void OnOptionsChanged(
            object sender,
            A.ChangeEventArgs newInformationEventArgs)
        {
            changed?.Invoke(this, newInformationEventArgs);
        }

        private void OnEditorChanged(
            object sender,
            A.ChangeEventArgs newInformationEventArgs)
        {
            changed?.Invoke(this, newInformationEventArgs);
        }
        private void OnSummaryChanged(
            object sender,
            A.ChangeEventArgs newInformationEventArgs)
        {
            changed?.Invoke(this, newInformationEventArgs);
        }

        #endregion

        #endregion
    }
}
