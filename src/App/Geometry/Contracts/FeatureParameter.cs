/*
 * Holds a cloned dimension set, a notch kind and an origin point, all fixed at construction, and
 * converts to true only for kinds other than Chamfered and Rounded.
 */
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Fragments;


namespace App.Geometry.Contracts
{
    public class FeatureParameter
	{
		public FeatureParameter(IDimensionSet targetSurface, NotchKind type, BasePoint3D originOffset)
		{
			owner = targetSurface.Clone();
			this.SetMode(type);
            this.SetOrigin(originOffset);
        }

		public IDimensionSet Owner()
		{
			return owner.Clone();
		}

		public NotchKind Mode()
		{
			return mode;
		}

		private void SetMode(NotchKind value)
		{
			mode = value;
		}

		public BasePoint3D Origin()
		{
			return origin;
		}

		private void SetOrigin(BasePoint3D value)
		{
			origin = value;
		}

		/// <summary>
		/// A null value throws on the Mode call instead of converting to false.
		/// </summary>
		public static implicit operator bool(FeatureParameter value)
		{
			return value.Mode() != NotchKind.Chamfered && !(value.Mode() == NotchKind.Rounded);
		}

		IDimensionSet owner;
		NotchKind mode;
		BasePoint3D origin;
	}
}
