/*
 * Builds an angular dimension that spans the set thickness along the Z direction of the stored
 * axis frame, and keeps it as the result. That dimension is then used to produce a 3D fragment, to
 * write connector parameters into a given fragment, and to collect decorations. Build must run
 * before Export or Import, because both call into the dimension that Build stores.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace App.Model.Processing
{
	public class ChainSweep
	{
		private App.Config.CoordinateSystem axis;

		private BasePlane plane;

		private Dimensioning.AngularDimension solid;

		/// <summary>
		/// Defaults to 1, so a Build call without a thickness set makes a span of one unit along
		/// the axis Z direction.
		/// </summary>
		private double thickness = 1;

		public App.Config.CoordinateSystem Axis()
		{

			return axis;
		}

		public void Axis( App.Config.CoordinateSystem value )
		{

			axis = value;
		}

		public double Thickness()
		{

			return thickness;
		}

		public void Thickness( double value )
		{

			thickness = value;
		}

		public BasePlane Plane()
		{

			return plane;
		}

		public void Plane( BasePlane value )
		{

			plane = value;
		}

		public Dimensioning.AngularDimension Solid()
		{

			return solid;
		}

		public void Build( App.Fragments.FragmentBase pcon )
		{

			// The dimension's frame takes the axis Z as its X direction and keeps the axis Y. Its
			// Z is recomputed as X cross Y, so the three directions form a right-handed set.
			App.Config.CoordinateSystem ppln;
			ppln = new App.Config.CoordinateSystem( 0.001 );
			ppln.Origin = axis.Origin;
			ppln.DirectionX = axis.DirectionZ;
			ppln.DirectionY = axis.DirectionY;
			ppln.DirectionZ = ppln.DirectionX.CrossProduct( ppln.DirectionY );
			ppln.RebuildPlanesAndAxes();
			Dimensioning.AngularDimension incrIn;
			incrIn = new Dimensioning.AngularDimension( pcon, ppln );
			incrIn.StartPoint = axis.Origin;
			incrIn.EndPoint = axis.Origin + axis.DirectionZ * thickness;
			// Moves the frame origin to the midpoint of the span. With thickness 4, the origin
			// shifts 2 units along the axis Z direction.
			ppln.Origin = ppln.Origin + ( incrIn.EndPoint - incrIn.StartPoint ) / 2;
			incrIn.UpdateSpanAndFrame();
			solid = incrIn;
		}

		public Fragment3D Export( Document doc )
		{

			return solid.BuildFragment( doc, true, null, Localization2.ResourceStrings.yW(), true, Localization2.ResourceStrings.CachedText004() );
		}

		public void Import( Fragment3D frg )
		{

			solid.WriteConnectorParameters( frg );
		}

		/// <summary>
		/// Returns an empty array before Build has run, because the decorations come only from the
		/// stored dimension.
		/// </summary>
		public Decoration[] GetDecorations( Dimensioning.DecorationStyle jsonObj = null )
		{

			List<Decoration> decorations;
			decorations = new List<Decoration>();
			if ( solid != null )
			{
				decorations.AddRange( solid.BuildDecorations( jsonObj ) );
			}
			return decorations.ToArray();
		}
	}
}
