using System;
using TFlex.Dialogs;

namespace k
{
    /// <summary>The grating preset's material choice: 035's MaterialPicker under the panel's names (a() its control, A() the material shown, A(name) shows one, A(handler) follows a choice).</summary>
    public class DocumentPanel : Measurement.MaterialPicker
    {
        public DocumentPanel(Bootstrap.IResolver settings) : base(settings)
        {
        }

        public BaseControl a() => RootControl;

        public string A() => Caption;

        public void A(string material) => SetCaption(material);

        public void A(EventHandler<Measurement.MaterialSelectedEventArgs> handler) => MaterialSelected += handler;
    }
}
