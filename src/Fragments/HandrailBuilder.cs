/*
 * Creates and drives one IPathSegment exported by the static INotchExporter factory, which must be
 * set through SetFactory before either Document constructor runs. Both Document constructors
 * create the segment's model object and add it to a group whose name comes from a resource string.
 * The path constructor first sets path, index and active state, and applies document changes. Most
 * setters forward to the segment and do nothing when it is null. Finish and Apply, however, call
 * the segment directly, so they need one.
 */
using System;
using TFlex.Model;
using TFlex.Model.Model3D;
using App.Fragments;

namespace Fragments
{
	[System.Reflection.Obfuscation(Exclude = false)]
	public class HandrailBuilder : IDisposable, App.Model.Processing.IModelObjectList
	{
		private IPathSegment handrail;

		private int pathIndex;

		public const string HandrailTypeName = "Handlauf";

		public const string ReferenceIdParameter = "handrail_reference_id";

		public const string AncestorIdParameter = "handrail_anscestor_id";

		/// <summary>
		/// Static, so every builder exports through the same factory.
		/// </summary>
		private static App.Geometry.Contracts.INotchExporter factory;

		[System.Runtime.CompilerServices.SpecialName]
		public static App.Geometry.Contracts.INotchExporter GetFactory()
		{
			return HandrailBuilder.factory;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static void SetFactory(App.Geometry.Contracts.INotchExporter b)
		{
			HandrailBuilder.factory = b;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public IPathSegment GetHandrail()
		{
			return this.handrail;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetHandrail(IPathSegment b)
		{
			this.handrail = b;
		}

		/// <summary>
		/// Without a segment, each call returns a new Parameter(0) rather than null. The same holds
		/// for the two getters below.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public Parameter GetReferenceParameter()
		{
			bool flag = this.handrail != null;
			Parameter result;
			if (flag)
			{
				result = this.handrail.ReferenceParameter();
			}
			else
			{
				result = new Parameter(0);
			}
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Parameter GetAncestorParameter()
		{
			bool flag = this.handrail != null;
			Parameter result;
			if (flag)
			{
				result = this.handrail.AncestorParameter();
			}
			else
			{
				result = new Parameter(0);
			}
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Parameter GetSupportParameter()
		{
			bool flag = this.handrail != null;
			Parameter result;
			if (flag)
			{
				result = this.handrail.SupportParameter();
			}
			else
			{
				result = new Parameter(0);
			}
			return result;
		}

		public HandrailBuilder(Document b)
		{
			this.handrail = HandrailBuilder.GetFactory().Export(b);
			ModelObject modelObject = this.handrail.CreateObject();
			App.Controls.GroupPlacer.AddObjectToGroup(b, Localization2.ResourceStrings.LookupString4215(), modelObject as Object3D);
		}

		public HandrailBuilder(Document b, Path3D d, int k)
		{
			this.pathIndex = k;
			this.handrail = HandrailBuilder.GetFactory().Export(b);
			this.handrail.SetPath(d);
			this.handrail.SetIndex(k);
			this.handrail.SetActive(true);
			// Document changes are applied before CreateObject, so the object is created after
			// path, index and active state are set on the segment.
			b.ApplyChanges(true);
			ModelObject modelObject = this.handrail.CreateObject();
			App.Controls.GroupPlacer.AddObjectToGroup(b, Localization2.ResourceStrings.LookupString4215(), modelObject as Object3D);
		}

		public void UpdateHandrailObject(Document b)
		{
			// Creates the segment's object again and adds it to the same group. Needs a segment to
			// be present.
			ModelObject modelObject = this.handrail.CreateObject();
			App.Controls.GroupPlacer.AddObjectToGroup(b, Localization2.ResourceStrings.LookupString4215(), modelObject as Object3D);
		}

		/// <summary>
		/// Wraps an existing segment without creating a model object or touching any group.
		/// </summary>
		public HandrailBuilder(IPathSegment b)
		{
			this.handrail = b;
		}

		public virtual void SetActive(bool b)
		{
			bool flag = this.handrail != null;
			if (flag)
			{
				this.handrail.SetActive(b);
			}
		}

		public virtual void Finish()
		{
			this.handrail.Finish();
		}

		public virtual void Apply()
		{
			this.handrail.Apply();
		}

		public void SetOffsetParameter(Parameter b)
		{
			bool flag = this.handrail != null;
			if (flag)
			{
				this.handrail.SetOffsetParameter(b);
			}
		}

		public void SetAncestorParameter(Parameter b)
		{
			bool flag = this.handrail != null;
			if (flag)
			{
				this.handrail.SetAncestorParameter(b);
			}
		}

		public void SetFragment(FragmentBase b)
		{
			bool flag = this.handrail != null;
			if (flag)
			{
				this.handrail.SetFragment(b);
			}
		}

		public void SetHeightParameter(Parameter b)
		{
			bool flag = this.handrail != null;
			if (flag)
			{
				this.handrail.SetHeightParameter(b);
			}
		}

		public void SetPathIndex(int b)
		{
			bool flag = this.handrail != null;
			if (flag)
			{
				this.handrail.SetIndex(b);
			}
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Returns an empty array, never null, when no segment is set.
		/// </summary>
		public ModelObject[] GetObjects()
		{
			bool flag = this.handrail != null;
			ModelObject[] result;
			if (flag)
			{
				result = this.handrail.GetObjects();
			}
			else
			{
				result = new ModelObject[0];
			}
			return result;
		}
	}
}
