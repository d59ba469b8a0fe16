/*
 * Resolves a model object to a marked 3D fragment. The result is either the object itself or one
 * fragment whose id is stored as text in one of its attributes. IsFragmentMarked decides marking
 * by a GUID attribute compared with SpiralStairFragmentMark.Bqu. When that attribute is absent, it
 * falls back to checking three other attribute names.
 */
using System;
using a;
using App.Options.Strings;
using L;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Modeling
{
    internal static class FragmentLookup
    {
        /// <summary>
        /// Every failed step returns null. The link is followed one step only, and the linked
        /// fragment must itself be marked.
        /// </summary>
        public static Fragment3D FindFragment(ModelObject modelObject, Document document)
        {
            if (!(modelObject is Fragment3D fragment))
            {
                return null;
            }

            if (IsFragmentMarked(fragment))
            {
                return fragment;
            }

            var modelAttributes = fragment.GetAttributes();
            if (!modelAttributes.HaveAttribute(StringTable.GetString76()))
                return null;

            if (document == null)
                return null;

            // The attribute text must parse as an unsigned 64-bit number. For example, "1234"
            // looks up object id 1234, while text that is negative or not numeric returns null.
            if (!ulong.TryParse(modelAttributes.GetTextAttribute(StringTable.GetString76()), out var value))
                return null;

            if (!(document.GetObjectById((ObjectId)value) is Fragment3D linkedFragment))
                return null;

            return IsFragmentMarked(linkedFragment) ? linkedFragment : null;
        }

        public static bool IsFragmentMarked(Fragment3D fragment)
        {
            if (fragment == null)
                return false;

            var modelAttributes = fragment.GetAttributes();

            // When the GUID attribute exists, it alone decides the result. A mismatched or
            // unparsable GUID gives false without trying the fallback check.
            if (modelAttributes.HaveAttribute(Stairs.Resources.StringTable.LazyString180()))
            {
                return Guid.TryParse(modelAttributes.GetTextAttribute(Stairs.Resources.StringTable.LazyString180()), out var id) && id == SpiralStairFragmentMark.Bqu;
            }

            return FragmentAttributeCheck.HasAttributes(fragment, new string[] { StringTable.GetString78(), StringTable.GetString79(), StringTable.GetString80() }, true);
        }
    }
}
