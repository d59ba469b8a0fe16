using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace k
{
    /// <summary>
    /// The preview of the grating preset: the host's drawing view of the scheme document at the path (opened from the
    /// plug-in's files; none when it is missing), on the page its settings name. A(snapshot) writes the snapshot's values
    /// into the scheme's variables of those names (numbers, or texts) and recalculates it; B() the scheme document, C()
    /// redraws the view, A() the dialog control hosting it; A(loaded) runs once the view's window is made, A(mouse down)
    /// follows clicks on it.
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
            A(new ParameterSnapshot(page, values));
        }

        public BaseControl A() => control;

        public void A(System.Windows.RoutedEventHandler loaded) => view.HandleCreated += (sender, e) => loaded(view, new System.Windows.RoutedEventArgs());

        public void A(TFlex.ControlMouseDown mouseDown) => view.MouseDown += mouseDown;

        public Document B() => view.Document;

        public void C() => view.Redraw();

        public void A(ParameterSnapshot snapshot)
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
