/*
 * Builds a properties pane whose constructor stacks three framed sections on one form: a picker
 * for the first side, a picker for the second, and a numeric stair-count input. Each picker's
 * three events go to a private handler, and each handler raises one of six private events. Callers
 * reach those events only through overloaded Add/Remove methods, where the handler's argument type
 * picks the event. The count is clamped to at least 1 on both read and write. Dispose detaches the
 * pane's handlers before base disposal, and the short-named methods at the end only forward to the
 * long-named ones.
 */
using L;
using System;
using A;
using a;
using H;
using Resources;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using StringTable = StairsFavorites.Resources.StringTable;

namespace App.Bindings
{
    /// <summary>
    /// Pane with two model-object pickers and a stair count. Picker events are re-raised with this
    /// pane as the sender.
    /// </summary>
    internal class PropertiesPane : PropertiesWindow
    {
        /// <summary>
        /// There is one private event for each picker and each argument type, six in all. Outside
        /// code can reach them only through the overloaded Add/Remove methods below.
        /// </summary>
        private event EventHandler<PayloadChangedArgs> firstPayloadChanged;
        private event EventHandler<SelectionEventArgs> firstSelection;
        private event EventHandler<WindowEventArgs> firstWindowEvent;
        private event EventHandler<PayloadChangedArgs> secondPayloadChanged;
        private event EventHandler<SelectionEventArgs> secondSelection;
        private event EventHandler<WindowEventArgs> secondWindowEvent;
        private readonly ModelObjectPicker firstPicker;

        private readonly ModelObjectPicker secondPicker;
        private readonly NumericInputControl countInput;

        public PropertiesPane()
        {
            Caption = Labels.Bm();

            // The frames are added in this order, so the first picker shows above the second and
            // the count comes last; the form is appended only after all three are in place.
            var form = new ControlsWindowForm();
            
            firstPicker = new ModelObjectPicker(StringTable.Text203(), null, true, 0d);
            firstPicker.A(OnFirstPayloadChanged);
            firstPicker.A(OnFirstSelection);
            firstPicker.A(OnFirstWindowEvent);
            var selectedPositionFrame = new FrameControl { HeaderText = Labels.Br() };
            selectedPositionFrame.Children.Add(firstPicker.a());
            form.Controls.Add(selectedPositionFrame);
            
            // The second picker is built with the same arguments as the first. Only its frame
            // header and its three handlers set it apart.
            secondPicker = new ModelObjectPicker(StringTable.Text203(), null, true, 0d);
            secondPicker.A(OnSecondPayloadChanged);
            secondPicker.A(OnSecondSelection);
            secondPicker.A(OnSecondWindowEvent);
            var selectedPositionFrame2 = new FrameControl { HeaderText = Labels.BJ() };
            selectedPositionFrame2.Children.Add(secondPicker.a());
            form.Controls.Add(selectedPositionFrame2);

            // Starts at 1, the lowest count that GetCount and SetCount allow.
            countInput = new NumericInputControl(StringTable.Text204()) { IncrementStep = 1 };
            ControlBindings.A(countInput, new Parameter(1));
            var stairsFrame = new FrameControl { HeaderText = Labels.BX() };
            stairsFrame.Children.Add(countInput);
            form.Controls.Add(stairsFrame);

            AppendForm(form);
        }

        /// <summary>
        /// If the picker is null, this returns null instead of throwing; otherwise it returns
        /// whatever the picker reports.
        /// </summary>
        public ModelObject FirstObject() => firstPicker?.A();
        public ModelObject SecondObject() => secondPicker?.A();

        public int GetCount()
        {
            // When there is no input control the count falls back to 1, the same floor the clamp
            // below applies.
            if (countInput == null) return 1;
            // Math.Round rounds halves to even, and results below 1 become 1. For example, 2.5
            // gives 2, 3.5 gives 4 and 0.4 gives 1.
            var value = (int)Math.Round(ControlBindings.GetParameter(countInput).Value);
            return value < 1 ? 1 : value;
        }

        /// <summary>
        /// There is no rounding here, only the floor: SetCount(0) and SetCount(-3) both store 1,
        /// and SetCount(5) stores 5.
        /// </summary>
        public void SetCount(int stairsCount)
        {
            if (countInput == null) return;
            // Zero and negative counts are stored as 1.
            var value = stairsCount < 1 ? 1 : stairsCount;
            ControlBindings.A(countInput, new Parameter(value));
        }

        /// <summary>
        /// Attach and detach hand the object straight to the matching picker. If that picker is
        /// null, nothing happens.
        /// </summary>
        public void AttachFirstObject(ModelObject selectModelObject) => firstPicker?.A(selectModelObject);
        public void AttachSecondObject(ModelObject selectModelObject) => secondPicker?.A(selectModelObject);
        public void DetachFirstObject(ModelObject selectModelObject) => firstPicker?.a(selectModelObject);
        public void DetachSecondObject(ModelObject selectModelObject) => secondPicker?.a(selectModelObject);

        /// <summary>
        /// All twelve methods share two names. The handler's argument type picks which event is
        /// used, so a lambda may need its parameter types written out.
        /// </summary>
        public void AddFirstSelectionChanged(EventHandler<PayloadChangedArgs> handler) => firstPayloadChanged += handler;
        /// <summary>
        /// Each Remove overload undoes its own Add. Removing a handler that was never added leaves
        /// the event unchanged, as usual for C# events.
        /// </summary>
        public void RemoveFirstSelectionChanged(EventHandler<PayloadChangedArgs> handler) => firstPayloadChanged -= handler;
        public void AddSecondSelectionChanged(EventHandler<PayloadChangedArgs> handler) => secondPayloadChanged += handler;
        public void RemoveSecondSelectionChanged(EventHandler<PayloadChangedArgs> handler) => secondPayloadChanged -= handler;

        public void AddFirstSelectionChanged(EventHandler<SelectionEventArgs> handler) => firstSelection += handler;
        public void RemoveFirstSelectionChanged(EventHandler<SelectionEventArgs> handler) => firstSelection -= handler;
        public void AddSecondSelectionChanged(EventHandler<SelectionEventArgs> handler) => secondSelection += handler;
        public void RemoveSecondSelectionChanged(EventHandler<SelectionEventArgs> handler) => secondSelection -= handler;

        public void AddFirstSelectionChanged(EventHandler<WindowEventArgs> handler) => firstWindowEvent += handler;
        public void RemoveFirstSelectionChanged(EventHandler<WindowEventArgs> handler) => firstWindowEvent -= handler;
        public void AddSecondSelectionChanged(EventHandler<WindowEventArgs> handler) => secondWindowEvent += handler;
        public void RemoveSecondSelectionChanged(EventHandler<WindowEventArgs> handler) => secondWindowEvent -= handler;

        #region Private Methods

        /// <summary>
        /// All six handlers follow the same pattern. The picker's sender is dropped, so a
        /// subscriber knows which side fired only by the event it joined.
        /// </summary>
        private void OnFirstPayloadChanged(object sender, PayloadChangedArgs e)
        {
            // The event is read once, so a removal in between cannot leave a null to call.
            var stairsSelectAction = firstPayloadChanged;
            stairsSelectAction?.Invoke(this, e);
        }

        /// <summary>
        /// This is the same copy-then-invoke pattern, here for the first picker's selection events.
        /// </summary>
        private void OnFirstSelection(object sender, SelectionEventArgs e)
        {
            var stairsSelectAction = firstSelection;
            stairsSelectAction?.Invoke(this, e);
        }

        private void OnFirstWindowEvent(object sender, WindowEventArgs e)
        {
            var stairsSelectAction = firstWindowEvent;
            stairsSelectAction?.Invoke(this, e);
        }

        /// <summary>
        /// The second side's handlers are listed in the reverse order of the first side's, which
        /// changes nothing because each one is separate.
        /// </summary>
        private void OnSecondWindowEvent(object sender, WindowEventArgs e)
        {
            var stairsSelectAction = secondWindowEvent;
            stairsSelectAction?.Invoke(this, e);
        }

        private void OnSecondSelection(object sender, SelectionEventArgs e)
        {
            var stairsSelectAction = secondSelection;
            stairsSelectAction?.Invoke(this, e);
        }

        private void OnSecondPayloadChanged(object sender, PayloadChangedArgs e)
        {
            var stairsSelectAction = secondPayloadChanged;
            stairsSelectAction?.Invoke(this, e);
        }

        /// <summary>
        /// Unsubscribe from the pickers before base disposal so their later events no longer reach
        /// this pane. This runs whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A picker is checked for null before its handlers are detached, so a pane with a
            // missing picker still reaches base.Dispose.
            if (firstPicker != null)
            {
                firstPicker.a(OnFirstPayloadChanged);
                firstPicker.a(OnFirstSelection);
                firstPicker.a(OnFirstWindowEvent);
            }

            if (secondPicker != null)
            {
                secondPicker.a(OnSecondPayloadChanged);
                secondPicker.a(OnSecondSelection);
                secondPicker.a(OnSecondWindowEvent);
            }

            // Base disposal runs last, after both pickers have had the pane's handlers detached.
            base.Dispose(disposing);
        }

        #endregion

        // The names the coordinate-system pick calls (short names; one to one with the members above): A/B(handler) the
        // first and second side's events, A()/a() the objects, A/a(object) attach, B/b(object) detach, B() the count.
        public void A(EventHandler<PayloadChangedArgs> handler) => AddFirstSelectionChanged(handler);
        /// <summary>
        /// As with the long names, the handler's argument type picks the event. There are no short
        /// names for removal, so handlers added through A or B must be removed with the Remove
        /// methods.
        /// </summary>
        public void A(EventHandler<SelectionEventArgs> handler) => AddFirstSelectionChanged(handler);
        public void A(EventHandler<WindowEventArgs> handler) => AddFirstSelectionChanged(handler);
        public void B(EventHandler<PayloadChangedArgs> handler) => AddSecondSelectionChanged(handler);
        public void B(EventHandler<SelectionEventArgs> handler) => AddSecondSelectionChanged(handler);
        public void B(EventHandler<WindowEventArgs> handler) => AddSecondSelectionChanged(handler);
        /// <summary>
        /// A() and a() differ only in case. A() returns the first side's object and a() the second
        /// side's.
        /// </summary>
        public ModelObject A() => FirstObject();
        public ModelObject a() => SecondObject();
        /// <summary>
        /// A and a also have overloads that take handlers, so passing a bare null literal is
        /// ambiguous and will not compile without a cast.
        /// </summary>
        public void A(ModelObject selectModelObject) => AttachFirstObject(selectModelObject);
        public void a(ModelObject selectModelObject) => AttachSecondObject(selectModelObject);
        public void B(ModelObject selectModelObject) => DetachFirstObject(selectModelObject);
        public void b(ModelObject selectModelObject) => DetachSecondObject(selectModelObject);
        /// <summary>
        /// B() returns the same clamped count as GetCount, so it is never below 1.
        /// </summary>
        public int B() => GetCount();
    }
}
