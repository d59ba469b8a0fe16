using System;
using System.Linq;
using System.Windows;
using TFlex.Dialogs;

namespace AnchorPlate
{
    /// <summary>
    /// The anchor-plate form's help panel above its tabs: it shows the help page of the tab in use with the plate's values
    /// (SetContent); its control is placed by the form (GetControl); the handler given (AddHelpRequestedHandler) is told when the user asks
    /// for the full help. The panel shows the page's key and the values.
    /// </summary>
    public class HostPanel : IDisposable
    {
        private readonly StaticTextControl control;
        private RoutedEventHandler requested;

        public HostPanel(string name, string pageKey, HostValue[] values)
        {
            control = new StaticTextControl(name);
            SetContent(new HostContent(pageKey, values));
        }

        public HostContent Content { get; private set; }

        public BaseControl GetControl() => control;

        public void AddHelpRequestedHandler(RoutedEventHandler handler) => requested += handler;

        public void SetContent(HostContent content)
        {
            Content = content;
            control.Text = content.PageKey + string.Concat(content.Values.Select(value => " " + value.Name + "=" + value.Value));
        }

        public void Dispose() => control.Dispose();
    }
}
