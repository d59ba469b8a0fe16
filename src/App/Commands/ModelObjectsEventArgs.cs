/*
 * Base event data holding an array of model objects; GetObjects hands back the same array
 * reference that was passed to the constructor.
 */
using System;
using TFlex.Model;

namespace App.Commands
{
    public abstract class ModelObjectsEventArgs : EventArgs
    {
        private readonly ModelObject[] _objects;

        protected ModelObjectsEventArgs(ModelObject[] objects)
        {
            _objects = objects;
        }

        public ModelObject[] GetObjects()
        {
            return _objects;
        }
    }
}
