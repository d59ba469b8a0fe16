using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// A panel of 039's trim window that holds a list of model objects: its
    /// control (a), its objects (A()), the first of them (b), an object added (A(object)), the list cleared (B), the
    /// objects picked into it and its settings changed.
    /// </summary>
    public interface IModelObjectCollection<T>
    {
        BaseControl a();

        T A();

        ModelObject b();

        void A(ModelObject modelObject);

        void B();

        void A(EventHandler<ObjectsEventArgs> handler);

        void A(EventHandler<SettingsEventArgs> handler);
    }
}
