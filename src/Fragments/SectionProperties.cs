/*
 * Holds a few section sizes behind the App.Placement.IShapeDimensions accessors: five measures
 * have setters, and the rest of the interface reads as fixed zeros or null. Setters are named by
 * dimension and getters by ordinal. BaseWidth feeds SecondMeasure, FlangeThickness feeds
 * ThirdMeasure, Depth feeds FourthMeasure, Radius feeds FifthMeasure, and Offset feeds
 * ThirteenthMeasure.
 */
namespace Fragments
{
  public class SectionProperties : App.Placement.IShapeDimensions
  {
    /// <summary>
    /// No member of this class assigns these two readonly fields, so FirstMeasure and FirstText
    /// return 0 and null.
    /// </summary>
    private readonly double firstMeasure;
    private readonly string firstText;
    private double secondMeasure;
    private double thirdMeasure;
    private double fourthMeasure;
    private double fifthMeasure;
    private double thirteenthMeasure;

    public double FirstMeasure()
    {
      return firstMeasure;
    }

    public string FirstText()
    {
      return firstText;
    }

    public double SecondMeasure()
    {
      return secondMeasure;
    }

    /// <summary>
    /// Setters store the value as given, without range checks, so negative or zero sizes are kept.
    /// </summary>
    public void BaseWidth(double k)
    {
      secondMeasure = k;
    }

    public double ThirdMeasure()
    {
      return thirdMeasure;
    }

    public void FlangeThickness(double k)
    {
      thirdMeasure = k;
    }

    public double FourthMeasure()
    {
      return fourthMeasure;
    }

    public void Depth(double k)
    {
      fourthMeasure = k;
    }

    public double FifthMeasure()
    {
      return fifthMeasure;
    }

    public void Radius(double k)
    {
      fifthMeasure = k;
    }

    public double ThirteenthMeasure()
    {
      return thirteenthMeasure;
    }

    public void Offset(double k)
    {
      thirteenthMeasure = k;
    }

    // The measures below are not held by a section: they read as zero (and the text as null).
    public double SixthMeasure() => 0.0;

    public double SeventhMeasure() => 0.0;

    public double EighthMeasure() => 0.0;

    public double NinthMeasure() => 0.0;

    public double TenthMeasure() => 0.0;

    public double EleventhMeasure() => 0.0;

    public double TwelfthMeasure() => 0.0;

    public int FirstCount() => 0;

    public string SecondText() => null;

    public int SecondCount() => 0;
  }
}
