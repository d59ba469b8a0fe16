/*
 * Three kinds, Alpha, Beta and Gamma, with the values 0 to 2.
 */
namespace App.Fragments
{
    public enum KindCode
    {
        Alpha = 0,
        Beta = 1,
        Gamma = 2
    }
}
