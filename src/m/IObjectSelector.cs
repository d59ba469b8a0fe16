using System;
using TFlex.Dialogs;

namespace m
{
    /// <summary>
    /// The fill command's object selector as its properties panel sees it:
    /// AddSourceChanged(handler) follows the direction source chosen, GetControl() is its control, GetSource() the source chosen, SetSource(source) shows one
    /// chosen, ClearPicked() clears the picked objects.
    /// </summary>
    public interface IObjectSelector
    {
        void AddSourceChanged(EventHandler<ModelArgs> handler);

        BaseControl GetControl();

        I.TargetKinds.Selection GetSource();

        void SetSource(I.TargetKinds.Selection selection);

        void ClearPicked();
    }
}
