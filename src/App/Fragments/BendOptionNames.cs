namespace App.Fragments
{
    /// <summary>
    /// The railing dialogs' names of the value changed last (App.Fragments.BendOptions, which the model document switches
    /// on to recompute the others): the names in declaration order, lower case first (cGt, cGT, cGu, cGU, ...
    /// = levels 0 to 9), as the document's switch answers the parameter panel's edits: the count recomputes from the count
    /// (3), the first pair from the offsets (5), the second pair from the pitch (4), the "both ends" toggle locks both
    /// ends (7), the end toggle locks the end (9); the manipulator command's mode change (1) only updates the mode items.
    /// </summary>
    public static class BendOptionNames
    {
        extension(BendOptions)
        {
            public static BendOptions cGt => BendOptions.LevelZero;
            public static BendOptions cGT => BendOptions.LevelOne;
            public static BendOptions cGu => BendOptions.LevelTwo;
            public static BendOptions cGU => BendOptions.LevelThree;
            public static BendOptions cGv => BendOptions.LevelFour;
            public static BendOptions cGV => BendOptions.LevelFive;
            public static BendOptions cGw => BendOptions.LevelSix;
            public static BendOptions cGW => BendOptions.LevelSeven;
            public static BendOptions cGx => BendOptions.LevelEight;
            public static BendOptions cGX => BendOptions.LevelNine;
        }
    }
}
