using System;

namespace App.Modeling
{
    /// <summary>
    /// What changed since the stair was last built: the flags 057's settings report (FragmentSettings.CompareChanges)
    /// and its builder rebuilds by (AssemblyModelBuilder.BuildWithFlags), under the names the command sets them by:
    /// Parameters, and the three parts (Stringers, Railing), are the assembly's sizes (Bit1: what StairConfig reports
    /// for its elements); Item, Material and Favorite the step's catalogue element (Bit7: what the settings report for
    /// it); Position the base or axis (a bit the builder does not rebuild by: the LCS moves the stair); Bts is no
    /// change (the automenu's rebuild button is read-only then).
    /// </summary>
    [Flags]
    public enum MenuMode
    {
        None = 0,
        Bts = None,
        Parameters = 2,
        Stringers = Parameters,
        Railing = Parameters,
        Item = 128,
        Material = Item,
        Favorite = Item,
        Position = 65536
    }
}
