/*
 * Represents one indexed segment of a 3D path between a start node and an end node, owned by a
 * fragment and driven by four numbered parameters and a parameter pair. Its setters rebind the
 * path, index, fragment and parameters, while Rebuild, Delete, CreateObject and Clone act on the
 * segment as a whole.
 */
using System.Runtime.CompilerServices;
using App.Fragments;
using App.Geometry.Contracts;
using App.Model.Processing;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Fragments
{
	public interface IPathSegment : IModelObjectList
	{
		[SpecialName]
		FragmentBase Fragment();
		[SpecialName]
		Path3D Path();
		[SpecialName]
		int Index();
		[SpecialName]
		Node3D StartNode();
		[SpecialName]
		Node3D EndNode();
		[SpecialName]
		Parameter FirstParameter();
		[SpecialName]
		Parameter SecondParameter();
		[SpecialName]
		Parameter ThirdParameter();
		[SpecialName]
		Parameter FourthParameter();
		[SpecialName]
		Document Document();
		[SpecialName]
		ParameterPair Parameters();
		[SpecialName]
		string Name();
		void Rebuild();
		void Delete();
		ModelObject CreateObject();
		IPathSegment Clone();
		void SetPath(Path3D path);
		void SetIndex(int index);
		void SetFirstParameter(Parameter parameter);
		void SetFragment(FragmentBase fragment);
		void SetSecondParameter(Parameter parameter);
		void SetThirdParameter(Parameter parameter);
		void SetFourthParameter(Parameter parameter);
		/// <summary>
		/// SetActive switches the segment on or off by a flag; this interface declares no matching
		/// getter for it.
		/// </summary>
		void SetActive(bool active);
		// The members below are the ones HandrailBuilder names.
		Parameter ReferenceParameter();
		Parameter AncestorParameter();
		Parameter SupportParameter();
		void SetOffsetParameter(Parameter parameter);
		void SetAncestorParameter(Parameter parameter);
		void SetHeightParameter(Parameter parameter);
		void Finish();
		void Apply();
	}
}
