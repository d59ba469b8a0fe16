/*
 * Cross-links a model object and a 3D fragment through text attributes. The fragment gets the
 * object's id under the primary label, and the object gets the fragment's id under a numbered
 * secondary label. The number is one past the highest suffix already on the object, so repeated
 * calls add new attributes instead of overwriting earlier ones.
 */
using System;
using System.Linq;
using App.Fragments;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Naming
{
    internal static class ModelTagging
    {
        public static void TagWithObjectId(this ModelObject a, Fragment3D b)
        {
            b.GetAttributes().SetTextAttribute(ConnectorFragmentBuilder.PrimaryLabel, a.ObjectId.ToString());
            var i = b.ObjectId;
            // Suffix used when the object has no attribute whose name contains the secondary
            // label.
            var j = 1;
            var attributes = a.GetAttributes();
            var g = attributes.Where(x =>
            {
                return x.Name.Contains(ConnectorFragmentBuilder.SecondaryLabel);
            }).ToArray();

            if (g.Any())
            {
                var h = g.Select(x =>
                {
                    // Throws FormatException if what remains of a matching name after removing the
                    // label is not an integer.
                    return int.Parse(x.Name.Replace(ConnectorFragmentBuilder.SecondaryLabel, string.Empty));
                }).OrderByDescending(x =>
                {
                    return x;
                }).ToArray();

                if (h.Length > 0)
                {
                    // Takes one more than the highest existing suffix. For example, suffixes 1, 3 and 2 give 4.
                    j = h.First() + 1;
                }
            }

            attributes.SetTextAttribute(string.Format(ConnectorFragmentBuilder.SecondaryLabel, j), i.ToString());
        }
    }
}
