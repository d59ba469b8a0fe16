/*
 * Two enums counting up from -1, and an interface mapping a value and an index to a double.
 */
namespace App.Core
{
    public enum Comparison2
    {
        Minus = -1,
        Zero,
        One,
        Two
    }

    public interface IEvaluator
    {
        double Evaluate(double value, int index);
    }

    public enum Trend
    {
        Minus = -1,
        Zero,
        One
    }
}
