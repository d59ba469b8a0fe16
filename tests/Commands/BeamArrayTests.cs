using System.Linq;
using AppBootstrap;
using BeamDistribution;
using I;
using Newtonsoft.Json;
using SteelPlugin.Tests.Start;
using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl;
using WELBETOR.RalreRio.Plugins.LinearMetalRodsArray.Controls.Favorite;
using Xunit;

namespace SteelPlugin.Tests.Commands
{
    /// <summary>047's "linear array of beams": the preset its favourites editor keeps.</summary>
    [Collection("AppPaths")]
    public class BeamArrayTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public BeamArrayTests(StartedPlugin started) => this.started = started;

        [Fact]
        public void LinearBeamArrayPresetIsReadBackFromTheFavourite()
        {
            var profile = started.Profiles[1];
            // The program's catalogue is one for the process: when it was loaded before, the profile joins it.
            var catalogue = started.Container.Resolve<Profiles.IRecordRepository>();
            if (catalogue.FindFirst(p => p.Guid == profile.Guid) == null)
                catalogue.Add(profile);
            var saved = new BeamLinearDistributionFavoriteItemPayload
            {
                AutoRotation = false, InverseDirection = true, ContourTrace = true, RotationAngle = new ModelParameter(45d),
                FixPoint = FixPointMode.Start, BeamProfileGuid = profile.Guid, Material = "steel", Length = new ModelParameter(2500d),
                DistanceType = DistanceSettings.DistanceMethod.BeamCount, ProjectDistances = true, DistributeToEnds = true,
                BeamDistributeDistanceType = DistanceType.BetweenAxesBeamsDistance,
            };
            saved.VariableDistributeDistance.Spacing.Value = 450;
            saved.FixedDistributeDistance.Length.Value = 600;
            saved.FixedDistributeDistance.Offset.Value = 20;
            saved.FixedDistributeDistance.MinDistance.Value = 50;
            saved.FixedDistributeDistance.MaxDistance.Value = 70;
            saved.BeamCountDistributeDistance.Count.Value = 7;
            saved.BeamCountDistributeDistance.StartIndex.Value = 2;

            // the editor applies the stored preset to the row's settings, with the profile from the program's catalogue,
            // and saves the settings back into a preset
            var parameters = new DistributionParameters();
            parameters.ApplyBeamDistribution(saved, started.Container);
            var read = new BeamLinearDistributionFavoriteItemPayload();
            read.Update(parameters);

            Assert.Equal("HEA 200", parameters.BeamProfile.Profile.Description.Name);
            Assert.Equal(JsonConvert.SerializeObject(saved), JsonConvert.SerializeObject(read));
        }
    }
}
