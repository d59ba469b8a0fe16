/*
 * Holds two integers that default to zero; its constructors and setters are internal, so only code
 * in this assembly can create a pair or change it.
 */
namespace App.ReportEngine

{

	public class IndexPair

	{

		public int First()

		{

			return this.first;

		}



		internal void SetFirst(int value)

		{

			this.first = value;

		}



		public int Second()

		{

			return this.second;

		}



		internal void SetSecond(int value)

		{

			this.second = value;

		}



		internal IndexPair()

		{

			this.SetFirst(0);

			this.SetSecond(0);

		}



		internal IndexPair(int first, int second)

		{

			this.SetFirst(first);

			this.SetSecond(second);

		}



		private int first;



		private int second;

	}

}
