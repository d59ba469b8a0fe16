/*
 * Holds a fixed number of column weights, filled in order by Add, and converts them into fractions
 * of their total.
 */
namespace App.Commands
{
  public class Weight
  {
    private readonly double _width;

    public double GetWidth() => this._width;

    public Weight(double width)
    {
      this._width = width;
    }
  }

  public class WeightCollection
  {
    private readonly Weight[] _widths;
    private int _next;

    public WeightCollection(int count)
    {
      this._next = 0;
      this._widths = new Weight[count];
    }

    public Weight this[int index] => this._widths[index];
    public int Count() => this._widths.Length;

    /// <summary>
    /// Fills the next free slot; adding more than the count given to the constructor throws
    /// IndexOutOfRangeException, and slots never filled stay null.
    /// </summary>
    public void Add(Weight width)
    {
      this._widths[this._next] = width;
      ++this._next;
    }
  }

  internal static class WeightExtensions
  {
    public static double[] ToRatios(this WeightCollection collection)
    {
      double sum = 0.0;
      double[] ratios = new double[collection.Count()];

      for (int i = 0; i < collection.Count(); ++i)
        sum += collection[i].GetWidth();
      // Each weight is divided by the sum, e.g. weights 1 and 3 give 0.25 and 0.75; a zero sum
      // gives NaN or infinity.
      for (int i = 0; i < collection.Count(); ++i)
        ratios[i] = collection[i].GetWidth() / sum;

      return ratios;
    }
  }
}
