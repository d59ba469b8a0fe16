/*
 * Holds the settings of a linear beam distribution as a favourite payload, with defaults for a
 * newly created one. Update copies every value from a DistributionParameters into it: rotation and
 * length go into the Value of the existing parameter objects, and the three distance bindings are
 * filled through their own apply methods.
 */
using System;
using System.Reflection;
using App.Resources;
using BeamDistribution;
using D;
using E;
using I;
using i;
using TFlex.Model;
using ResourceStrings = App.Resources.ResourceStrings;

namespace WELBETOR.RalreRio.Plugins.LinearMetalRodsArray.Controls.Favorite
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class BeamLinearDistributionFavoriteItemPayload
	{
		/// <summary>
		/// A new payload starts with auto rotation on, a rotation of 0, a length of 1000 and the
		/// Default fix point.
		/// </summary>
		public bool AutoRotation { get; set; } = true;


		public bool InverseDirection { get; set; }

		public bool ContourTrace { get; set; }

		public AppBootstrap.ModelParameter RotationAngle { get; set; } = new AppBootstrap.ModelParameter(0.0);


		public FixPointMode FixPoint { get; set; } = FixPointMode.Default;


		/// <summary>
		/// The Guid constructor throws FormatException if the resource string is not in a GUID
		/// format.
		/// </summary>
		public Guid BeamProfileGuid { get; set; } = new Guid(ResourceStrings.GetString23());


		public string Material { get; set; } = ResourceStrings.GetString24();


		public AppBootstrap.ModelParameter Length { get; set; } = new AppBootstrap.ModelParameter(1000.0);


		public DistanceSettings.DistanceMethod DistanceType { get; set; }

		public bool ProjectDistances { get; set; }

		public bool DistributeToEnds { get; set; }

		public WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl.DistanceType BeamDistributeDistanceType { get; set; }

		public ScalarBinding VariableDistributeDistance { get; set; } = new ScalarBinding();


		public DistributionBinding FixedDistributeDistance { get; set; } = new DistributionBinding();


		public CountBinding BeamCountDistributeDistance { get; set; } = new CountBinding();


		/// <summary>
		/// parameter.BeamProfile and parameter.LinearDistributeOption are dereferenced without
		/// checks, so both must be set. The profile GUID, material and fix point all come from
		/// BeamProfile.
		/// </summary>
		public void Update(DistributionParameters parameter)
		{
			AutoRotation = parameter.IsAutoRotationEnabled;
			InverseDirection = parameter.IsInverse;
			ContourTrace = parameter.ContourTrace;
			((Parameter)RotationAngle).Value = parameter.Rotation;
			BeamProfileGuid = parameter.BeamProfile.Guid;
			Material = parameter.BeamProfile.Material;
			FixPoint = parameter.BeamProfile.FixPoint;
			((Parameter)Length).Value = parameter.Length;
			DistanceType = parameter.LinearDistributeOption.Type;
			ProjectDistances = parameter.LinearDistributeOption.ProjectDistances;
			DistributeToEnds = parameter.LinearDistributeOption.DistributeToEnds;
			BeamDistributeDistanceType = parameter.LinearDistributeOption.BeamDistributeDistanceOption;
			VariableDistributeDistance.ApplyToParameter(parameter.LinearDistributeOption.VariableDistributeDistance);
			FixedDistributeDistance.ApplyFromBinding(parameter.LinearDistributeOption.FixedDistributeDistance);
			BeamCountDistributeDistance.ApplyCountBinding(parameter.LinearDistributeOption.BeamCountDistributeDistance);
		}
	}
}
