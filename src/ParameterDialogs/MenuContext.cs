/*
 * Holds the Level that MenuBuilder compares against to decide which button is checked.
 */
namespace ParameterDialogs
{
	public class MenuContext
	{
		private Level source;

		public Level Source
		{
			get
			{
				return this.source;
			}
			set
			{
				this.source = value;
			}
		}

		public MenuContext(Level source)
		{
			this.source = source;
		}
	}
}
