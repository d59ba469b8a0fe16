/*
 * Captures a Fragment3D's object id once, at construction, and resolves it back to a model object
 * through Document.GetObjectById. A null fragment gives id 0. The id is readonly and does not
 * follow later changes to the fragment.
 */
using Fragments;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Fragments
{
	[System.Reflection.Obfuscation(Exclude = false)]
	internal class FragmentIdentity : FragmentHandle, App.Model.Processing.IIdentified
	{
		private Fragment3D fragment;

		private readonly uint id;

		[System.Runtime.CompilerServices.SpecialName]
		public uint GetId()
		{
			return this.id;
		}

		public ModelObject GetObject(Document a)
		{
			return a.GetObjectById((ObjectId)this.GetId());
		}

		public FragmentIdentity(Fragment3D a)
		{
			this.fragment = a;
			this.id = 0u;
			bool flag = a != null;
			if (flag)
			{
				this.id = (uint)this.fragment.ObjectId;
			}
		}
	}
}
