/*
 * Wraps one Axis and answers geometric queries against it: projecting points onto it, taking
 * points and axes at a signed distance along it, measuring a point's signed position along it,
 * deriving new frames through given points, and turning it into a line curve. The only state is
 * achse, and Center and Normal read and replace its origin and direction, so every query sees the
 * latest values. AngleOf, CircleThrough and AxisThrough build on ClosestPoint, and AxisAt builds
 * on PointAt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace Core
{
  public class AxisFrame
  {
    #region Parameterliste
    /// <summary>
    /// Die Axe des Punktes
    /// </summary>
    private Axis achse;
    #endregion
    #region Member

    #region Xxget set Methoden

    public virtual CurveKind2 Kind
    {
      get
      {
        return CurveKind2.YuPoint;
      }
    }

    public virtual BasePoint3D Center
    {
      get
      {
        return achse.Origin;
      }
      set
      {
        // The setter stores a new Point3D built from value and leaves the direction unchanged.
        achse.Origin = new Point3D(value);
      }
    }

    public virtual BaseDirection Normal
    {
      get
      {
        return achse.Direction;
      }
      set
      {
        achse.Direction = new Direction(value);
      }
    }

    public virtual BaseInterval Domain
    {
      get
      {
        // Fixed range from -10 to 10, whatever Center or Normal are; PointAt also accepts values
        // outside it.
        return new Interval( -10, 10 );
      }
    }
    #endregion
    #endregion
    #region Constructors

    public AxisFrame( AxisFrame value )
    {
      // Builds a new Axis from the source's origin and direction, so the two frames do not share
      // an Axis object; a null source throws.
      achse = new Axis( value.achse.Origin, value.achse.Direction );
    }

    public AxisFrame( BaseAxis value )
    {
      achse = new Axis( value );
    }

    public AxisFrame( BasePoint3D value1, BaseDirection value2 )
    {
      achse = new Axis( value1, value2 );
    }



    #endregion
    #region MT_Point3D Funktionitäten MT_DoubleMathPres

    /// <summary>
    /// Der Zu diesem Punkt am nehesten liegende Punkt auf der Achse
    /// </summary>
    /// <param name="value"></param>
    /// <returns>Point3D (PointProjection)</returns>
    public virtual Point3D ClosestPoint( BasePoint3D value )
    {
      return achse.PointProjection( value );
    }

    public virtual Point3D[] NearPoints( Axis punkt3DAchse )
    {
      return new Point3D[1] { achse.LineNearPoints( punkt3DAchse ) };
    }

    /// <summary>
    /// Berechnung des nächsten Punktes zweier Körper Achse und Zylinderoberfläche.
    /// Diese Funktion gibt stets nur einen Punkt als Ergebnis
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public virtual Point3D[] NearPoints( BaseCylinderSurface value )
    {
      Point3D[] point = NearPoints( new Axis( value.Axis ) );

      List<Point3D> erg = new List<Point3D>();
      foreach(Point3D p in point)
      {
        // Each near point is projected onto the cylinder's axis, so the returned points lie on
        // that axis; the single-axis overload makes the array hold exactly one entry.
        erg.Add( value.Axis.PointProjection( p ) );
      }
      return erg.ToArray();
    }

    public virtual Point3D PointAt( double value )
    {
      // Scales the unit normal, so value is a signed distance from Center: with Normal (0,0,5) and
      // value 2 the result is Center + (0,0,2).
      return this.Center + ( this.Normal.NormalizedVector() * value );
    }

    public virtual double AngleOf( BasePoint3D value )
    {
      Point3D pLx3 = ClosestPoint( value );
      Direction pLDRzL = ( pLx3 - this.Center ).NormalizedVector();

      double cAnzeigeLnv = Math.Round( this.Normal * pLDRzL, 2 );

      double cm_distanceR3 = this.Center.Distance( pLx3 );

      // When the closest point coincides with Center, the direction above comes from a zero
      // vector; this branch then returns the plain distance.
      if(cm_distanceR3 == 0 || double.IsNaN( cAnzeigeLnv ))
      {
        return cm_distanceR3;
      }
      // The distance is signed by the rounded dot product: with Center at the origin, Normal
      // (0,0,1) and point (3,4,-5), the closest point is (0,0,-5), the dot product is -1 and the
      // result is -5.
      return cm_distanceR3 * cAnzeigeLnv;
    }

    /// <summary>
    /// Neue Achse mit gleicher Richtung durch den Punkt; auf Wunsch wird der Punkt zuvor auf die Achse verschoben.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public virtual AxisFrame CircleThrough( BasePoint3D value, bool punktWirdAufDieAchefVerschoben_TrueItem = false )
    {
      if(punktWirdAufDieAchefVerschoben_TrueItem)
      {
        // Projecting first puts the new frame's center on this axis.
        value = ClosestPoint( value );
      }
      return new AxisFrame( value, this.Normal );
    }

    public virtual IntersectionPoint[] IntersectPlane( TFlex.Model.Model3D.Geometry.BasePlane plane )
    {
      return IntersectionPoint.IntersectPlane( this, plane );
    }

    public virtual BaseCurve ToCurve()
    {
      return new LineCurve( this.achse );
    }


    public virtual Axis AxisAt( double param = 0 )
    {
      return new Axis( PointAt( param ), Normal );
    }

    public virtual Axis AxisThrough( Point3D pointAufDerAxe = null )
    {
      if(pointAufDerAxe == null)
      {
        return AxisAt( 0 );
      }
      else
      {
        return new Axis( ClosestPoint( pointAufDerAxe ), Normal );
      }
    }

    public virtual Direction DirectionAt( Point3D point )
    {
      // The result depends only on Normal, so every point gives the same direction.
      return Normal.MakeOrtho().NormalizedVector();
    }

    public virtual AxisFrame Copy()
    {
      return new AxisFrame( this );
    }
    #endregion
  }
}
