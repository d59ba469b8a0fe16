// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model;

namespace TFlex.Command
{
    /// <summary>An interactive command: the host calls its hooks and shows its selection filter buttons.</summary>
    public class CommandState
    {
        private readonly Dictionary<ObjectType, bool[]> objectTypeButtons = new Dictionary<ObjectType, bool[]>();
        private readonly Dictionary<ObjectType, string> objectTypeToolTips = new Dictionary<ObjectType, string>();
        private readonly List<SelectionFilterButton> ownButtons = new List<SelectionFilterButton>();

        public CommandState()
        {
        }

        public virtual void OnInitialize(InitializeEventArgs args) { }
        public virtual void OnExit(ExitEventArgs args) { }
        public virtual void OnSelect(SelectEventArgs args) { }
        public virtual void OnKeyPressed(KeyEventArgs args) { }
        protected virtual void OnSelectionFilterButtonClick(SelectionFilterButtonClickEventArgs args) { }

        public virtual bool OnSelectionFilterButtonClick(int buttonIndex) => false;

        private bool[] Button(ObjectType type)
        {
            if (!objectTypeButtons.TryGetValue(type, out var state))
                objectTypeButtons[type] = state = new[] { true, true, false };
            return state;
        }

        public void ShowSelectionFilterButton(ObjectType type, bool show) => Button(type)[0] = show;

        public void SetSelectionFilterButtonState(ObjectType type, bool enabled, bool isChecked)
        {
            Button(type)[1] = enabled;
            Button(type)[2] = isChecked;
        }

        public void GetSelectionFilterButtonState(ObjectType type, ref bool isChecked, ref bool isEnabled)
        {
            isEnabled = Button(type)[1];
            isChecked = Button(type)[2];
        }

        public void SetSelectionFilterButtonToolTip(ObjectType type, string toolTip) => objectTypeToolTips[type] = toolTip;

        public void HideAllSelectionFilterButtons()
        {
            foreach (var state in objectTypeButtons.Values)
                state[0] = false;
        }

        public SelectionFilterButton CreateSelectionFilterButton(Guid guid, string caption)
        {
            var button = new SelectionFilterButton(guid, caption);
            ownButtons.Add(button);
            return button;
        }

        public void RemoveOwnSelectionFilterButtons() => ownButtons.Clear();
    
        /// <summary>The running command that shows this state (set when a command is made with it).</summary>
        public CustomCommand Command { get; internal set; }

        /// <summary>The properties panel the state shows while it runs.</summary>
        public PropertiesWindow PropertiesWindow { get; set; }

        /// <summary>Host side: while above zero, the host does not redraw the selection filter buttons.</summary>
        public int SelectionFilterNotificationsSuspended { get; private set; }

        public void SuspendSelectionFilterNotifications() => SelectionFilterNotificationsSuspended++;

        public void ResumeSelectionFilterNotifications() => SelectionFilterNotificationsSuspended--;

        public Automenu Automenu { get; set; }
}
}
