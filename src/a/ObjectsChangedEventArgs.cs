using System;
using TFlex.Model;

namespace a
{
	/// <summary>Raised when the listed objects change; carries the objects listed now.</summary>
	public class ObjectsChangedEventArgs : EventArgs
	{
		private readonly ModelObject[] objects;

		public ObjectsChangedEventArgs(ModelObject[] objects)
		{
			this.objects = objects;
		}

		public ModelObject[] GetObjects()
		{
			return objects;
		}
	}
}
