/*
 * Builds a one-row, two-column dialog grid: a fixed-width text label on the left and a numeric
 * input on the right. The input is filled from a Parameter given at construction. It is bound to
 * the parameter's variable when there is one; otherwise it receives the parameter's plain value,
 * or zero when there is no parameter. The input's value-change and focus events are re-raised
 * through events that callers subscribe to with lock-free add and remove methods, keeping the
 * input control as sender.
 */
using a;
using App.BeamSpacing;
using System;
using System.Threading;
using System.Windows;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using System.Windows.Controls;
using System.Windows.Media;
using TFlex.Dialogs;
using TFlex.Model;
namespace Measurement
{
    public class NumericParameterPanel : DialogElement
    {
        /// <summary>
        /// Returns the grid built in the constructor, the same instance on every call.
        /// </summary>
        public BaseControl Control()
        {
            return this.grid;
        }

        /// <summary>
        /// Compare-and-swap loop: reads the list and combines in the handler. It stores the result
        /// only if no other thread changed the field meanwhile; otherwise it retries with the newer
        /// list.
        /// </summary>
        public void AddValueChanged(EventHandler<ValueChangedEventArgs> handler)
        {
            EventHandler<ValueChangedEventArgs> eventHandler = this.valueChanged;
            for (;;)
            {
                EventHandler<ValueChangedEventArgs> eventHandler2 = eventHandler;
                EventHandler<ValueChangedEventArgs> value = (EventHandler<ValueChangedEventArgs>)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler<ValueChangedEventArgs>>(ref this.valueChanged, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Delegate.Remove drops the last occurrence of handler and leaves the list unchanged if
        /// the handler is absent.
        /// </summary>
        public void RemoveValueChanged(EventHandler<ValueChangedEventArgs> handler)
        {
            EventHandler<ValueChangedEventArgs> eventHandler = this.valueChanged;
            for (;;)
            {
                EventHandler<ValueChangedEventArgs> eventHandler2 = eventHandler;
                EventHandler<ValueChangedEventArgs> value = (EventHandler<ValueChangedEventArgs>)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler<ValueChangedEventArgs>>(ref this.valueChanged, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same retry loop as AddValueChanged, for the gotFocus field; AddLostFocus below does the
        /// same for lostFocus.
        /// </summary>
        public void AddGotFocus(EventHandler handler)
        {
            EventHandler eventHandler = this.gotFocus;
            for (;;)
            {
                EventHandler eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.gotFocus, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        public void RemoveGotFocus(EventHandler handler)
        {
            EventHandler eventHandler = this.gotFocus;
            for (;;)
            {
                EventHandler eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.gotFocus, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        public void AddLostFocus(EventHandler handler)
        {
            EventHandler eventHandler = this.lostFocus;
            for (;;)
            {
                EventHandler eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.lostFocus, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        public void RemoveLostFocus(EventHandler handler)
        {
            EventHandler eventHandler = this.lostFocus;
            for (;;)
            {
                EventHandler eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.lostFocus, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        public NumericParameterPanel(Parameter parameter)
        {
            // The parameter must be stored before CreateInput runs, because CreateInput reads
            // this.parameter rather than taking it as an argument.
            this.parameter = parameter;
            this.grid = this.CreateGrid();
            // Cell (0, 0) holds the label and cell (0, 1) the input, matching the 1 by 2 size set
            // in CreateGrid.
            this.grid.SetControl(0, 0, this.CreateLabel());
            this.grid.SetControl(0, 1, this.CreateInput());
        }

        private GridControl CreateGrid()
        {
            GridControl gridControl = new GridControl();
            gridControl.SetDimensions(1, 2);
            // Called with 0, the column index the constructor uses for the label.
            gridControl.SetAutoWidth(0);
            return gridControl;
        }

        private NativeControl CreateLabel()
        {
            // Width 100 plus the right margin of 8 gives the label a 108-unit slot before the
            // input.
            TextBlock textBlock = new TextBlock
            {
                Text = UiResources.ResourceText098(),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Width = 100.0,
                Margin = new Thickness(0.0, 0.0, 8.0, 0.0)
            };
            // The WPF TextBlock is wrapped in a WPFWindow inside a NativeControl so it can be
            // placed in the dialog grid.
            return new NativeControl
            {
                Window = new WPFWindow(textBlock)
            };
        }

        private NumericInputControl CreateInput()
        {
            NumericInputControl numericInputControl = new NumericInputControl();
            // Enabled before ApplyParameter runs, so variable support is already on when the
            // parameter's variable is assigned.
            numericInputControl.AllowVariable = true;
            this.ApplyParameter(numericInputControl, this.parameter);
            // Handlers are attached after ApplyParameter, so setting the initial value or variable
            // does not reach OnValueChanged.
            numericInputControl.ValueChanged += this.OnValueChanged;
            numericInputControl.GotFocus += this.OnGotFocus;
            numericInputControl.LostFocus += this.OnLostFocus;
            return numericInputControl;
        }

        /// <summary>
        /// There are three cases. No parameter gives no variable and value 0.0. A parameter with a
        /// variable binds it and returns early without touching Value. Otherwise the variable is
        /// cleared and Value copied; for example, a parameter with no variable and Value 25.0
        /// leaves Variable null and Value 25.0.
        /// </summary>
        private void ApplyParameter(NumericInputControl control, Parameter source)
        {
            double value;
            if (source == null)
            {
                control.Variable = null;
                value = 0.0;
            }
            else
            {
                if (source.Variable != null)
                {
                    control.Variable = source.Variable;
                    // Returning here skips the Value assignment at the end, so the control's value
                    // is left to the bound variable.
                    return;
                }
                // Variable is set to null explicitly in both non-variable cases, before Value is
                // written at the end.
                control.Variable = null;
                value = source.Value;
            }
            control.Value = value;
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            EventHandler<ValueChangedEventArgs> handler = this.valueChanged;
            if (handler == null)
            {
                return;
            }
            // The input control's sender and arguments pass through unchanged, so subscribers see
            // the NumericInputControl, not this panel.
            handler(sender, e);
        }

        private void OnGotFocus(object sender, BaseEventArgs e)
        {
            EventHandler handler = this.gotFocus;
            if (handler == null)
            {
                return;
            }
            // BaseEventArgs is passed where EventArgs is expected, so it must derive from
            // EventArgs; subscribers must cast to reach its members.
            handler(sender, e);
        }

        private void OnLostFocus(object sender, BaseEventArgs e)
        {
            EventHandler handler = this.lostFocus;
            if (handler == null)
            {
                return;
            }
            handler(sender, e);
        }

        private readonly GridControl grid;

        /// <summary>
        /// Read only by CreateInput, during construction.
        /// </summary>
        private readonly Parameter parameter;

        private EventHandler<ValueChangedEventArgs> valueChanged;

        private EventHandler gotFocus;

        private EventHandler lostFocus;
    }
}
