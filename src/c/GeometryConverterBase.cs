using System;

namespace c
{
	/// <summary>
	/// Turns the host's 2D geometry of one family into the plug-in's profile segments (ShapeConverter
	/// and CurveConverter implement it). Its three members are those of 032's
	/// typed value that Geometry.ElementConverter registers and resolves by, so a converter is
	/// registered there.
	/// </summary>
	public interface GeometryConverterBase : global::Geometry.ITypedValue
	{
		/// <summary>The type the converter makes.</summary>
		Type TargetType();

		/// <summary>True when objects of the type can be converted.</summary>
		bool CanConvert(Type type);

		/// <summary>The converted object; null when the source is not of a convertible kind.</summary>
		object Convert(object source);
	}
}
