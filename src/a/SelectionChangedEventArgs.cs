using System;
using TFlex.Model;

namespace a
{
	/// <summary>Raised when the user picks objects into the list; carries every object selected now.</summary>
	public class SelectionChangedEventArgs : EventArgs
	{
		private readonly ModelObject[] objects;

		public SelectionChangedEventArgs(ModelObject[] objects)
		{
			this.objects = objects;
		}

		public ModelObject[] GetObjects()
		{
			return objects;
		}
	}
}
