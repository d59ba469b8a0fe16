/*
 * Creates and looks up hole pattern assembly objects that live inside external operations of a
 * document. The lookups accept either the external operation itself or a Fragment3D, which is
 * followed through its OperationPath attribute to the operation and searched again. For a matching
 * operation, the object is rebuilt from the operation's text attributes before it is returned:
 * RestoreAttributeRecords adds fragment records, then RestoreReferences resolves stored object IDs
 * through the Find helpers into operations, faces and an LCS. FindConstObject also applies a hole
 * spec built from the operation it was given.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using App.Extrusion.Strings;

using F;

using f;

using i;

namespace App.Extrusion
{
    /// <summary>
    /// Provider for the hole pattern assembly operation, type ID 1006; registers itself when
    /// constructed.
    /// </summary>
    internal class AssemblyOperationProvider : IAssemblyProvider
    {
        public AssemblyOperationProvider()
        {
            AssemblyProviderRegistry.Register(this);
        }
        public AssemblyObject CreateVolatileObject(TFlex.Model.Document c)
        {
            HolePatternOperation pi = new HolePatternOperation();
            // The new operation is wrapped in an ExternalOperation in the given document, and the
            // object handed back is the wrapper's volatile object, not pi itself.
            var d = new TFlex.Model.Model3D.ExternalOperation(pi, c, ModelPlugin.GetPlugin());
            // A name that begins with the default prefix is replaced by the operation's own
            // display name; any other name is kept.
            if (d.DisplayName.StartsWith(StringTable.Text35()))
            {
                d.SetUniqueName(pi.GetDisplayName());
            }
            // The result is null if the volatile object is not an AssemblyObject.
            return d.VolatileObject as AssemblyObject;
        }
        /// <summary>
        /// Attribute records and references are rebuilt each time an object is looked up, so the
        /// returned object reflects the operation's current attributes.
        /// </summary>
        public AssemblyObject FindConstObject(TFlex.Model.Model3D.Operation c)
        {
            AssemblyObject d = null;
            AssemblyObjectBuilder e;

            if (c is TFlex.Model.Model3D.ExternalOperation)
            {
                if ((c as TFlex.Model.Model3D.ExternalOperation).TypeID == 1006)
                {
                    d = (c as TFlex.Model.Model3D.ExternalOperation).ConstObject as AssemblyObject;
                    // Fragment records are rebuilt first, then references are resolved, both from
                    // the same operation's attributes.
                    RestoreAttributeRecords(d);
                    RestoreReferences(d);
                }
            }
            else if (c is TFlex.Model.Model3D.Fragment3D)
            {
                // The fragment's OperationPath text attribute holds the object ID of the operation
                // that produced it; a missing or empty value leaves d null.
                var f = c.GetAttributes().GetTextAttribute(AttributeKeys.OperationPath);
                if (!string.IsNullOrEmpty(f))
                {
                    var g = TFlex.Model.ObjectId.Parse(f);

                    if (g != null)
                    {
                        var h = c.Document.GetObjectById(g);

                        if (h is TFlex.Model.Model3D.ExternalOperation)
                        {
                            // The inner call takes the ExternalOperation branch, so recursion is
                            // one level deep. It already sets a hole spec from the external
                            // operation, but the code below then sets it again from the fragment
                            // c, so the fragment's spec is the one that remains.
                            d = FindConstObject((h as TFlex.Model.Model3D.ExternalOperation));
                        }
                    }
                }
            }

            // Runs for every input, so d is null here whenever the operation is neither a matching
            // ExternalOperation nor a resolvable fragment.
            e = new AssemblyObjectBuilder();
            // FromOperation's return value is kept, so the builder used below is whatever that
            // call returns.
            e = e.FromOperation(c);
            if (d != null)
            {
                // The hole spec is applied only when an object was found; otherwise null is
                // returned unchanged.
                d.SetHoleSpec(e);
            }

            return d;
        }
        /// <summary>
        /// Adds one fragment record for each attribute whose name contains an AttributeKind name,
        /// except the start LCS and profile keys. A name containing several kind names adds several
        /// records.
        /// </summary>
        private static void RestoreAttributeRecords(AssemblyObject c)
        {
            // When EnsureFragmentRecords returns false, no records are added.
            if (!c.EnsureFragmentRecords())
            {
                return;
            }

            // The exclusions match whole attribute names exactly, while kind names below match by
            // substring.
            var e = new List<string>() { AttributeKeys.StartLcs, AttributeKeys.Profile };

            foreach (var f in c.GetOperationObject().GetAttributes())
            {
                foreach (var g in Enum.GetValues(typeof(AttributeKind)).Cast<AttributeKind>())
                {
                    if (f.Name.Contains(g.ToString()) && !e.Contains(f.Name))
                    {
                        // A non-string attribute value is passed to TryParse as null.
                        c.AddFragmentRecord(TFlex.Model.ObjectId.TryParse(f.Value as string), g);
                    }
                }
            }
        }
        private static void RestoreReferences(AssemblyObject c)
        {
            // Profile and part have to be fragments. An operation of any other type becomes null
            // through the as casts.
            TFlex.Model.Model3D.Fragment3D j = FindOperation(c, AttributeKeys.Profile) as TFlex.Model.Model3D.Fragment3D;
            TFlex.Model.Model3D.Fragment3D k = FindOperation(c, AttributeKeys.Part) as TFlex.Model.Model3D.Fragment3D;
            TFlex.Model.Model3D.Operation l = FindOperation(c, AttributeKeys.EntryBuilder);
            // Always empty when passed on.
            List<TFlex.Model.Model3D.Operation> m = new List<TFlex.Model.Model3D.Operation>();
            // The cap and insert lists are never null. If nothing resolves, they are simply empty.
            List<TFlex.Model.Model3D.Operation> n = FindOperations(c, AttributeKeys.CapListBuilder);
            List<TFlex.Model.Model3D.Operation> o = FindOperations(c, AttributeKeys.InsertListBuilder);
            TFlex.Model.Model3D.Geometry.ModelFace p = FindFace(c, AttributeKeys.Path);
            TFlex.Model.Model3D.Geometry.ModelFace q = FindFace(c, AttributeKeys.InstancePath);
            TFlex.Model.Model3D.LCS r = FindLcs(c, AttributeKeys.StartLcs);

            // Any reference that cannot be resolved is passed as null.
            c.InitializeFromOperation(j, m, k, n, l, o, p, q, r);
        }
        /// <summary>
        /// Reads the text attribute named d, parses it as an object ID and looks it up in the
        /// assembly object's document. The result is null for an empty attribute, an ID that does
        /// not parse, or an object that is not an Operation.
        /// </summary>
        private static TFlex.Model.Model3D.Operation FindOperation(AssemblyObject c, string d)
        {
            var e = c.GetOperationObject().GetAttributes().GetTextAttribute(d);

            TFlex.Model.Model3D.Operation f = null;

            if (!string.IsNullOrEmpty(e) && TFlex.Model.ObjectId.TryParse(e, out TFlex.Model.ObjectId g))
            {
                var h = c.GetDocument().GetObjectById(g);

                if (h is TFlex.Model.Model3D.Operation)
                {
                    f = h as TFlex.Model.Model3D.Operation;
                }
            }

            return f;
        }
        /// <summary>
        /// Matches by substring, so every attribute whose name contains the key is collected, in
        /// attribute order.
        /// </summary>
        private static List<TFlex.Model.Model3D.Operation> FindOperations(AssemblyObject c, string d)
        {
            var e = new List<TFlex.Model.Model3D.Operation>();
            foreach (var f in c.GetOperationObject().GetAttributes())
            {
                // Attributes whose value does not parse, or does not resolve to an Operation, are
                // skipped, so the list can be shorter than the number of matching names.
                if (f.Name.Contains(d) && TFlex.Model.ObjectId.TryParse(f.Value as string, out TFlex.Model.ObjectId g))
                {
                    var h = c.GetDocument().GetObjectById(g);

                    if (h is TFlex.Model.Model3D.Operation)
                    {
                        var i = h as TFlex.Model.Model3D.Operation;
                        e.Add(i);
                    }
                }
            }

            return e;
        }
        /// <summary>
        /// Only a TopolReference whose topology is a face yields a result; all other cases return
        /// null.
        /// </summary>
        private static TFlex.Model.Model3D.Geometry.ModelFace FindFace(AssemblyObject c, string d)
        {
            var e = c.GetOperationObject().GetAttributes().GetTextAttribute(d);

            TFlex.Model.Model3D.Geometry.ModelFace f = null;

            if (!string.IsNullOrEmpty(e) && TFlex.Model.ObjectId.TryParse(e, out TFlex.Model.ObjectId g))
            {
                var h = c.GetDocument().GetObjectById(g);

                if (h is TFlex.Model.Model3D.TopolReference)
                {
                    var i = h as TFlex.Model.Model3D.TopolReference;

                    if (i.Topol != null && i.Topol is TFlex.Model.Model3D.Geometry.ModelFace)
                    {
                        f = i.Topol as TFlex.Model.Model3D.Geometry.ModelFace;
                    }
                }
            }

            return f;
        }
        /// <summary>
        /// Follows the same path as FindOperation, but keeps the result only when the ID resolves
        /// to an LCS.
        /// </summary>
        private static TFlex.Model.Model3D.LCS FindLcs(AssemblyObject c, string d)
        {
            var e = c.GetOperationObject().GetAttributes().GetTextAttribute(d);

            TFlex.Model.Model3D.LCS f = null;

            if (!string.IsNullOrEmpty(e) && TFlex.Model.ObjectId.TryParse(e, out TFlex.Model.ObjectId g))
            {
                var h = c.GetDocument().GetObjectById(g);

                if (h is TFlex.Model.Model3D.LCS)
                {
                    f = h as TFlex.Model.Model3D.LCS;
                }
            }

            return f;
        }
        /// <summary>
        /// Unlike FindConstObject, this does not set the hole spec.
        /// </summary>
        public AssemblyObject FindVolatileObject(TFlex.Model.Model3D.Operation c)
        {
            AssemblyObject d = null;

            if (c is TFlex.Model.Model3D.ExternalOperation)
            {
                if ((c as TFlex.Model.Model3D.ExternalOperation).TypeID == 1006)
                {
                    // The volatile object gets the same record and reference rebuild as the const
                    // object.
                    d = (c as TFlex.Model.Model3D.ExternalOperation).VolatileObject as AssemblyObject;
                    RestoreAttributeRecords(d);
                    RestoreReferences(d);
                }

            }
            else if (c is TFlex.Model.Model3D.Fragment3D)
            {
                var f = c.GetAttributes().GetTextAttribute(AttributeKeys.OperationPath);
                if (!string.IsNullOrEmpty(f))
                {
                    var g = TFlex.Model.ObjectId.Parse(f);

                    if (g != null)
                    {
                        var h = c.Document.GetObjectById(g);

                        if (h is TFlex.Model.Model3D.ExternalOperation)
                        {
                            // This is one level of recursion, through the ExternalOperation
                            // branch.
                            d = FindVolatileObject((h as TFlex.Model.Model3D.ExternalOperation));
                        }
                    }
                }
            }

            return d;
        }
        public bool IsExternalOperation(TFlex.Model.Model3D.Operation c)
        {
            // A Fragment3D returns false here even when its OperationPath leads to a matching
            // operation, unlike the Find methods.
            return c is TFlex.Model.Model3D.ExternalOperation && (c as TFlex.Model.Model3D.ExternalOperation).TypeID == 1006;
        }
    }
}
