/*
 * Names three states, with default underlying values zero, one and two.
 */
namespace App.Modeling
{
    internal enum Stage
    {
        Initial,
        Active,
        Complete
    }
}
