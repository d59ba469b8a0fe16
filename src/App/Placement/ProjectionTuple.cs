/*
 * Bundles three projections and two curve lists in a Tuple whose items can't be reassigned, and
 * gives its five items named accessors; the lists are held by reference and can still be changed
 * through them.
 */
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D;
using Geometry;
namespace App.Placement
{
	public class ProjectionTuple : Tuple<Projection, Projection, Projection, IList<Curve2D>, IList<Curve2D> >
	{
		public Projection FirstProjection()
		{
			return Item1;
		}

		public Projection SecondProjection()
		{
			return Item2;
		}

		public Projection ThirdProjection()
		{
			return Item3;
		}

		public IList<Curve2D> PrimaryItems()
		{
			return Item4;
		}

		public IList<Curve2D> SecondaryItems()
		{
			return Item5;
		}

		public ProjectionTuple(Projection first, Projection second, Projection third, IList<Curve2D> primary, IList<Curve2D> secondary) : base(first, second, third, primary, secondary)
		{
		}
	}
}
