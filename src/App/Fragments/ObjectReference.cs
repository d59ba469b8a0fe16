/*
 * Remembers a model object only by its numeric object id, so it can be looked up again in a given
 * document through GetObject.
 */
using App.Controls;
using App.Model.Processing;


using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
	#region class TFlexObjectId
	[System.Reflection.Obfuscation(Exclude = false)]
	public class ObjectReference : IIdentified
	{
		// идентификатор 
		private uint _objectId;

		public TFlex.Model.ModelObject GetObject(TFlex.Model.Document doc)
		{
			return doc.GetObjectById((ObjectId)GetId);
		}

		#region Accessors

		public uint GetId
		{
			get
			{
				return _objectId;
			}
			private set
			{
				_objectId = value;
			}
		}

		#endregion

		public ObjectReference(TFlex.Model.ModelObject obj)
		{
			// The object id is narrowed to uint here; GetObject casts it back to ObjectId for the
			// lookup.
			this.GetId = (uint)obj.ObjectId;
		}

		public ObjectReference(uint id)
		{
			this.GetId = id;
		}

        // IIdentified reads the id through a method; it stands here as a property.
        uint IIdentified.GetId() => GetId;
	}
	#endregion
}
