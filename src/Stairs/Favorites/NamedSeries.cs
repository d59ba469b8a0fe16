/*
 * A series is identified only by its name, and its Low, High, Start and End bounds can be changed
 * freely.
 */
namespace Stairs.Favorites
{
  using System;

  public class NamedSeries
  {
    private readonly string name;
    private double low;
    private double high;
    private double start;
    private double end;

    public double Low
    {
        get { return this.low; }
        set { this.low = value; }
    }

    public double High
    {
        get { return this.high; }
        set { this.high = value; }
    }

    public double Start
    {
        get { return this.start; }
        set { this.start = value; }
    }

    public double End
    {
        get { return this.end; }
        set { this.end = value; }
    }

    public NamedSeries(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// Equality uses only the name, with an ordinal string comparison, so two series named the same
    /// but with different bounds count as equal.
    /// </summary>
    public override Boolean Equals(object obj)
    {
        NamedSeries other = obj as NamedSeries;
        if (other == null)
        {
            return false;
        }
        if (this.name != other.name)
        {
            return false;
        }
        return true;
    }

    public override string ToString()
    {
        return this.name;
    }

    /// <summary>
    /// The hash depends only on the immutable name, so changing the bounds does not move an
    /// instance inside a hash set. Two null-named instances compare equal and both hash to 0.
    /// </summary>
    public override int GetHashCode()
    {
        return this.name != null ? this.name.GetHashCode() : 0;
    }
  }
}
