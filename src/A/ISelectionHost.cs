using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace A
{
    /// <summary>
    /// A list of model objects picked in the model, as the rod-connection windows hold it (024's object selector under
    /// the windows' names): its control, the objects in it, adding and removing them, and its events: objects
    /// picked in (SelectionChangedEventArgs), objects removed (DetailsEventArgs), the focus got (ChangeEventArgs).
    /// </summary>
    public interface ISelectionHost<T>
    {
        BaseControl a();

        BaseControl GetControl();

        T GetObjects();

        bool AddObject(T objects);

        bool AddObject(ModelObject modelObject);

        void RemoveObject(ModelObject modelObject);

        /// <summary>The one-letter names of the windows: add the objects (true when any was added), the objects in the list, remove one.</summary>
        bool A(T objects);

        T A();

        void a(ModelObject modelObject);

        /// <summary>The other windows' names: the objects, remove one, add objects, the focus got.</summary>
        T GetSelected();

        void Deselect(ModelObject modelObject);

        bool TrySelect(T objects);

        event EventHandler<Connections.ChangeEventArgs> Changed;

        void A(EventHandler<global::a.DetailsEventArgs> handler);

        void A(EventHandler<global::a.SelectionChangedEventArgs> handler);

        void A(EventHandler<Connections.ChangeEventArgs> handler);

        void Subscribe(EventHandler<global::a.DetailsEventArgs> handler);

        void Subscribe(EventHandler<global::a.SelectionChangedEventArgs> handler);

        void Subscribe(EventHandler<Connections.ChangeEventArgs> handler);

        /// <summary>The table window's names: the list's control, its events, whether objects were added, the objects, remove one.</summary>
        BaseControl Control { get; }

        void AddDetailsRequested(EventHandler<global::a.DetailsEventArgs> handler);

        void AddSelectionChanged(EventHandler<global::a.SelectionChangedEventArgs> handler);

        void AddValueChanged(EventHandler<Connections.ChangeEventArgs> handler);

        bool IsMatchElement(T objects);

        T Elements { get; }

        void Cancel(ModelObject modelObject);

        event EventHandler<global::a.SelectionChangedEventArgs> SelectionChanged;

        event EventHandler<global::a.DetailsEventArgs> DetailsRequested;

    }
}

namespace RodConnections
{
    /// <summary>One object put into a selection list (the bolted page's face list takes the face's object alone).</summary>
    public static class SelectionHostExtensions
    {
        public static bool A(this A.ISelectionHost<ModelObject[]> host, ModelObject modelObject) => host.A(new[] { modelObject });
    }
}
