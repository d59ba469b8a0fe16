/*
 * Three modes for internal use only, with the values 0 to 2.
 */
namespace App.Fragments
{
    internal enum ModeCode
    {
        ModeZero = 0,
        ModeOne = 1,
        ModeTwo = 2
    }
}
