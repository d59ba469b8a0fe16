using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// A list of picked model objects shown in a panel (its callers spell its members in
    /// two ways: the insert panel by one letter, the parameter panel readably): the objects (A(), GetElements()), adding
    /// (A(object), BindElement) and removing one (a(object), UnbindElement), clearing (B()), its caption (B(text)), its
    /// control (a(), GetControl()) and the user's changes of the list (A(handler), AddElementUpdated).
    /// </summary>
    public interface IBoundElement<T>
    {
        ModelObject[] A();

        ModelObject[] GetElements();

        void A(ModelObject modelObject);

        void BindElement(ModelObject modelObject);

        void a(ModelObject modelObject);

        void UnbindElement(ModelObject modelObject);

        void B();

        void B(string caption);

        BaseControl a();

        BaseControl GetControl();

        void A(EventHandler<ObjectChangedArgs> handler);

        void AddElementUpdated(EventHandler<ObjectChangedArgs> handler);

        void AddElementUpdated(EventHandler<ElementUpdatedArgs> handler);
    }
}
