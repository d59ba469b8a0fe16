using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Dialogs
{
	/// <summary>
	/// SelektionsFilter
	/// </summary>
	[Obsolete("APlugin/SeletionTypes nutzen")]
	public class ObjectTypeFilter : CustomFilter
	{
		/// <summary>
		/// Liste der zugelässigen Typen
		/// </summary>
		List<ObjectType> _Types = new List<ObjectType>();

		/// <summary>
		/// get index count
		/// </summary>
		public int SelectedTypeCount
		{
			get
			{
				return this._Types.Count;
			}
		}

		/// <summary>
		/// get item value for index
		/// </summary>
		/// <param name="index"></param>
		public ObjectType this[int index]
		{
			get
			{
				return this._Types[index];
			}
		}

		/// <summary>
		/// Add type by type
		/// </summary>
		public void AddType(ObjectType _ObjType)
		{
			// Keeps the list free of duplicates, so a single Remove call removes a type
			// completely.
			if (!this._Types.Contains(_ObjType))
			{
				this._Types.Add(_ObjType);
			}
		}

		/// <summary>
		/// Remove type by type
		/// </summary>
		public void RemoveType(ObjectType _ObjType)
		{
			this._Types.Remove(_ObjType);
		}

		/// <summary>
		/// clear all types
		/// </summary>
		public void ClearTypes()
		{
			this._Types.Clear();
		}

		/// <summary>
		/// Check object
		/// </summary>
		/// <param name="source"></param>
		public override bool CanSelectObject(ModelObject source)
		{
			// The group type is tried first; topology references are only mapped to a vertex,
			// surface, curve or contour type when that check fails.
			var _Out = this.CanSelectType(source.GroupType);
			if ((_Out == false) && (source is TopolReference))
			{
				var _Ref = (TopolReference)(source as TopolReference);
				if (_Ref.Topol is BaseVertex)
				{
					_Out = this.CanSelectType(ObjectType.Vertex);
				}
                else if (_Ref.Topol is BaseFace)
				{
					_Out = this.CanSelectType(ObjectType.Surface);
				}
                else if (_Ref.Topol is BaseEdge)
				{
					_Out = this.CanSelectType(ObjectType.Curve);
				}
                else if (_Ref.Topol is BaseLoop)
				{
					_Out = this.CanSelectType(ObjectType.Contour);
				}
			}
			return _Out;
		}
		
		/// <summary>
		/// Check type
		/// </summary>
		/// <param name="type"></param>
		public override bool CanSelectType(ObjectType type)
		{
            bool _Out = false;

            _Out = this._Types.Contains(type);

            // These operation subtypes are also accepted when the general Operation type has been
            // allowed.
            if (!_Out)
            {
                switch (type)
                {
                    case ObjectType.ParametricPart:
                    case ObjectType.SketchGroup:
                    case ObjectType.DetailPart:
                    case ObjectType.ManualOperation:
                    // Recursion ends because Operation itself has no case in this switch.
                    _Out = this.CanSelectType(ObjectType.Operation);
                    break;
                }
            }
            return _Out;
		}
	}
}
