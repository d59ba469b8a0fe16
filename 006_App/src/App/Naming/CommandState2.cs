namespace App.Naming
{
    /// <summary>
    /// Every member has an explicit value from 0 to 30 with no gaps. An integer cast to this type
    /// maps by these numbers, so renumbering a member changes what such integers mean.
    /// </summary>
    public enum CommandState2
    {
        CodeZero = 0,
        CodeOne = 1,
        CodeTwo = 2,
        CodeThree = 3,
        CodeFour = 4,
        CodeFive = 5,
        CodeSix = 6,
        CodeSeven = 7,
        CodeEight = 8,
        CodeNine = 9,
        CodeTen = 10,
        CodeEleven = 11,
        CodeTwelve = 12,
        CodeThirteen = 13,
        CodeFourteen = 14,
        CodeFifteen = 15,
        CodeSixteen = 16,
        CodeSeventeen = 17,
        CodeEighteen = 18,
        CodeNineteen = 19,
        CodeTwenty = 20,
        CodeTwentyOne = 21,
        CodeTwentyTwo = 22,
        CodeTwentyThree = 23,
        CodeTwentyFour = 24,
        CodeTwentyFive = 25,
        CodeTwentySix = 26,
        CodeTwentySeven = 27,
        CodeTwentyEight = 28,
        CodeTwentyNine = 29,
        CodeThirty = 30
    }
}
