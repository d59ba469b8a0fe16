/*
 * Builds attribute bindings for the profile properties an external operation carries. Collect
 * checks the text names first, then the real names, and makes one binding for each name the
 * operation has. Each name gets the segment index as a suffix unless the index is negative. A null
 * operation gives an empty list, and A is the same call as Collect.
 */
using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace f
{
    /// <summary>
    /// The profile properties a bend hands to what it places (049's bend and arc
    /// bend bind them into the coordinate systems of their fragments): one binding for each of the profile's property
    /// names the operation has, the texts as texts.
    /// </summary>
    public class ArcReferences
    {
        /// <summary>
        /// The suffix added to every property name; a negative value leaves names as they stand.
        /// </summary>
        private readonly int index;

        /// <summary>For one segment's properties (suffixed by its index), or -1 for the operation's own.</summary>
        public ArcReferences(int index)
        {
            this.index = index;
        }

        /// <summary>
        /// These names are looked up with GetTextProperty, and their bindings are flagged as text.
        /// </summary>
        private static readonly string[] TextNames =
        {
            e.AttributeCodes.ProfileType, e.AttributeCodes.ProfileName, e.AttributeCodes.ProfileDescription, e.AttributeCodes.ProfileSource,
            e.AttributeCodes.ProfileStandard, e.AttributeCodes.ProfileGuid, e.AttributeCodes.MaterialSortName, e.AttributeCodes.DataName,
            e.AttributeCodes.FilePath, e.AttributeCodes.sO, e.AttributeCodes.ss, e.AttributeCodes.sT, e.AttributeCodes.st, e.AttributeCodes.sx,
            e.AttributeCodes.sU, e.AttributeCodes.sv, e.AttributeCodes.sW, e.AttributeCodes.sw
        };

        /// <summary>
        /// These names are looked up with GetRealProperty, and their bindings are left without the
        /// text flag.
        /// </summary>
        private static readonly string[] RealNames =
        {
            e.AttributeCodes.ProfileTypeId, e.AttributeCodes.ProfileId, e.AttributeCodes.BoundingLength, e.AttributeCodes.BoundingWidth,
            e.AttributeCodes.BoundingHeight, e.AttributeCodes.Perimeter, e.AttributeCodes.MaxWall, e.AttributeCodes.UnitMass,
            e.AttributeCodes.Hanging, e.AttributeCodes.Square, e.AttributeCodes.WallThickness, e.AttributeCodes.sX, e.AttributeCodes.sV,
            e.AttributeCodes.sJ, e.AttributeCodes.si, e.AttributeCodes.sp, e.AttributeCodes.so, e.AttributeCodes.sP, e.AttributeCodes.sq,
            e.AttributeCodes.sN, e.AttributeCodes.sn
        };

        /// <summary>
        /// With index 2 the name "X" becomes "X2"; with -1 it stays "X".
        /// </summary>
        private string Name(string name) => index < 0 ? name : name + index.ToString();

        public IEnumerable<j.AttributeBinding> Collect(ExternalOperation operation)
        {
            var bindings = new List<j.AttributeBinding>();
            if (operation == null)
                return bindings;
            foreach (string name in TextNames)
            {
                // A null result means the operation lacks that property, so the name is skipped
                // and only the properties present get a binding.
                if (operation.GetTextProperty(Name(name)) == null)
                    continue;
                var binding = new j.AttributeBinding(Name(name), operation);
                // The binding reads the suffixed name but carries the bare name as its code, so
                // every segment's binding for one property has the same code.
                binding.SetCode(name);
                binding.SetIsText(true);
                bindings.Add(binding);
            }
            foreach (string name in RealNames)
            {
                if (operation.GetRealProperty(Name(name)) == null)
                    continue;
                var binding = new j.AttributeBinding(Name(name), operation);
                binding.SetCode(name);
                bindings.Add(binding);
            }
            return bindings;
        }

        public IEnumerable<j.AttributeBinding> A(ExternalOperation operation) => Collect(operation);
    }
}
