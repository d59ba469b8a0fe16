/*
 * Declares a contract for raising lifecycle and change events about a model. It also exposes the
 * active and root model objects. Its operations apply parameters, reset, finish, and add, remove,
 * insert or detach single model objects.
 */
using System;
using a;
using l;
using TFlex.Model;

namespace App.Modeling
{
    internal interface IModelNotifier
    {
        event EventHandler Opened;

        /// <summary>
        /// Only ObjectChanging and ObjectChanged carry ChangeEventArgs. The other seven events use
        /// plain EventArgs.
        /// </summary>
        event EventHandler<ChangeEventArgs> ObjectChanging;

        event EventHandler Closed;

        event EventHandler<ChangeEventArgs> ObjectChanged;

        event EventHandler Changed;

        event EventHandler Refreshed;

        event EventHandler Started;

        event EventHandler Stopped;

        event EventHandler Updated;

        ModelObject ActiveModel { get; }

        ModelObject RootObject { get; }

        void ApplyParameters(ModelParameters parameters);

        void Reset();

        void AddObject(ModelObject modelObject);

        void RemoveObject(ModelObject modelObject);

        void InsertObject(ModelObject modelObject);

        void DetachObject(ModelObject modelObject);

        void Finish();
    }
}
