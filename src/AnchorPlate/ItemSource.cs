using System;
using Measurement;

namespace AnchorPlate
{
    /// <summary>
    /// The sizing panel's material row: 035's material picker (a caption with the current material and a button that
    /// opens the material dialog) under the panel's names: its control (a), the material chosen (A(), as a
    /// FavoriteSelection), setting it (A(name)) and the handler told of a choice (A(handler)).
    /// </summary>
    public class ItemSource : MaterialPicker
    {
        public ItemSource(Bootstrap.IResolver context) : base(context)
        {
        }

        public TFlex.Dialogs.BaseControl a() => RootControl;

        public object A() => new FavoriteSelection(materialLabel.Text);

        public void A(string material) => materialLabel.Text = material;

        public void A(EventHandler<MaterialSelectedEventArgs> handler) => MaterialSelected += handler;
    }
}
