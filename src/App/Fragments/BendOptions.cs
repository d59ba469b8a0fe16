/*
 * Ten bend levels, LevelZero to LevelNine, with the consecutive values 0 to 9.
 */
namespace App.Fragments
{
    public enum BendOptions
    {
        LevelZero = 0,
        LevelOne = 1,
        LevelTwo = 2,
        LevelThree = 3,
        LevelFour = 4,
        LevelFive = 5,
        LevelSix = 6,
        LevelSeven = 7,
        LevelEight = 8,
        LevelNine = 9
    }
}
