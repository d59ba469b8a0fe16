/*
 * Builds a framed four-row form for a straight-stairs favorite: one StairsParameterEditor
 * sub-editor per flight, then two disabled rows that show each flight's value under a label naming
 * its abbreviation. Change events from the sub-editors are passed on unchanged to this editor's
 * subscribers. Apply first points each sub-editor at the collection's current flight parameter and
 * applies it, then refreshes the display rows. Bus messages for either flight refresh the matching
 * row as well.
 */
using System;
using A;
using a;
using App.Bindings;
using D;
using d;
using WELBETOR.RalreRio.Stairs.Favorites;
using L;
using l;
using Resources;
using TFlex.Dialogs;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using IStairFavorite = global::Stairs.Catalog.Dimension;
using PrimaryFlightMessage = k.PrimaryFlightMessage;
using SecondaryFlightMessage = k.SecondaryFlightMessage;
using ChangeEventArgs = A.ChangeEventArgs;

namespace StairsFavorites
{
    internal class StraightStairsFavoriteEditor2 : FavoriteControlBase
    {
        /// <summary>
        /// Built once in the constructor; CreateControl always returns this same control.
        /// </summary>
        private readonly BaseControl content;
        private EventHandler<ChangeEventArgs> changed;
        private readonly FavoriteCollection favorites;
        private readonly EventBus eventBus;
        private readonly FavoriteContext context;
        private ControlLabel primaryLabel;
        private NumericParameterControl primaryControl;
        private ControlLabel secondaryLabel;
        private NumericParameterControl secondaryControl;
        /// <summary>
        /// Created by the row builders during BuildControl; Apply skips them through its
        /// null-conditional calls while they are null.
        /// </summary>
        private StairsParameterEditor primaryEditor;
        private StairsParameterEditor secondaryEditor;

        public override BaseControl CreateControl() => content;

        public override void AddChangedHandler(EventHandler<ChangeEventArgs> h)
        {
            // Compare-exchange retry loop: swap in the combined delegate only if the field still
            // holds the value read, otherwise retry.
            EventHandler<ChangeEventArgs> handler2 = changed;
            EventHandler<ChangeEventArgs> handler;
            do
            {
                handler = handler2;
                var handler3 = (EventHandler<ChangeEventArgs>)Delegate.Combine(handler, h);
                handler2 = System.Threading.Interlocked.CompareExchange(ref changed, handler3, handler);
            } while (handler2 != handler);
        }

        public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> h)
        {
            EventHandler<ChangeEventArgs> handler2 = changed;
            EventHandler<ChangeEventArgs> handler;
            do
            {
                handler = handler2;
                var handler3 = (EventHandler<ChangeEventArgs>)Delegate.Remove(handler, h);
                handler2 = System.Threading.Interlocked.CompareExchange(ref changed, handler3, handler);
            } while (handler2 != handler);
        }

        public override void Apply()
        {
            // Both sub-editors receive their parameters before either is applied, so each applies
            // against the collection's current flight parameter.
            primaryEditor?.SetParameter(favorites.PrimaryFlightParameter());
            secondaryEditor?.SetParameter(favorites.SecondaryFlightParameter());
            primaryEditor?.Apply();
            secondaryEditor?.Apply();
            // Builds the same messages the bus delivers, so the display rows are refreshed by the
            // bus handlers.
            this.OnPrimaryFlightChanged(new PrimaryFlightMessage(favorites.PrimaryFlight()));
            this.OnSecondaryFlightChanged(new SecondaryFlightMessage(favorites.SecondaryFlight()));
        }

        public void OnModelChanged(FavoriteEntry entry)
        {
            // The entry argument is not read; everything is read again from the favorite
            // collection.
            this.Apply();
        }

        public StraightStairsFavoriteEditor2(
            FavoriteCollection favorites,
            EventBus eventBus,
            FavoriteContext context,
            FavoriteEditorContext<StraightStairsFavoriteItemPayload> favoriteSource
            ) : base(favoriteSource)
        {
            this.favorites = favorites;
            this.eventBus = eventBus;
            this.context = context;
            // The row builders pass favorites, eventBus and context to the sub-editors, so these
            // fields are set before BuildControl; subscribing afterwards means no message reaches
            // OnMessage before the display rows exist.
            this.content = BuildControl();
            this.eventBus.Subscribe(this.OnMessage);
        }

        private void OnMessage(object sender, MessageEventArgs e)
        {
            // Each handler filters by message type, so other or null messages are ignored.
            this.OnPrimaryFlightChanged(e?.Message());
            this.OnSecondaryFlightChanged(e?.Message());
        }

        private FrameControl BuildControl()
        {
            var group = new FrameControl
            {
                Orientation = GroupControlOrientation.Vertical,
                HorizontalAlignment = HorizontalAlignment.Left,
                HeaderText = Labels.FlightsHeader(),
                AutoAddLabelColon = true
            };

            var table = new FormTable(new DefaultLayout(), LayoutConstants.ColumnCount, 4, LayoutConstants.Spacing);
            // Rows are built in this order, so both sub-editors exist before the display rows.
            IFormRow[] rows = { this.PrimaryEditorRow(), this.SecondaryEditorRow(), this.PrimaryFlightRow(), this.SecondaryFlightRow() };
            table.AddRows(rows);
            group.Children.Add(table.Build());
            return group;
        }

        private void OnSecondaryFlightChanged(IChangeMessage message)
        {
            var flightMessage = message as SecondaryFlightMessage;
            if (flightMessage != null && secondaryLabel != null && secondaryControl != null)
            {
                secondaryLabel.SetText(this.FormatLabel(Labels.SecondaryFlight(), flightMessage.Favorite()));
                // An Integer-typed flight shows its integer parameter and any other type its value
                // parameter; the chosen one is cast to a model parameter for the control.
                secondaryControl.SetValue((TFlex.Model.Parameter)(flightMessage.Favorite().Source().Description.Type != ParameterKind.Integer
                    ? flightMessage.Favorite().ValueParameter()
                    : flightMessage.Favorite().IntegerParameter()));
            }
        }

        private void OnPrimaryFlightChanged(IChangeMessage message)
        {
            var flightMessage = message as PrimaryFlightMessage;
            if (flightMessage != null && primaryLabel != null && primaryControl != null)
            {
                primaryLabel.SetText(this.FormatLabel(Labels.PrimaryFlight(), flightMessage.Favorite()));
                primaryControl.SetValue((TFlex.Model.Parameter)(flightMessage.Favorite().Source().Description.Type != ParameterKind.Integer
                    ? flightMessage.Favorite().ValueParameter()
                    : flightMessage.Favorite().IntegerParameter()));
            }
        }

        private IFormRow PrimaryEditorRow()
        {
            primaryEditor = new PrimaryFlightPanel(favorites, favorites.PrimaryFlightParameter(), eventBus, context, favoriteSource);
            // The sub-editor is itself used as a form row, and its change events are passed on
            // through OnPrimaryChanged.
            primaryEditor.AddChangedHandler(this.OnPrimaryChanged);
            return primaryEditor;
        }

        private IFormRow SecondaryEditorRow()
        {
            secondaryEditor = new SecondaryFlightPanel(favorites, favorites.SecondaryFlightParameter(), eventBus, context, favoriteSource);
            secondaryEditor.AddChangedHandler(this.OnSecondaryChanged);
            return secondaryEditor;
        }

        private IFormRow PrimaryFlightRow()
        {
            var indent = new ControlLabel(StringTable.Text255());
            primaryLabel = new ControlLabel(this.FormatLabel(Labels.PrimaryFlight(), favorites.PrimaryFlight()));
            // Built with the value parameter whatever the flight's type; the integer parameter is
            // chosen only when a flight message arrives or Apply runs.
            primaryControl = new NumericParameterControl((TFlex.Model.Parameter)favorites.PrimaryFlight().ValueParameter(), TFlex.Application.Units.CommonUnits.Milimeter, null);
            var row = new FormRow(new IControlItem[] { indent, primaryLabel, primaryControl });
            // Disabled so the row only displays; its value changes only through the flight
            // handlers.
            row.Disable();
            return row;
        }

        private IFormRow SecondaryFlightRow()
        {
            var indent = new ControlLabel(StringTable.Text255());
            secondaryLabel = new ControlLabel(this.FormatLabel(Labels.SecondaryFlight(), favorites.SecondaryFlight()));
            secondaryControl = new NumericParameterControl((TFlex.Model.Parameter)favorites.SecondaryFlight().ValueParameter(), TFlex.Application.Units.CommonUnits.Milimeter, null);
            var row = new FormRow(new IControlItem[] { indent, secondaryLabel, secondaryControl });
            row.Disable();
            return row;
        }

        private string FormatLabel(string text, IStairFavorite favorite)
        {
            // Joins the caption, a string-table text, the flight description's abbreviation and a
            // second string-table text.
            return text + StringTable.Text274() + favorite.Source().Description.Abbreviation + StringTable.Text275();
        }

        private void OnPrimaryChanged(object sender, ChangeEventArgs e)
        {
            // The sub-editor's event args go on as received, with this editor as the sender.
            changed?.Invoke(this, e);
        }

        private void OnSecondaryChanged(object sender, ChangeEventArgs e)
        {
            changed?.Invoke(this, e);
        }
    }
}
