using System;
using a;
using TFlex.Dialogs;
using TFlex.Model;

namespace Adapters
{
    /// <summary>
    /// A selection field seen as a collection of model objects; T is what it gives as its
    /// selection (one object or an array).
    /// </summary>
    public interface IObjectCollection<T>
    {
        BaseControl Control { get; }

        event EventHandler<DataChangedEventArgs> DataChanged;

        void Add(ModelObject modelObject);

        void Remove(ModelObject modelObject);

        /// <summary>The selection.</summary>
        T A();

        /// <summary>The object the field currently holds (the selection).</summary>
        T b();

        /// <summary>Adds an object.</summary>
        void A(ModelObject modelObject);

        /// <summary>Removes an object.</summary>
        void a(ModelObject modelObject);

        /// <summary>The field's control (Control).</summary>
        BaseControl a();

        /// <summary>Subscribes to objects picked into the field.</summary>
        void A(EventHandler<SelectionChangedEventArgs> handler);

        /// <summary>Subscribes to DataChanged.</summary>
        void A(EventHandler<DataChangedEventArgs> handler);

        /// <summary>Subscribes to the field being left.</summary>
        void A(EventHandler<ClosedEventArgs> handler);

        /// <summary>Empties the field.</summary>
        void C();
    }
}
