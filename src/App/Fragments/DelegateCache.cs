using System;
using TFlex.Model.Model3D;

namespace App.Fragments
{
    /// <summary>
    /// The node tests the railing builders find a path's first, lead and last start nodes by (lambdas kept in one
    /// instance): a node whose name holds the hidden word of each, as BendLineBuilder.OrderFragmentNodes
    /// finds the same nodes (GetString845, GetString847, GetString849).
    /// </summary>
    internal sealed class DelegateCache
    {
        public static readonly DelegateCache Instance = new DelegateCache();

        public readonly Predicate<Node3D> NodeNameContainsIg = node => node.Name.Contains(Text.Railings.StringTable.GetString845());

        public readonly Predicate<Node3D> NodeNameContainsIh = node => node.Name.Contains(Text.Railings.StringTable.GetString847());

        public readonly Predicate<Node3D> NodeNameContainsIi = node => node.Name.Contains(Text.Railings.StringTable.GetString849());
    }
}
