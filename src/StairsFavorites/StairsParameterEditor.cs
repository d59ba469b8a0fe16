/*
 * Base for a form row that edits one model parameter, in millimetres, inside a favorite
 * collection. The constructor builds title, symbol and numeric input cells. An edit flows from the
 * input through the collection to each favorite entry in the context, then to the current favorite
 * item, then out as a series of bus messages. Apply writes the parameter into the input with
 * _applying set, so the value handler ignores that write. Input start and completion reach
 * _changed listeners as change notices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using L;
using a;
using d;
using k;
using App.Bindings;
using Resources;
using WELBETOR.RalreRio.Stairs.Favorites;
using TFlex.Dialogs;
using TFlex.Model;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using Formatter = a.Formatter;

namespace StairsFavorites
{
    internal abstract class StairsParameterEditor
        : FavoriteEditorBase
    {
        #region Fields

        private readonly string               _title;
        private readonly string               _symbol;
        private readonly string               _parameterName;
        private readonly FavoriteCollection   _collection;
        private Parameter                     _parameter;
        private readonly EventBus             _eventBus;
        private readonly FavoriteContext      _context;
        private EventHandler<ChangeEventArgs> _changed;
        /// <summary>
        /// True only during Apply. OnValueChanged returns early while it is set, so writing the
        /// model value into the control does not echo back as an edit.
        /// </summary>
        private bool                          _applying;
        private NumericParameterControl       _input;

        #endregion

        #region Constructors

        protected StairsParameterEditor(
            FavoriteCollection collection,
            Parameter          parameter,
            EventBus           eventBus,
            FavoriteContext    context,
            string             symbol,
            string             title,
            string             parameterName,
            FavoriteEditorContext<StraightStairsFavoriteItemPayload> source)
            : base(source)
        {
            _collection    = collection;
            _symbol        = symbol;
            _title         = title;
            _parameterName = parameterName;
            _context       = context;
            _eventBus      = eventBus;
            _parameter     = parameter;

            // The fields are assigned before this call because CreateItems reads _parameter,
            // _title, _symbol and _parameterName.
            base.A((IEnumerable<IControlItem>)CreateItems());

            _applying = false;
        }

        #endregion

        #region Overrides

        public override void AddChangedHandler(EventHandler<ChangeEventArgs> handler) => _changed += handler;

        public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> handler) => _changed -= handler;

        public override void Apply()
        {
            _applying = true;
            _input?.A(_parameter);
            _applying = false;
        }

        /// <summary>The row as one control: its cells side by side.</summary>
        public override BaseControl CreateControl()
        {
            // Materialized once so Count and the indexer use the same snapshot; for example, three
            // cells give a 1-by-3 grid.
            var cells = GetCells().ToList();
            var grid = new GridControl();
            grid.SetDimensions(1, cells.Count);
            for (int i = 0; i < cells.Count; i++)
                grid.SetControl(0, i, cells[i].GetControl());
            return grid;
        }

        #endregion

        /// <summary>
        /// Only replaces the reference; the input receives the new parameter when Apply next passes
        /// it.
        /// </summary>
        public void SetParameter(Parameter parameter)
        {
            _parameter = parameter;
        }

        #region Private helpers

        private IControlItem[] CreateItems()
        {
            var titleLabel  = new ControlLabel(_title);
            var symbolLabel = new ControlLabel(_symbol);

            _input = new NumericParameterControl(_parameter, TFlex.Application.Units.CommonUnits.Milimeter, _parameterName);
            _input.A(new EventHandler<ValueChangedEventArgs>(OnValueChanged));
            _input.A(new EventHandler(OnInputStarted));
            _input.B(new EventHandler(OnInputCompleted));

            return new IControlItem[] { titleLabel, symbolLabel, _input };
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (_applying)
            {
                return;
            }

            // Hands the parameter and CopyInputValue to the collection's A. CopyInputValue reads
            // the input's current value.
            _collection.A(_parameter, new Action<Parameter>(CopyInputValue));

            // Every entry is passed to the context before the favorite is saved, and the per-entry
            // bus messages are sent only after the save.
            foreach (FavoriteEntry entry in _collection.N())
            {
                _context.A(entry);
            }

            SaveToFavorite(_collection);

            foreach (FavoriteEntry entry in _collection.N())
            {
                _eventBus.A(this, new ItemSelectedEvent(entry.B()));
                // The values event carries five values read from the entry, after the selection
                // event for the same entry.
                _eventBus.A(this, new ItemValuesEvent(entry.J(), entry.i(), entry.j(), entry.g(), entry.H()));
            }

            // A single refresh is published after all entries, not one per entry.
            _eventBus.A(this, new RefreshMessage());
        }

        private void OnInputStarted(object sender, EventArgs e)
        {
            // The start notice is titled with the parameter name, while the completion notice uses
            // a fixed string; neither carries change items.
            var info = new ChangeInfo(_parameterName, Array.Empty<ChangeItem>());
            _changed?.Invoke(this, new ChangeEventArgs(info));
        }

        /// <summary>
        /// Listeners are notified before the change is applied. A sender that is not a
        /// NumericParameterControl is left unapplied.
        /// </summary>
        private void OnInputCompleted(object sender, EventArgs e)
        {
            var info = new ChangeInfo(StringTable.Text203(), Array.Empty<ChangeItem>());
            _changed?.Invoke(this, new ChangeEventArgs(info));

            var numericInput = (sender as NumericParameterControl)?.GetNumericControl();
            if (numericInput == null)
            {
                return;
            }

            numericInput.ApplyChanges();
        }

        private void CopyInputValue(Parameter parameter)
        {
            // The as-cast yields null when the input's control is not a NumericInputControl, and
            // that null is passed on to Formatter.A.
            Formatter.A(parameter, ((IParameterInput)_input).A() as NumericInputControl);
        }

        #endregion
    }
}
