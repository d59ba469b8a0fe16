using AnchorPlate;

namespace ParameterDialogs.Plates
{
    /// <summary>The fragment builder's name of a hole pattern's equal distances (004's CheckMode on DistancesH/VIdentical: checked = one distance for all, the builder's Uniform).</summary>
    public static class ValueMode
    {
        public const CheckMode Uniform = CheckMode.Checked;
    }
}
