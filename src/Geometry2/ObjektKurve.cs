/*
 * Two small value holders: ObjektKurve records a point, a line curve between two 2D points, a
 * planar curve as one CircleFrame, or a space curve as a pair of CircleFrames, and
 * IntersectionResult records no intersection, one point or an overlapping Line. Each setter writes
 * a type tag together with only the fields of its case, and the getters return fields as stored,
 * so callers read Typ or Kind first and then the matching getter. Fields from an earlier case are
 * not cleared.
 */
using TFlex.Model.Model3D.Geometry;

namespace Geometry2
{
  public class ObjektKurve
  {
    #region Felder

    TFlex.Drawing.Point PunktStart;
    TFlex.Drawing.Point PunktEnde;

    CircleFrame LiniensegmentSpline3D;
    CircleFrame LiniensegmentSpline3DZweite;

    /// <summary>
    /// The only record of which fields hold current data.
    /// </summary>
    EnumKurveKooTyp KurveKooTyp;

    public enum EnumKurveKooTyp
    {
      Ungültig = 0,
      Punkt2D = 1,
      Kurve2D = 2,
      KurveEbene = 3,
      KurveRaum = 4,
      KurveFläche = 5,
    }

    #endregion
    #region Konstruktoren

    public ObjektKurve()
    {
      KurveKooTyp = EnumKurveKooTyp.Ungültig;
    }

    #endregion
    #region ''get set Methoden''

    /// <summary>
    /// Punkt definition
    /// </summary>
    /// <param name="value"></param>
    public void Definieren( TFlex.Drawing.Point value )
    {
      KurveKooTyp = EnumKurveKooTyp.Punkt2D;
      PunktStart = value;
    }
    /// <summary>
    /// Punkt definition
    /// </summary>
    public void Definieren( double ptX, double ptY )
    {
      // The point overloads leave PunktEnde and both CircleFrame fields untouched, so Endpunkt may
      // still return a point from an earlier line definition.
      KurveKooTyp = EnumKurveKooTyp.Punkt2D;
      PunktStart = new TFlex.Drawing.Point( ptX, ptY );
    }
    /// <summary>
    /// Linienkurve definition
    /// </summary>
    /// <param name="ptA"></param>
    /// <param name="ptB"></param>
    public void Definieren( TFlex.Drawing.Point ptA, TFlex.Drawing.Point ptB )
    {
      KurveKooTyp = EnumKurveKooTyp.Kurve2D;
      PunktStart = ptA;
      PunktEnde = ptB;
    }
    /// <summary>
    /// Linienkurve definition
    /// </summary>
    /// <param name="ptAx"></param>
    /// <param name="ptAy"></param>
    /// <param name="ptBx"></param>
    /// <param name="ptBy"></param>
    public void Definieren( double ptAx, double ptAy, double ptBx, double ptBy )
    {
      KurveKooTyp = EnumKurveKooTyp.Kurve2D;
      PunktStart = new TFlex.Drawing.Point( ptAx, ptAy );
      PunktEnde = new TFlex.Drawing.Point( ptBx, ptBy );
    }
    /// <summary>
    /// Ebenenkurve definition
    /// </summary>
    /// <param name="value"></param>
    public void Definieren( CircleFrame value )
    {
      KurveKooTyp = EnumKurveKooTyp.KurveEbene;

      LiniensegmentSpline3D = value;
    }

    /// <summary>
    /// Ebenenkurve definition
    /// </summary>
    public void Definieren( double ptAx, double ptAy, double ptBx, double ptBy, double ptCx, double ptCy )
    {
      KurveKooTyp = EnumKurveKooTyp.KurveEbene;
      // The six values form three 2D points, passed in order to the CircleFrame constructor.
      LiniensegmentSpline3D = new CircleFrame( new TFlex.Drawing.Point( ptAx, ptAy ), new TFlex.Drawing.Point( ptBx, ptBy ), new TFlex.Drawing.Point( ptCx, ptCy ) );
    }

    public void Definieren( CircleFrame ebeneA, CircleFrame ebeneB )
    {
      KurveKooTyp = EnumKurveKooTyp.KurveRaum;

      // EbeneA returns the first of the two frames and EbeneB the second.
      LiniensegmentSpline3D = ebeneA;
      LiniensegmentSpline3DZweite = ebeneB;
    }
    public void Definieren( double ptAxA, double ptAyA, double ptBxA, double ptByA, double ptCxA, double ptCyA, double ptAxB, double ptAyB, double ptBxB, double ptByB, double ptCxB, double ptCyB )
    {
      KurveKooTyp = EnumKurveKooTyp.KurveRaum;

      // The twelve values split into two groups of six: the A-suffixed ones build the first frame
      // from three points, the B-suffixed ones the second.
      LiniensegmentSpline3D = new CircleFrame( new TFlex.Drawing.Point( ptAxA, ptAyA ), new TFlex.Drawing.Point( ptBxA, ptByA ), new TFlex.Drawing.Point( ptCxA, ptCyA ) );
      LiniensegmentSpline3DZweite = new CircleFrame( new TFlex.Drawing.Point( ptAxB, ptAyB ), new TFlex.Drawing.Point( ptBxB, ptByB ), new TFlex.Drawing.Point( ptCxB, ptCyB ) );
    }

    public TFlex.Drawing.Point Anfangspunkt()
    {
      return PunktStart;
    }

    public TFlex.Drawing.Point Endpunkt()
    {
      return PunktEnde;
    }

    public CircleFrame EbeneA()
    {
      return LiniensegmentSpline3D;
    }
    public CircleFrame EbeneB()
    {
      return LiniensegmentSpline3DZweite;
    }

    public EnumKurveKooTyp Typ()
    {
      return KurveKooTyp;
    }
    #endregion
  }

  public class IntersectionResult
  {
    #region Felder

    private TFlex.Drawing.Point Schnittpunkt;
    private Line Schnittlinie;
    private IntersectionKind Art;

    public enum IntersectionKind
    {
      None = 0,
      Point2 = 1,
      Overlap = 2,
    }

    #endregion
    #region Konstruktoren

    public IntersectionResult()
    {
      // Until a setter is called, Kind reports None and both getters return unset values.
      Art = IntersectionKind.None;
    }

    #endregion
    #region ''get set Methoden''

    public TFlex.Drawing.Point Punkt()
    {
      return Schnittpunkt;
    }

    public Line Linie()
    {
      return Schnittlinie;
    }

    public IntersectionKind Kind()
    {
      return Art;
    }

    /// <summary>
    /// Schnitt in einem Punkt
    /// </summary>
    /// <param name="value"></param>
    public void Punkt( TFlex.Drawing.Point value )
    {
      // Shares its name with the getter above and differs only by taking a parameter; Schnittlinie
      // stays as it was.
      Art = IntersectionKind.Point2;
      Schnittpunkt = value;
    }

    /// <summary>
    /// Überdeckung entlang einer Linie
    /// </summary>
    /// <param name="value"></param>
    public void Linie( Line value )
    {
      // Switching to Overlap keeps any earlier Schnittpunkt, so Punkt() still returns it; check
      // Kind first.
      Art = IntersectionKind.Overlap;
      Schnittlinie = value;
    }
    #endregion
  }
}
