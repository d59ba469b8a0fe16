/*
 * Wraps a 3D model fragment as an AnchorplateInfo and keeps the fragment's object id, so GetObject
 * can later look the object up by that id in whichever document is passed.
 */
using System.Reflection;
using Fragments;
using App.Model.Processing;

namespace App.Fragments
{
	[Obfuscation(Exclude = false)]
	public class FragmentReference : AnchorplateInfo, IIdentified
	{
		/// <summary>
		/// Фрагмент 3D модели
		/// </summary>
		TFlex.Model.Model3D.Fragment3D fragment = null;
		/// <summary>
		/// ID фрагмента
		/// </summary>
		readonly uint id = 0;

		public uint GetId() => id;

		public FragmentReference(TFlex.Model.Model3D.Fragment3D fragment)
		{
			this.fragment = fragment;
			id = 0;
			// A null fragment leaves the id at zero.
			if (fragment != null) id = (uint)this.fragment.ObjectId;
		}
		/// <summary>
		/// Возвращает объект
		/// </summary>
		public TFlex.Model.ModelObject GetObject(TFlex.Model.Document document)
		{
			return document.GetObjectById((TFlex.Model.ObjectId)this.GetId());
		}
	}
}
