/*
 * Shows three similar rows, each bound to one slot of the model's o() member: a dropped item with
 * its name and an angle. A dropped entry is resolved into an item and stored through o() setters,
 * and a rotation stores the row's angle as a Parameter; both then call RaiseChanged. Each row also
 * has its own subscriber list, fed through a wrapper that reports the page as the sender.
 * RefreshControls pushes the items and then the angles into the rows, with the angle writes made
 * inside each row's RunSilently.
 */
using System;

using TFlex.Dialogs;
using TFlex.Model;

using D;
using E;
using K;
using a;
using c;
using e;
using j;
using App.Options;
using App.Options.Strings;

using CommandOptions = Bootstrap.IResolver;
using DataSource = D.ModelContext;
using EditorValue = D.ItemValue;
using ItemEntity = j.ElementHandle;
namespace App.Modeling
{
    using Resources2 = E.Resources2;
    /// <summary>
    /// Three-row tab; the rows differ only in the o() members they read and write.
    /// </summary>
    internal class ParameterGroupsPage : DialogTabBase
    {
        private readonly CommandOptions options;
        private readonly DataSource dataSource;
        private AngleInputRow firstRow;
        private AngleInputRow secondRow;
        private AngleInputRow thirdRow;
        /// <summary>
        /// The unsuffixed AddChanged/RemoveChanged pair works on this first-row list; the second
        /// and third rows have their own suffixed pairs.
        /// </summary>
        private EventHandler firstChanged;
        private EventHandler secondChanged;
        private EventHandler thirdChanged;

        public ParameterGroupsPage(CommandOptions options, DataSource dataSource) : base(Resources2.eK())
        {
            this.options = options;
            this.dataSource = dataSource;
            this.BuildControl();
        }

        /// <summary>
        /// Compare-and-swap subscription: retry until no other thread replaced the list between the
        /// read and the swap.
        /// </summary>
        public void AddChanged(EventHandler handler)
        {
            EventHandler current = this.firstChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler value = (EventHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.firstChanged, value, previous);
            }
            while (current != previous);
        }

        public void RemoveChanged(EventHandler handler)
        {
            EventHandler current = this.firstChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler value = (EventHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.firstChanged, value, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same loop, applied to the second row's list.
        /// </summary>
        public void AddSecondChanged(EventHandler handler)
        {
            EventHandler current = this.secondChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler value = (EventHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.secondChanged, value, previous);
            }
            while (current != previous);
        }

        public void RemoveSecondChanged(EventHandler handler)
        {
            EventHandler current = this.secondChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler value = (EventHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.secondChanged, value, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same loop, applied to the third row's list.
        /// </summary>
        public void AddThirdChanged(EventHandler handler)
        {
            EventHandler current = this.thirdChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler value = (EventHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.thirdChanged, value, previous);
            }
            while (current != previous);
        }

        public void RemoveThirdChanged(EventHandler handler)
        {
            EventHandler current = this.thirdChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler value = (EventHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.thirdChanged, value, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Each row gets its own drop, change and rotate handlers, and the rows are stacked top to
        /// bottom in a three-row grid.
        /// </summary>
        protected override GridControl CreateContent()
        {
            this.firstRow = this.CreateRow(Resources2.EK(), new EventHandler<ItemDropEventArgs>(this.OnFirstItemDropped), new EventHandler(this.OnFirstChanged), new EventHandler(this.OnFirstRotated));
            this.secondRow = this.CreateRow(Resources2.eD(), new EventHandler<ItemDropEventArgs>(this.OnSecondItemDropped), new EventHandler(this.OnSecondChanged), new EventHandler(this.OnSecondRotated));
            this.thirdRow = this.CreateRow(Resources2.dw(), new EventHandler<ItemDropEventArgs>(this.OnThirdItemDropped), new EventHandler(this.OnThirdChanged), new EventHandler(this.OnThirdRotated));
            GridControl gridControl = DialogTabBase.CreateGrid(3, 1);
            gridControl.SetControl(0, 0, this.firstRow.GetGrid());
            gridControl.SetControl(1, 0, this.secondRow.GetGrid());
            gridControl.SetControl(2, 0, this.thirdRow.GetGrid());
            return gridControl;
        }

        /// <summary>
        /// The change handler is wrapped so subscribers receive this page as the sender instead of
        /// the row; the captured handler is null-checked on each call.
        /// </summary>
        private AngleInputRow CreateRow(string title, EventHandler<ItemDropEventArgs> itemDropped, EventHandler changed, EventHandler rotated)
        {
            AngleInputRow row = new AngleInputRow(title, this.options, null);
            row.A(itemDropped);
            row.AddChanged(new EventHandler(delegate (object sender, EventArgs args)
            {
                changed?.Invoke(this, EventArgs.Empty);
            }));
            row.AddRotated(rotated);
            return row;
        }

        /// <summary>
        /// Item cells are set first; each angle is then written inside that row's RunSilently.
        /// </summary>
        protected override void RefreshControls()
        {
            this.firstRow.SetCellValue(CreateEditorValue(this.GetCurrentModel().o().c(), this.GetCurrentModel().o().C()), this.GetCurrentModel().o().C());
            this.secondRow.SetCellValue(CreateEditorValue(this.GetCurrentModel().o().e(), this.GetCurrentModel().o().E()), this.GetCurrentModel().o().E());
            this.thirdRow.SetCellValue(CreateEditorValue(this.GetCurrentModel().o().g(), this.GetCurrentModel().o().G()), this.GetCurrentModel().o().G());
            this.firstRow.RunSilently(new Action(this.ShowFirstAngle));
            this.secondRow.RunSilently(new Action(this.ShowSecondAngle));
            this.thirdRow.RunSilently(new Action(this.ShowThirdAngle));
        }

        private void OnFirstChanged(object sender, EventArgs args)
        {
            this.firstChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnSecondChanged(object sender, EventArgs args)
        {
            this.secondChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnThirdChanged(object sender, EventArgs args)
        {
            this.thirdChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Null args or entry, a failed ItemFactory lookup, or a call made while updating leaves
        /// the model unchanged.
        /// </summary>
        private void OnFirstItemDropped(object sender, ItemDropEventArgs args)
        {
            if (this.IsUpdating() || args?.GetEntry() == null)
            {
                return;
            }
            ItemEntity item = ItemFactory.A(args.GetEntry().Guid.ToString(), this.dataSource, args.GetName(), null);
            if (item == null)
            {
                return;
            }
            // The first row writes through the A overloads of o(); the overload is chosen by
            // argument type (item, item.A(), item.K()).
            this.GetCurrentModel().o().A(item);
            this.GetCurrentModel().o().A(item.A());
            this.GetCurrentModel().o().A(item.K());
            this.RaiseChanged();
        }

        private void OnSecondItemDropped(object sender, ItemDropEventArgs args)
        {
            if (this.IsUpdating() || args?.GetEntry() == null)
            {
                return;
            }
            ItemEntity item = ItemFactory.A(args.GetEntry().Guid.ToString(), this.dataSource, args.GetName(), null);
            if (item == null)
            {
                return;
            }
            // The second row uses the a overloads; o().a also takes a Parameter in SetFirstAngle,
            // so changing an argument type here could route the call to a different overload.
            this.GetCurrentModel().o().a(item);
            this.GetCurrentModel().o().a(item.A());
            this.GetCurrentModel().o().a(item.K());
            this.RaiseChanged();
        }

        private void OnThirdItemDropped(object sender, ItemDropEventArgs args)
        {
            if (this.IsUpdating() || args?.GetEntry() == null)
            {
                return;
            }
            ItemEntity item = ItemFactory.A(args.GetEntry().Guid.ToString(), this.dataSource, args.GetName(), null);
            if (item == null)
            {
                return;
            }
            // The third row uses the B overloads, a name that SetSecondAngle also uses with a
            // Parameter.
            this.GetCurrentModel().o().B(item);
            this.GetCurrentModel().o().B(item.A());
            this.GetCurrentModel().o().B(item.K());
            this.RaiseChanged();
        }

        private void OnFirstRotated(object sender, EventArgs args)
        {
            this.StoreAngle(this.firstRow, new Action<Parameter>(this.SetFirstAngle));
        }

        private void OnSecondRotated(object sender, EventArgs args)
        {
            this.StoreAngle(this.secondRow, new Action<Parameter>(this.SetSecondAngle));
        }

        private void OnThirdRotated(object sender, EventArgs args)
        {
            this.StoreAngle(this.thirdRow, new Action<Parameter>(this.SetThirdAngle));
        }

        /// <summary>
        /// Skipped while updating; otherwise the row's current angle is wrapped in a new Parameter
        /// and handed to the given setter before RaiseChanged.
        /// </summary>
        private void StoreAngle(AngleInputRow row, Action<Parameter> store)
        {
            if (this.IsUpdating())
            {
                return;
            }
            store(new Parameter(row.GetAngle()));
            this.RaiseChanged();
        }

        /// <summary>
        /// A null item or a null V() yields null, so the row cell is cleared instead of being given
        /// a value built on null.
        /// </summary>
        private static EditorValue CreateEditorValue(ItemEntity item, string name)
        {
            if (item?.V() == null)
            {
                return null;
            }
            return new EditorValue(item.V(), name, null, StringTable.GetString106());
        }

        /// <summary>
        /// Reads the first row's model angle from D() and passes it through ValueHelper.B before
        /// applying it.
        /// </summary>
        private void ShowFirstAngle()
        {
            this.firstRow.ApplyAngle(ValueHelper.B(this.GetCurrentModel().o().D()));
        }

        private void ShowSecondAngle()
        {
            this.secondRow.ApplyAngle(ValueHelper.B(this.GetCurrentModel().o().F()));
        }

        private void ShowThirdAngle()
        {
            this.thirdRow.ApplyAngle(ValueHelper.B(this.GetCurrentModel().o().H()));
        }

        /// <summary>
        /// Row-to-setter map for angles: the first row stores through o().a, the second through
        /// o().B, the third through o().b.
        /// </summary>
        private void SetFirstAngle(Parameter angle)
        {
            this.GetCurrentModel().o().a(angle);
        }

        private void SetSecondAngle(Parameter angle)
        {
            this.GetCurrentModel().o().B(angle);
        }

        private void SetThirdAngle(Parameter angle)
        {
            this.GetCurrentModel().o().b(angle);
        }
    }
}
