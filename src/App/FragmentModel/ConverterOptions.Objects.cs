/*
 * Declares a settable sequence of model objects and a bool-returning removal of one object.
 */
using System.Collections.Generic;
using TFlex.Model;

namespace App.FragmentModel
{
    internal partial interface ConverterOptions
    {
        IEnumerable<ModelObject> Objects { get; set; }


        bool Remove(ModelObject modelObject);
    }
}
