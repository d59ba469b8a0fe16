using System;
using System.Collections.Generic;
using System.ComponentModel;
using BoltVariables;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    /// <summary>
    /// The connecting elements of a bolt (screw, nuts, washers) as the bolt windows' second tab shows them:
    /// ShowElements(vars) shows a bolt's elements, GetControl() is the tab's control, a check box an element;
    /// ticking one writes it into the elements shown and raises PropertyChanged with its name. Read-only, the boxes
    /// cannot be changed.
    /// </summary>
    public class PropertyViewModel : INotifyPropertyChanged
    {
        private readonly bool readOnly;
        private readonly GridControl grid;
        private readonly List<Element> elements = new List<Element>();
        private ConnectingElementsVars shown;
        private bool updating;

        public PropertyViewModel(bool readOnly)
        {
            this.readOnly = readOnly;
            // The order of Add is the row order on the tab. Each name is the box's label and the
            // PropertyChanged name, and each pair reads and sets one flag of the same element.
            this.elements.Add(new Element(nameof(ConnectingElementsVars.L), v => v.L(), (v, on) => v.SetScrewUsed(on)));
            this.elements.Add(new Element(nameof(ConnectingElementsVars.n), v => v.n(), (v, on) => v.SetNut1Used(on)));
            this.elements.Add(new Element(nameof(ConnectingElementsVars.O), v => v.O(), (v, on) => v.SetNut2Used(on)));
            this.elements.Add(new Element(nameof(ConnectingElementsVars.l), v => v.l(), (v, on) => v.SetWasherO1Used(on)));
            this.elements.Add(new Element(nameof(ConnectingElementsVars.M), v => v.M(), (v, on) => v.SetWasherO2Used(on)));
            this.elements.Add(new Element(nameof(ConnectingElementsVars.m), v => v.m(), (v, on) => v.SetWasherU1Used(on)));
            this.elements.Add(new Element(nameof(ConnectingElementsVars.N), v => v.N(), (v, on) => v.SetWasherU2Used(on)));
            // The grid is sized from the list, so all elements must be added first.
            this.grid = new GridControl(nameof(PropertyViewModel), this.elements.Count, 1);
            for (int i = 0; i < this.elements.Count; i++)
            {
                Element element = this.elements[i];
                element.Toggle.IsEnabled = !readOnly;
                // element is a fresh local on each pass, so each handler toggles its own element.
                element.Toggle.CheckedChanged += (sender, e) => this.OnToggled(element);
                this.grid.SetControl(i, 0, element.Toggle);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public GridControl GetControl() => this.grid;

        public void ShowElements(ConnectingElementsVars vars)
        {
            this.shown = vars;
            // Set while the boxes load from vars, so their CheckedChanged writes nothing back;
            // null vars leaves every box unchecked.
            this.updating = true;
            foreach (Element element in this.elements)
                element.Toggle.CheckState = vars != null && element.Read(vars) ? CheckState.Checked : CheckState.Unchecked;
            this.updating = false;
        }

        private void OnToggled(Element element)
        {
            // Nothing is written or raised while loading, when read-only even if a box changes, or
            // before any bolt is shown.
            if (this.updating || this.readOnly || this.shown == null)
                return;
            element.Write(this.shown, element.Toggle.CheckState == CheckState.Checked);
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(element.Name));
        }

        private sealed class Element
        {
            public Element(string name, Func<ConnectingElementsVars, bool> read, Action<ConnectingElementsVars, bool> write)
            {
                this.Name = name;
                this.Read = read;
                this.Write = write;
                this.Toggle = new ToggleControl(name) { Type = ToggleControlType.CheckBox, Text = name };
            }

            public string Name { get; }

            public Func<ConnectingElementsVars, bool> Read { get; }

            public Action<ConnectingElementsVars, bool> Write { get; }

            public ToggleControl Toggle { get; }
        }
    }
}
