// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>A control of a host dialog.</summary>
    public class BaseControl
    {
        public BaseControl()
        {
        }

        public BaseControl(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public bool IsEnabled { get; set; } = true;

        public bool IsVisible { get; set; } = true;

        public object Tag { get; set; }

        public event EventHandler<BaseEventArgs> GotFocus;

        public event EventHandler<BaseEventArgs> LostFocus;

        public void Focus()
        {
            GotFocus?.Invoke(this, new BaseEventArgs());
        }

        /// <summary>Host side: the focus leaves the control (the user moves on to another one).</summary>
        public void LoseFocus()
        {
            LostFocus?.Invoke(this, new BaseEventArgs());
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }

        /// <summary>True while the control is told to raise no events.</summary>
        protected bool EventsSuppressed { get; private set; }

        public void SuppressEvents(bool suppress)
        {
            EventsSuppressed = suppress;
        }

        /// <summary>How the control is placed across the width of its cell.</summary>
        public HorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>The gap the dialog keeps round the control in its cell (a few pixels unless set).</summary>
        public double Margin { get; set; } = 2.0;

        /// <summary>The controls a container holds (a group's or frame's own list).</summary>
        public virtual List<BaseControl> Children => children ?? (children = new List<BaseControl>());

        private List<BaseControl> children;

        public bool AutoAddLabelColon { get; set; } = true;
    }
}
