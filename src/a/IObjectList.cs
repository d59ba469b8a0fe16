using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// A railing dialog's list of picked objects (024's object selector, as 035's ObjectSlot joins it): its control, the
    /// object selected, objects added and removed, and its events: focus (AddSelectedHandler/AddActivated), objects
    /// changed (AddEdited/AddEditedHandler), objects removed (AddItemsRemoved), a new object asked for
    /// (AddNewClickHandler).
    /// </summary>
    public interface IObjectList<T>
    {
        BaseControl GetControl();

        T GetSelected();

        void Add(ModelObject modelObject);

        void Remove(ModelObject modelObject);

        void Clear();

        void AddSelectedHandler(EventHandler<ActivationEventArgs> handler);

        void AddActivated(EventHandler<ActivationEventArgs> handler);

        void AddEditedHandler(EventHandler<A.EditArgs> handler);

        void AddEdited(EventHandler<A.EditArgs> handler);

        void AddItemsRemoved(EventHandler<ItemEventArgs> handler);

        void AddNewClickHandler(EventHandler<ItemEventArgs> handler);
    }
}
