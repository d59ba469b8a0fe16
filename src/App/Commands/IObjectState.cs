/*
 * Declares object state with active, visible and pressed flags, a title, a model-object acceptance
 * check, a change event, and selection-command attach/detach.
 */
using System;
using TFlex;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace App.Commands {
    public interface IObjectState {
        bool IsActive { get; set; }
        bool IsVisible { get; set; }
        bool IsPressed { get; set; }
        string Title { get; }
        bool CanAccept(ModelObject p0);
        event EventHandler StateChanged;
        void Attach(SelectionCommand p0);
        void Detach(SelectionCommand p0);
    }
}
