/*
 * A list of BendConstraint values, where AddEntry builds each one from a path, a document and a
 * model object and appends it.
 */
using System.Collections.Generic;
using App.Fragments;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Naming
{
    public class PathEntryList : List<BendConstraint>
    {
        public void AddEntry(Path3D a, Document b, ModelObject c)
        {
            Add(new BendConstraint(a, b, c));
        }
    }
}
