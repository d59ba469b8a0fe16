/*
 * Wraps a Fragment3D and caches handrail data read from it. The constructor stores the fragment
 * and calls LoadFromFragment right away. That method builds a fresh HandrailData through
 * FragmentHelpers.FillHandrailData and copies the fragment's target LCS and source LCS name. Reset
 * runs the same load again, so any edits to the cached data are replaced by values from the
 * fragment. With a null fragment, the cached fields stay null, IsEnabled is false and the object
 * id is 0.
 */
using System;
using Fragments;
using App.Geometry.Contracts;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
namespace App.Fragments
{
	public partial class FragmentHandrail : AngleValue, IHasNotchSurface, App.Model.Processing.IEnableable, System.IComparable
	{
		private Fragment3D fragment;

		/// <summary>
		/// Static, so one value is shared by every FragmentHandrail instance.
		/// </summary>
		private static Guid fragmentGuid;

		private HandrailData handrailData;

		private LCS targetLcs;

		private string sourceLcsName;

		[System.Runtime.CompilerServices.SpecialName]
		public static Guid GetFragmentGuid()
		{
			return FragmentHandrail.fragmentGuid;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static void SetFragmentGuid(Guid b)
		{
			FragmentHandrail.fragmentGuid = b;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public HandrailData GetHandrailData()
		{
			return this.handrailData;
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void SetHandrailData(HandrailData b)
		{
			this.handrailData = b;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public ulong GetObjectId()
		{
			// A missing fragment reports id 0, so CompareTo treats two fragment-less handrails as
			// equal.
			bool flag = this.fragment != null;
			ulong result;
            if (flag)
			{
				result = (ulong)this.fragment.ObjectId;
			}
			else
			{
				result = 0uL;
			}
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public LCS GetTargetLcs()
		{
			return this.targetLcs;
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void SetTargetLcs(LCS b)
		{
			this.targetLcs = b;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public string GetSourceLcsName()
		{
			return this.sourceLcsName;
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void SetSourceLcsName(string b)
		{
			this.sourceLcsName = b;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Operation GetOperation()
		{
			return this.fragment;
		}

		public FragmentHandrail(Fragment3D b)
		{
			this.fragment = b;
			this.LoadFromFragment();
		}

		public void LoadFromFragment()
		{
			bool flag = this.fragment != null;
			if (flag)
			{
				// Each load creates a new HandrailData rather than refilling the old one, so a
				// reference obtained earlier from GetHandrailData keeps its old values.
				this.SetHandrailData(new HandrailData());
				FragmentHelpers.FillHandrailData(this.fragment, this.GetHandrailData());
				this.SetTargetLcs(this.fragment.TargetLCS);
				this.SetSourceLcsName(this.fragment.SourceLCSName);
			}
		}

		/// <summary>
		/// Reading the handrail again from its fragment is its reset.
		/// </summary>
		public void Reset()
		{
			this.LoadFromFragment();
		}

		/// <summary>
		/// A handrail stands for a fragment: without one it is not enabled.
		/// </summary>
		public bool IsEnabled()
		{
			return this.fragment != null;
		}

		/// <summary>
		/// A handrail carries no direction of its own.
		/// </summary>
		public IDirectionHolder GetSurface()
		{
			return null;
		}

		/// <summary>
		/// Handrails are ordered by the object id of their fragment; anything else comes first.
		/// </summary>
		public int CompareTo(object obj)
		{
			FragmentHandrail other = obj as FragmentHandrail;
			// The ids are compared as unsigned values. For example, ids 7 and 12 give -1, so the
			// handrail with id 7 sorts first.
			return other == null ? 1 : this.GetObjectId().CompareTo(other.GetObjectId());
		}
	}
}
