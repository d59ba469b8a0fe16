/*
 * Declares a single-method contract that resolves a pair of curves into an IntersectionSet for a
 * given AxisFrame.
 */
namespace Core
{
    public interface CurvePairBase
    {
        IntersectionSet Resolve(AxisFrame frame);
    }
}
