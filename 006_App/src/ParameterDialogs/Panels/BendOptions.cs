using Kind = App.Fragments.BendOptions;

namespace ParameterDialogs.Panels
{
    /// <summary>
    /// The railing parameter panel's names of the value it changed last (App.Fragments.BendOptions, which the model
    /// document switches on to recompute the others): the obfuscator's names in declaration order, lower case first
    /// (cGt, cGT, cGu, cGU, ... = levels 0 to 9), as the document's switch answers the panel's edits: the count
    /// recomputes from the count (3), the first pair from the offsets (5), the second pair from the pitch (4), the
    /// "both ends" toggle locks both ends (7), the end toggle locks the end (9).
    /// </summary>
    public static class BendOptions
    {
        public const Kind cGt = Kind.LevelZero;
        public const Kind cGT = Kind.LevelOne;
        public const Kind cGu = Kind.LevelTwo;
        public const Kind cGU = Kind.LevelThree;
        public const Kind cGv = Kind.LevelFour;
        public const Kind cGV = Kind.LevelFive;
        public const Kind cGw = Kind.LevelSix;
        public const Kind cGW = Kind.LevelSeven;
        public const Kind cGx = Kind.LevelEight;
        public const Kind cGX = Kind.LevelNine;
    }
}
