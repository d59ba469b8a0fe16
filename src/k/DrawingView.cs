using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace k
{
    /// <summary>
    /// The preview of the grating preset: the host's drawing view of the scheme document at the path (opened from the
    /// plug-in's files; none when it is missing), on the page its settings name. ApplySnapshot writes the snapshot's values
    /// into the scheme's variables of those names (numbers, or texts) and recalculates it; GetDocument the scheme document, Redraw
    /// redraws the view, GetControl the dialog control hosting it; AddLoadedHandler's handler runs once the view's window is made,
    /// AddMouseDownHandler's follows clicks on it.
    /// </summary>
    public class DrawingView : IDisposable
    {
        private readonly TFlex.Control view = new TFlex.Control();
        private readonly NativeControl control;
        private string page;

        public DrawingView(string path, string page, NamedValue[] values)
        {
            view.Document = TFlex.Application.OpenDocument(path, false);
            control = new NativeControl(Guid.NewGuid().ToString(), new WinFormsWindow(view), 0);
            ApplySnapshot(new ParameterSnapshot(page, values));
        }

        public BaseControl GetControl() => control;

        public void AddLoadedHandler(System.Windows.RoutedEventHandler loaded) => view.HandleCreated += (sender, e) => loaded(view, new System.Windows.RoutedEventArgs());

        public void AddMouseDownHandler(TFlex.ControlMouseDown mouseDown) => view.MouseDown += mouseDown;

        public Document GetDocument() => view.Document;

        public void Redraw() => view.Redraw();

        public void ApplySnapshot(ParameterSnapshot snapshot)
        {
            page = snapshot.Page;
            Document document = view.Document;
            if (document == null)
                return;
            view.Page = document.GetPages().FirstOrDefault(p => p.Name == page);
            foreach (NamedValue value in snapshot.Values)
            {
                Variable variable = document.FindVariable(value.Name);
                if (variable == null)
                    continue;
                if (value.Value is string text)
                    variable.TextValue = text;
                else
                    variable.RealValue = Convert.ToDouble(value.Value);
            }
            document.ApplyChanges();
        }

        public void Dispose() => view.Dispose();
    }
}
