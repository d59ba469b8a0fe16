using System.Windows;
using TFlex.Dialogs;

namespace m
{
    /// <summary>
    /// The preview of a railing dialog: 035's DocumentPreviewHost (a document shown in 024's preview control, given
    /// variables), under the names 006's dialogs call: A()/GetControl() the control to place, A/AddLoaded/
    /// AddLoadedHandler(handler) when it has loaded, A/SetData/Update(values) the variables' values shown.
    /// </summary>
    public class PreviewHost : Measurement.DocumentPreviewHost
    {
        public PreviewHost(string documentPath, string documentName, A.DataRow[] rows) : base(documentPath, documentName, rows)
        {
        }

        public BaseControl A() => RootControl;

        public BaseControl GetControl() => RootControl;

        public void A(RoutedEventHandler handler) => Loaded += handler;

        public void AddLoaded(RoutedEventHandler handler) => Loaded += handler;

        public void AddLoadedHandler(RoutedEventHandler handler) => Loaded += handler;

        public void A(A.DataSource data) => SetData(data);

        public void SetData(A.DataSource data) => PreviewControl.GetViewModel().ApplyVariables(data.GetRows());

        public void Update(A.DataSource data) => SetData(data);
    }
}
