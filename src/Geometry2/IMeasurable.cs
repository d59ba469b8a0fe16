/*
 * Declares a contract exposing a minimum and a maximum value.
 */
namespace Geometry2 {
    public interface IMeasurable {
        double Minimum();
        double Maximum();
    }
}
