/*
 * Lays out a two-row tab, built entirely in the constructor. The top row holds the straight-stairs
 * favorite control; the bottom row holds a general-settings editor with all five toggles and its
 * frame shown. Change events from the top control are re-raised to this tab's own subscribers,
 * with the tab as the sender. Refresh reapplies both parts from the shared favorites collection.
 */
using System;
using A;
using App.Bindings;
using c;
using d;
using WELBETOR.RalreRio.Stairs.Favorites;
using L;
using TFlex.Dialogs;

namespace StairsFavorites
{
    internal class StraightStairsFavoritePanel : FavoriteTabBase
    {
        /// <summary>
        /// Two rows and one column; LoadDynamicParameters fills rows 0 and 1 in the order of its
        /// sections array.
        /// </summary>
        private const int RowCount = 2;
        private const int ColumnCount = 1;
        private const int ColumnIndex = 0;

        private readonly ServiceLocator _k;
        private readonly FavoriteCollection _favorites;
        private StraightStairsFavoriteControl _favoriteControl;
        private readonly GridControl _gridControl;
        private StraightStairsFavoriteEditor _favoriteEditor;
        private readonly EventBus _eventBus;
        private EventHandler<ChangeEventArgs> _notifyValuesChanged;

        public override void AddChangedHandler(EventHandler<ChangeEventArgs> e)
        {
            _notifyValuesChanged += e;
        }

        public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> e)
        {
            _notifyValuesChanged -= e;
        }

        public override void Refresh()
        {
            // The control is reset first, returning its list to the all-entries mode, and then the
            // editor reapplies its values.
            _favoriteControl?.Apply();
            _favoriteEditor?.Apply();
        }

        public StraightStairsFavoritePanel(ServiceLocator k, FavoriteCollection favorites, FavoriteEditorContext<StraightStairsFavoriteItemPayload> f)
            : base(f)
        {
            _k = k;
            _eventBus = k.Get<EventBus>();
            _favorites = favorites;
            _gridControl = new GridControl();
            _gridControl.SetDimensions(RowCount, ColumnCount);
            // Control has to be assigned before its Label can be set.
            this.Control = _gridControl;
            this.Control.Label = Labels.DynamicParameters();

            LoadDynamicParameters();
        }

        private void LoadDynamicParameters()
        {
            BaseControl columnsSection = CreateColumnsSpecification();
            BaseControl generalParamsSection = CreateGeneralParams();

            var sections = new[] { columnsSection, generalParamsSection };
            // Section i goes to row i, so the array order fixes the top-to-bottom order.
            for (int i = 0; i < sections.Length; i++)
            {
                var section = sections[i];
                _gridControl.SetControl(i, ColumnIndex, section);
            }
        }

        private BaseControl CreateColumnsSpecification()
        {
            _favoriteControl = new StraightStairsFavoriteControl(_k, _favorites, favoriteSource);
            // Subscribes before the control is built, so its checkbox changes reach
            // OnValuesChanged.
            _favoriteControl.AddChangedHandler(OnValuesChanged);
            return _favoriteControl.CreateControl();
        }

        private BaseControl CreateGeneralParams()
        {
            // The editor shares the same collection and event bus as the favorite control.
            var editor = new StraightStairsFavoriteEditor(_favorites, _favorites.GeneralSettings(), _eventBus, favoriteSource);
            editor.FourthToggleVisible = true;
            editor.ThirdToggleVisible = true;
            editor.FirstToggleVisible = true;
            editor.SecondToggleVisible = true;
            editor.FifthToggleVisible = true;
            editor.FrameVisible = true;
            _favoriteEditor = editor;
            return _favoriteEditor.CreateControl();
        }

        private void OnValuesChanged(object sender, ChangeEventArgs e)
        {
            // Re-raises the control's change with this tab as sender. Nothing is raised when no
            // handler is attached.
            _notifyValuesChanged?.Invoke(this, e);
        }
    }
}
