/*
 * Shows three read-only step values for one staircase favourite entry in a horizontal frame, as a
 * grid with a hoverable header and a value cell on each row. The cells first get their values from
 * the entry while the rows are built. After that they change only through ApplyMessage, which runs
 * for summary messages from the event bus and for RefreshState, which builds such a message from
 * the current entry. The three value-text fields are the state those two paths share, and SetValue
 * skips any of them still null.
 */
using L;
using System;
using System.Windows.Controls;
using System.Windows.Input;
using TFlex.Dialogs;
using Resources;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using EventBus = A.EventBus;

namespace App.Bindings
{
    /// <summary>
    /// Read-only summary of three step values for one favorite entry; hovering a row header raises
    /// valueChanged with that row's hint key.
    /// </summary>
    internal class StairsSummaryPanel : a.PanelBase, a.IControlPanel
    {
        #region Fields

        /// <summary>
        /// Handlers for the hover notifications, changed only through AddValueChanged and
        /// RemoveValueChanged; it is null while nobody subscribes, which the ?.Invoke calls allow
        /// for.
        /// </summary>
        private System.EventHandler<A.ChangeEventArgs> valueChanged;

        private readonly TFlex.Dialogs.BaseControl rootControl;
        private readonly A.EventBus eventBus;
        /// <summary>
        /// Entry read for the initial row values and by RefreshState; SetStairs replaces it.
        /// </summary>
        private FavoriteEntry stairs;
        /// <summary>
        /// Value cells created by the row builders during CreateGrid; ApplyMessage writes into them
        /// later.
        /// </summary>
        private StaticTextControl firstValueText;
        private StaticTextControl secondValueText;
        private StaticTextControl lengthValueText;

        #endregion

        #region Constructors

        public StairsSummaryPanel(
            A.EventBus updateInformationController,
            FavoriteEntry portion)
        {
            eventBus = updateInformationController;
            // Subscribes before rootControl exists; the bus must not deliver a summary message
            // during construction.
            eventBus.A(OnMessage);
            stairs = portion;
            // stairs is assigned on the line above because the row builders inside CreateFrame
            // read it for their starting values.
            rootControl = CreateFrame();
        }

        #endregion

        public void SetStairs(FavoriteEntry currentStairObject)
        {
            // Only the value cells change here; header texts and their tag strings were fixed when
            // the rows were built.
            stairs = currentStairObject;
            RefreshState();
        }

        private TFlex.Dialogs.FrameControl CreateFrame()
        {
            FrameControl frameControl = new FrameControl();
            frameControl.Orientation = GroupControlOrientation.Horizontal;
            frameControl.HorizontalAlignment = HorizontalAlignment.Left;
            frameControl.HeaderText = Labels.M();
            frameControl.AutoAddLabelColon = true;

            TFlex.Dialogs.GridControl gridControl = CreateGrid();
            frameControl.Children.Add(gridControl);

            return frameControl;
        }

        private TFlex.Dialogs.GridControl CreateGrid()
        {
            TFlex.Dialogs.GridControl result = new TFlex.Dialogs.GridControl();
            // The grid has three rows (first, second, length), each with a label column and a
            // value column.
            const int dimensionCount = 3;
            // Three rows by two columns: column 0 takes the header, column 1 the value text.
            result.SetDimensions(dimensionCount, 2);

            var row0 = CreateFirstRow();
            var row1 = CreateSecondRow();
            var row2 = CreateLengthRow();

            var rowsValueTuple =
                new(NativeControl control,
                    StaticTextControl valueControl)[]
                {
                    row0,
                    row1,
                    row2
                };

            for (int index = 0;
                index < dimensionCount;
                index++)
            {
                result.SetControl(index, 0, rowsValueTuple[index].control);
                result.SetControl(index, 1, rowsValueTuple[index].valueControl);
            }

            return result;
        }

        private (NativeControl control, StaticTextControl valueControl) CreateFirstRow()
        {
            // The field is assigned before CreateRow, which writes the starting text into this
            // same control, so later messages update the cell already placed in the grid.
            firstValueText = new StaticTextControl();
            return CreateRow(
                 Labels.k(),
                 stairs.T(),
                 firstValueText,
                 StringTable.Text214(),
                 StringTable.Text215());
        }

        private (NativeControl control, StaticTextControl valueControl) CreateSecondRow()
        {
            // Uses the same value format as the first row but its own tag string, so hovering it
            // raises a different change name.
            secondValueText = new StaticTextControl();
            return CreateRow(
                    Labels.m(),
                    stairs.u(),
                    secondValueText,
                    StringTable.Text216(),
                    StringTable.Text215());
        }

        private (NativeControl control, StaticTextControl valueControl) CreateLengthRow()
        {
            lengthValueText = new StaticTextControl();
            // Only the length row rounds to a tenth, both here and in ApplyMessage, so the
            // starting text and later updates show the same precision.
            return CreateRow(
                    Labels.L(),
                    global::B.LengthFormatter.RoundToTenth(stairs.t()),
                    lengthValueText,
                    StringTable.Text217(),
                    StringTable.Text218());
        }

        private (NativeControl control, StaticTextControl valueControl) CreateRow(
            string header,
            double value,
            StaticTextControl valueControl,
            string accordingStairsVariationFileName,
            string format = "{0}")
        {
            // The tag keeps the string passed as accordingStairsVariationFileName;
            // OnHeaderMouseEnter reads it back as the change name.
            var control = new TextBlock()
            {
                Text = header,
                Tag = accordingStairsVariationFileName,
            };
            // Enter and leave are paired on every header, so each hover notification is followed
            // by an empty one when the pointer moves off.
            control.MouseEnter += OnHeaderMouseEnter;
            control.MouseLeave += OnHeaderMouseLeave;

            NativeControl header1 = new NativeControl();
            header1.Window = new WPFWindow(control);
            // With the default format "{0}" the number-formatted text is shown as it is.
            SetValue(valueControl, value, format);

            return (header1, valueControl);
        }

        /// <summary>
        /// Leaving a header raises an empty change name, which subscribers can use to clear the
        /// hover hint.
        /// </summary>
        private void OnHeaderMouseLeave(
            object sender,
            MouseEventArgs e)
        {
            A.ChangeInfo stairsStepsAmountSettingsChangedEventArgs = new A.ChangeInfo(string.Empty, Array.Empty<A.ChangeItem>());
            valueChanged?.Invoke(this, new A.ChangeEventArgs(stairsStepsAmountSettingsChangedEventArgs));

            // The sender here is always the header TextBlock, so this cast is null and the method
            // returns after raising the event.
            var control = sender as NumericInputControl;
            if (control == null)
            {
                return;
            }

            control.ApplyChanges();
        }

        private void OnHeaderMouseEnter(
           object sender,
           MouseEventArgs e)
        {

            // Only a TextBlock whose Tag is a string raises the event; any other sender returns
            // without notifying.
            if (!(sender is TextBlock tb))
            {
                return;
            }

            if (!(tb.Tag is string stairsVariationFileName))
            {
                return;
            }

            // The tag string becomes the change name and no change items are attached.
            A.ChangeInfo stairsStepsAmountSettingsChangedEventArgs = new A.ChangeInfo(stairsVariationFileName, Array.Empty<A.ChangeItem>());
            valueChanged?.Invoke(this, new A.ChangeEventArgs(stairsStepsAmountSettingsChangedEventArgs));
        }

        private void SetValue(
            StaticTextControl textControl,
            double value,
            string format = "{0}")
        {
            // A null control is skipped, so summary messages arriving before the rows exist do
            // nothing.
            if (textControl != null)
            {
                // The value is formatted first with a number format string, then placed into the
                // row's composite format.
                textControl.Text = string.Format(format, value.ToString(StringTable.Text219()));
            }
        }

        #region IParametricPresenter implementation

        public TFlex.Dialogs.BaseControl GetRootControl()
        {
            return rootControl;
        }

        /// <summary>The panel as a dialog control (PanelBase/IControlPanel): its frame.</summary>
        public TFlex.Dialogs.BaseControl GetControl() => GetRootControl();

        public void AddValueChanged(EventHandler<A.ChangeEventArgs> handler)
        {
            // Combining with a null list yields the handler itself; adding the same handler twice
            // makes it run twice per event.
            valueChanged = (EventHandler<A.ChangeEventArgs>)Delegate.Combine(valueChanged, handler);
        }

        public void RemoveValueChanged(EventHandler<A.ChangeEventArgs> handler)
        {
            // Removing a handler that was never added leaves the list unchanged.
            valueChanged = (EventHandler<A.ChangeEventArgs>)Delegate.Remove(valueChanged, handler);
        }

        private void OnMessage(
            object presenter,
            A.MessageEventArgs args)
        {
            // A null args gives a null message, which ApplyMessage drops.
            ApplyMessage(args?.A());
        }

        private void ApplyMessage(A.IChangeMessage state)
        {
            if (state == null)
                return;

            switch (state)
            {
                // Only StairsSummaryMessage updates the values; every other message type is
                // ignored.
                case k.StairsSummaryMessage currentStairsInformation:
                    {
                        // The first two cells share the Text215 format and the length cell uses
                        // Text218 after rounding, the same formats the rows were built with.
                        SetValue(firstValueText, currentStairsInformation.GetTolerance(), StringTable.Text215());
                        SetValue(secondValueText, currentStairsInformation.GetStepSize(), StringTable.Text215());
                        SetValue(lengthValueText, global::B.LengthFormatter.RoundToTenth(currentStairsInformation.GetGradientAngle()), StringTable.Text218());
                    }
                    break;
            }
        }

        /// <summary>
        /// Recomputes the summary from the entry itself, using the same path as an incoming summary
        /// message.
        /// </summary>
        public void RefreshState()
        {
            // Four values from the entry go into the message: one passed through
            // Formatter.GetValue, then T, u and t, the getters the rows used at construction; the
            // cells then show whatever the message's getters return.
            ApplyMessage(new k.StairsSummaryMessage(global::a.Formatter.GetValue(stairs.ab().L()), stairs.T(), stairs.u(), stairs.t()));
        }

        #endregion

    }
}
