/*
 * Angular interval in radians whose end is kept above its start by adding one turn of 2π where
 * needed; the helpers also shift the start below 2π.
 */
using System;


using TFlex.Model.Model3D.Geometry;

namespace Core
{
  public class ParameterRange : BaseInterval
  {
    #region Functions

    new public bool IsPeriodical
    {
      get
      {
        double gL = End - Start;
        while(gL > Math.PI * 2)
        {
          gL = gL - Math.PI;
        }

        // Lengths above 2π shrink in steps of π before the 1e-05 comparison, so 2π, 3π and 4π
        // count as periodic and 2.5π does not.
        return (Math.Abs(gL - (Math.PI * 2)) <= 1e-05);
      }
    }
    #endregion

    #region Constructors and Destructors
    public ParameterRange(BaseInterval value)
      : this(value.Start, value.End)
    {

    }
    /// <summary>
    /// Equal bounds take the else branch too, so (1, 1) becomes (1, 1 + 2π).
    /// </summary>
    public ParameterRange(double value1, double value2)
      :base(value1, value2 > value1? value2 : value2 + Math.PI * 2)
    {

    }

    #endregion

    #region ''get set Methoden''

    public static BaseInterval Normalisieren(double valZumStartpunkt, double valZumEndpunkt)
    {
      if(valZumEndpunkt < valZumStartpunkt)
      {
        valZumEndpunkt = valZumEndpunkt + (Math.PI * 2);
      }
      // Example (7, 1): the end becomes about 7.283, then both drop by 2π to about 0.717 and 1.0;
      // a negative start stays as it is.
      while(valZumStartpunkt >= (Math.PI * 2))
      {
        valZumStartpunkt = valZumStartpunkt - (Math.PI * 2);
        valZumEndpunkt = valZumEndpunkt - (Math.PI * 2);
      }
      return new ParameterRange(valZumStartpunkt, valZumEndpunkt);
    }

    public static BaseInterval Normalisieren(BaseInterval intervall)
    {
      double startpunkt = intervall.Start;
      double endpunkt = intervall.End;

      if(endpunkt < startpunkt)
      {
        endpunkt = endpunkt + (Math.PI * 2);
      }
      while(startpunkt >= (Math.PI * 2))
      {
        startpunkt = startpunkt - (Math.PI * 2);
        endpunkt = endpunkt - (Math.PI * 2);
      }
      return new ParameterRange(startpunkt, endpunkt);
    }

    #endregion
  }
}
