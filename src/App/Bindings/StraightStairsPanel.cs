/*
 * Builds a framed two-row form for a favorite collection: a numeric input and a check box, each
 * with title and symbol labels. Edits flow from the controls into the collection, then into the
 * current favorite item, then out as local events and event bus messages. RefreshControls and
 * RefreshNumeric write collection values back into the controls under the _updating flag, which
 * keeps the handlers from treating those writes as user edits. The collection's k() value decides
 * which of the two calls, D or c, the numeric input receives.
 */
using System;
using A;
using L;
using a;
using d;
using k;
using Resources;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;
using WELBETOR.RalreRio.Stairs.Favorites;
using TFlex.Dialogs;
using StringTable = StairsFavorites.Resources.StringTable;
using Formatter = a.Formatter;
using aS = a.CheckParameterControl;
using kG = k.FlagChangedMessage;

namespace App.Bindings
{
    internal class StraightStairsPanel
    {
        #region Fields

        private readonly BaseControl        _panel;
        private EventHandler                _changed;
        private EventHandler                _checked;
        private readonly FavoriteCollection _collection;
        private readonly EventBus           _eventBus;
        private readonly FavoriteEditorContext<StraightStairsFavoriteItemPayload> _favoriteSource;
        private NumericParameterControl     _numericInput;
        private aS                          _checkInput;
        /// <summary>
        /// True while collection values are written into the controls; both change handlers return
        /// early during that window.
        /// </summary>
        private bool                        _updating;

        #endregion

        #region Constructors

        public StraightStairsPanel(FavoriteCollection collection, EventBus eventBus, FavoriteEditorContext<StraightStairsFavoriteItemPayload> favoriteSource)
        {
            _collection     = collection;
            _eventBus       = eventBus;
            _favoriteSource = favoriteSource;
            // Built last, because BuildPanel calls RefreshControls, which reads the collection.
            _panel          = BuildPanel();
        }

        #endregion

        public BaseControl GetPanel() => _panel;

        public void AddChangedHandler(EventHandler handler) => _changed += handler;

        public void RemoveChangedHandler(EventHandler handler) => _changed -= handler;

        public void AddCheckedHandler(EventHandler handler) => _checked += handler;

        public void RemoveCheckedHandler(EventHandler handler) => _checked -= handler;

        /// <summary>
        /// Writes both collection values into the controls and then syncs the input state, with the
        /// handlers muted throughout.
        /// </summary>
        public void RefreshControls()
        {
            _updating = true;
            _numericInput.A(_collection.L());
            _checkInput.A(_collection.k());
            UpdateInputState();
            _updating = false;
        }

        /// <summary>
        /// Same as RefreshControls but leaves the check box untouched.
        /// </summary>
        public void RefreshNumeric()
        {
            _updating = true;
            _numericInput.A(_collection.L());
            UpdateInputState();
            _updating = false;
        }

        #region Private helpers

        private BaseControl BuildPanel()
        {
            var frame = new FrameControl();
            frame.Orientation = GroupControlOrientation.Vertical;
            frame.HorizontalAlignment = HorizontalAlignment.Left;
            frame.HeaderText = Labels.Bb();
            frame.AutoAddLabelColon = true;

            var table = new FormTable(new DefaultLayout(), LayoutConstants.bhi, 2, LayoutConstants.bhh);
            table.A(new IFormRow[] { CreateNumericRow(), CreateCheckRow() });
            frame.Children.Add(table.A());

            // Runs after both rows are created, so both input fields are assigned by this point.
            RefreshControls();

            return frame;
        }

        private IFormRow CreateNumericRow()
        {
            var titleLabel  = new ControlLabel(Labels.BB());
            var symbolLabel = new ControlLabel(Labels.BC());

            // Created with a null unit, unlike the parameter editor's millimetre inputs.
            _numericInput = new NumericParameterControl(_collection.L(), null, StringTable.Text221());
            _numericInput.A(new EventHandler<ValueChangedEventArgs>(OnValueChanged));

            return new FormRow(new IControlItem[] { titleLabel, symbolLabel, _numericInput });
        }

        /// <summary>
        /// Order matters: the collection value and the control's value go to Formatter.A, the
        /// favorite is saved, local listeners are notified, and a refresh is published on the bus
        /// last.
        /// </summary>
        private void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            Formatter.A(_collection.L(), _numericInput.g());
            SaveToFavorite(_collection);
            _changed?.Invoke(this, EventArgs.Empty);
            _eventBus.A(this, new RefreshMessage());
        }

        private IFormRow CreateCheckRow()
        {
            var titleLabel  = new ControlLabel(Labels.d());
            var symbolLabel = new ControlLabel(Labels.E());

            _checkInput = new aS(string.Empty, _collection.k());
            _checkInput.A(new EventHandler<CheckedChangedEventArgs>(OnCheckedChanged));

            return new FormRow(new IControlItem[] { titleLabel, symbolLabel, _checkInput });
        }

        /// <summary>
        /// Stores true only for Checked; any other state stores false. It then updates the numeric
        /// input's state, saves, publishes the flag message with the stored value, and raises
        /// _checked last.
        /// </summary>
        private void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            _collection.C(e.Arg == CheckState.Checked);
            UpdateInputState();
            SaveToFavorite(_collection);
            _eventBus.A(this, new kG(_collection.k()));
            _checked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Skips the update when called before the numeric control exists.
        /// </summary>
        private void UpdateInputState()
        {
            if (_numericInput == null)
            {
                return;
            }

            if (_collection.k())
            {
                ((IParameterInput)_numericInput).D();
                return;
            }

            ((IParameterInput)_numericInput).c();
        }

        /// <summary>
        /// This panel does not derive from the base classes, so it keeps its own copy of their save
        /// step, including the same silent skip when no matching item is found.
        /// </summary>
        private void SaveToFavorite(FavoriteCollection collection)
        {
            var favoriteItem =
                _favoriteSource.b()?.b() as FavoriteItem<StraightStairsFavoriteItemPayload>;

            if (favoriteItem != null)
            {
                favoriteItem.Payload.A(collection);
                _favoriteSource?.A((IFavoriteItem)favoriteItem);
            }
        }

        #endregion
    }
}
