/*
 * Tests a Fragment3D's attributes for a marker holding a fixed Guid or for a flag key's mere
 * presence.
 */
namespace App.FragmentModel;

using System;
using TFlex.Model;
using TFlex.Model.Model3D;

internal static class Fragment3DExtensions {

    /// <summary>
    /// Unlike HasFlagAttribute, a null fragment or non-Guid marker text throws instead of returning
    /// false.
    /// </summary>
    public static bool HasMarkerAttribute(this Fragment3D b) {
        var c = b.GetAttributes();

        if (c.HaveAttribute(MarkerAttributeName)) {
            var d = Guid.Parse(c.GetTextAttribute(MarkerAttributeName));

            if (MarkerId == d) {
                return true;
            }
        }

        return false;
    }

    public static bool HasFlagAttribute(this Fragment3D b)
        => b?.GetAttributes()?.HaveAttribute(AttributeKeys.AttributeKeyC) ?? false;

    private static readonly string MarkerAttributeName = StringStore.StringTable.MM();

    private static readonly Guid MarkerId = Guid.Parse(StringStore.StringTable.Mm());
}
