/*
 * Creates arc-bend operations and finds the bend-host object behind an operation; the constructor
 * stores the model context and registers the factory with FragmentHelper. Created bends get their
 * settings from that context. The finders accept either an ExternalOperation of type 1005 or a
 * Fragment3D that points to one, and return null otherwise.
 */
using App.Extrusion.Strings;

using D;

using G;

using J;

using f;

using TFlex.Model;

using TFlex.Model.Model3D;

namespace App.Extrusion
{
    internal class ExternalOperationFactory : IShapeProvider
    {
        private readonly ModelContext modelContext;
        public ExternalOperationFactory(ModelContext b)
        {
            modelContext = b;
            FragmentHelper.Register(this);
        }

        /// <summary>
        /// Wraps the configured bend for this plugin, and replaces a host display name that starts
        /// with a fixed prefix with the operation's own. The as cast yields null if the volatile
        /// object is not an IBendHost.
        /// </summary>
        public IBendHost CreateVolatileObject(Document b)
        {
            ArcBendOperation pi = new ArcBendOperation();
            pi.SetProfileSettings(modelContext);
            var c = pi;
            var d = new ExternalOperation(c, b, ModelPlugin.GetPlugin());
            if (d.DisplayName.StartsWith(StringTable.Text35()))
            {
                d.SetUniqueName(c.GetDisplayName());
            }
            return d.VolatileObject as IBendHost;
        }
        public IBendHost FindConstObject(Operation b)
        {
            IBendHost c = null;
            // A fragment resolves through its stored operation path; the recursive call gets an
            // ExternalOperation, so it ends in the first branch. Any failed step leaves null.
            if (b is ExternalOperation)
            {
                if ((b as ExternalOperation).TypeID == 1005)
                {
                    c = (b as ExternalOperation).ConstObject as IBendHost;
                }

            }
            else if(b is Fragment3D)
            {
                var d = b.GetAttributes().GetTextAttribute(AttributeNames.OperationPath);

                if (!string.IsNullOrEmpty(d))
                {
                    var e = ObjectId.Parse(d);

                    if (e != null)
                    {
                        var f = b.Document.GetObjectById(e);

                        if (f is ExternalOperation)
                        {
                            c = FindConstObject(f as ExternalOperation);
                        }
                    }
                }
            }

            return c;
        }
        /// <summary>
        /// Same lookup as FindConstObject, returning the volatile object instead.
        /// </summary>
        public IBendHost FindVolatileObject(Operation b)
        {
            IBendHost c = null;
            if (b is ExternalOperation)
            {
                if ((b as ExternalOperation).TypeID == 1005)
                {
                    c = (b as ExternalOperation).VolatileObject as IBendHost;
                }

            }
            else if (b is Fragment3D)
            {
                var d = b.GetAttributes().GetTextAttribute(AttributeNames.OperationPath);

                if (!string.IsNullOrEmpty(d))
                {
                    var e = ObjectId.Parse(d);

                    if (e != null)
                    {
                        var f = b.Document.GetObjectById(e);

                        if (f is ExternalOperation)
                        {
                            c = FindVolatileObject(f as ExternalOperation);
                        }
                    }
                }
            }

            return c;
        }
        /// <summary>
        /// Uses the same type id check as the two finders.
        /// </summary>
        public bool IsExternalOperation(Operation b)
        {
            return b is ExternalOperation && (b as ExternalOperation).TypeID == 1005;
        }
    }
}
