/*
 * Defines five ordered tiers, whose underlying integer values run from 0 through 4 in declaration
 * order.
 */
namespace App.BeamSpacing
{
    public enum Tier
    {
        Level0,
        Level1,
        Level2,
        Level3,
        Level4
    }
}
