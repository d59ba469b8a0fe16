/*
 * Immutable holder of three strings, set once in the constructor and read back by position, with
 * no validation or meaning attached.
 */
namespace App.Controls
{
	public class StringTriplet
	{
		public string GetFirstValue()
		{
			return this.first;
		}

		public string GetSecondValue()
		{
			return this.second;
		}

		public string GetThirdValue()
		{
			return this.third;
		}

		public StringTriplet(string b, string c, string d)
		{
			this.first = b;
			this.second = c;
			this.third = d;
		}

		private readonly string first;

		private readonly string second;

		private readonly string third;
	}
}
