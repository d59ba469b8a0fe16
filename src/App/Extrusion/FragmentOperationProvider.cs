/*
 * Creates and resolves bend fragment objects carried by external operations with type ID 1002.
 * CreateOperationObject builds a BendOperation from the given data, wraps it in an
 * ExternalOperation and returns the wrapper's volatile object. The two Find methods and
 * IsExternalOperation share one walk. An ExternalOperation is checked by type ID. A Fragment3D is
 * followed through a text attribute to an Operation, which is checked again recursively. Any other
 * input gives null or false.
 */
using App.Extrusion.Strings;

using G;

using D;

namespace App.Extrusion
{
    /// <summary>
    /// Provider for the bend fragment operation, type ID 1002; registers itself with
    /// FragmentHelper.
    /// </summary>
    internal class FragmentOperationProvider : IFragmentProvider
    {
        public FragmentOperationProvider()
        {
            FragmentHelper.Register(this);
        }

        public FragmentObject CreateOperationObject(TFlex.Model.Document b, BendData c)
        {
            BendOperation d = new BendOperation();
            d.SetData(c);
            var e = d;
            var g = new TFlex.Model.Model3D.ExternalOperation(e, b, ModelPlugin.GetPlugin());
            // A name that begins with the default prefix is replaced by the operation's display
            // name.
            if (g.DisplayName.StartsWith(StringTable.Text35()))
            {
                g.SetUniqueName(e.GetDisplayName());
            }
            // The result is null if the wrapper's volatile object is not a FragmentObject.
            return g.VolatileObject as FragmentObject;
        }
        public FragmentObject FindConstObject(TFlex.Model.Model3D.Operation b)
        {
            FragmentObject c = null;

            if (b is TFlex.Model.Model3D.ExternalOperation)
            {
                if ((b as TFlex.Model.Model3D.ExternalOperation).TypeID == 1002)
                {
                    c = (b as TFlex.Model.Model3D.ExternalOperation).ConstObject as FragmentObject;
                }
            }
            else if (b is TFlex.Model.Model3D.Fragment3D)
            {
                // A fragment points to its source operation through a text attribute holding an
                // object ID. Any Operation it resolves to is searched again, so the result depends
                // on that operation's type ID.
                var d = b.GetAttributes().GetTextAttributeIfExist(StringTable.Text41());
                // A missing or empty attribute, or text that does not parse as an object ID,
                // leaves the result null.
                if (!string.IsNullOrEmpty(d) && TFlex.Model.ObjectId.TryParse(d, out TFlex.Model.ObjectId e))
                {
                    var f = b.Document.GetObjectById(e);

                    if (f != null && f is TFlex.Model.Model3D.Operation)
                    {
                        // The result is returned directly. The resolved operation may itself be a
                        // fragment, which is then followed in the same way.
                        return FindConstObject(f as TFlex.Model.Model3D.Operation);
                    }
                }
            }

            return c;
        }
        public FragmentObject FindVolatileObject(TFlex.Model.Model3D.Operation b)
        {
            FragmentObject c = null;

            if (b is TFlex.Model.Model3D.ExternalOperation)
            {
                if ((b as TFlex.Model.Model3D.ExternalOperation).TypeID == 1002)
                {
                    c = (b as TFlex.Model.Model3D.ExternalOperation).VolatileObject as FragmentObject;
                }
            }
            else if (b is TFlex.Model.Model3D.Fragment3D)
            {
                var d = b.GetAttributes().GetTextAttributeIfExist(StringTable.Text41());
                if (!string.IsNullOrEmpty(d) && TFlex.Model.ObjectId.TryParse(d, out TFlex.Model.ObjectId e))
                {
                    var f = b.Document.GetObjectById(e);

                    if (f != null && f is TFlex.Model.Model3D.Operation)
                    {
                        // Mirrors FindConstObject, but yields the volatile object of the operation
                        // the fragment resolves to.
                        return FindVolatileObject(f as TFlex.Model.Model3D.Operation);
                    }
                }
            }

            return c;
        }
        /// <summary>
        /// A fragment counts when its attribute resolves to a bend operation (type ID 1002), the
        /// same one FindConstObject and FindVolatileObject resolve it to.
        /// </summary>
        public bool IsExternalOperation(TFlex.Model.Model3D.Operation b)
        {
            if (b is TFlex.Model.Model3D.ExternalOperation)
            {
                if ((b as TFlex.Model.Model3D.ExternalOperation).TypeID == 1002)
                {
                    return true;
                }
            }
            else if (b is TFlex.Model.Model3D.Fragment3D)
            {
                var c = b.GetAttributes().GetTextAttributeIfExist(StringTable.Text41());
                if (!string.IsNullOrEmpty(c) && TFlex.Model.ObjectId.TryParse(c, out TFlex.Model.ObjectId d))
                {
                    var e = b.Document.GetObjectById(d);

                    if (e != null && e is TFlex.Model.Model3D.Operation)
                    {
                        // Fragments are followed recursively here too, so a fragment that points
                        // to another fragment is judged by where that chain ends.
                        return IsExternalOperation(e as TFlex.Model.Model3D.Operation);
                    }
                }
            }

            // Any other operation type, and any fragment whose attribute does not resolve to an
            // Operation, is not counted.
            return false;
        }
    }
}
