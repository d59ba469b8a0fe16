/*
 * Stores a label's angle, caption, tooltip and weight behind get/set pairs; setters store values
 * unchecked, and nothing is initialized, so numbers start at 0 and strings at null.
 */
namespace App.Placement
{
	public class LabelEntry
	{
		private double angle;
		private string caption;
		private string tooltip;
		private double weight;

		public double GetAngle()
		{
			return angle;
		}

		public void SetAngle(double value)
		{
			angle = value;
		}

		public string GetCaption()
		{
			return caption;
		}

		public void SetCaption(string value)
		{
			caption = value;
		}

		public string GetTooltip()
		{
			return tooltip;
		}

		public void SetTooltip(string value)
		{
			tooltip = value;
		}

		public double GetWeight()
		{
			return weight;
		}

		public void SetWeight(double value)
		{
			weight = value;
		}
	}
}
