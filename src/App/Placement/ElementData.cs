/*
 * Holds one element's placement values in public fields; Clone copies all nine into a new
 * instance, so a caller can change the copy's fields without altering the original's.
 */
namespace App.Placement
{
	public class ElementData
	{
		public string label;

		public int index;

		public EdgeType anchor;

		public double offsetX;

		public double offsetY;

		public double width;

		public double height;

		public double spacing;

		public double margin;

		public ElementData Clone()
		{
			var copy = new ElementData();
			copy.label = label;
			copy.index = index;
			copy.anchor = anchor;
			copy.offsetX = offsetX;
			copy.offsetY = offsetY;
			copy.width = width;
			copy.height = height;
			copy.spacing = spacing;
			copy.margin = margin;
			return copy;
		}
	}
}
