/*
 * Abstract base for one toggleable selection entry: it pairs a key with a one-row, two-column grid
 * split 0.2 to 0.8 by width ratio, a ribbon item built from the key, icon and title, and an
 * AttachedObjects list that starts empty. Subclasses supply Attach and Detach for model objects.
 */
namespace App.BeamSpacing
{
    using System.Collections.Generic;
    using TFlex.Dialogs;
    using TFlex.Model;

    public abstract class SelectionItem<TKey>
    {
        public abstract void Attach(ModelObject modelObject);
        public abstract void Detach(ModelObject modelObject);

        public List<object> AttachedObjects { get; private set; }

        public Measurement.RibbonItemInfo Source { get; protected set; }

        public GridControl Grid { get; protected set; }

        public readonly TKey Key;

        public SelectionItem(TKey key, object icon, string title)
        {
            this.AttachedObjects = new List<object>();
            this.Grid = new GridControl();
            this.Grid.SetDimensions(1, 2);
            this.Grid.WidthRatios[0] = 0.2;
            this.Grid.WidthRatios[1] = 0.8;

            this.Key = key;
            this.Source = new Measurement.RibbonItemInfo(key, icon, title);
        }

        public void Notify(object sender, object args)
        { }
    }
}
