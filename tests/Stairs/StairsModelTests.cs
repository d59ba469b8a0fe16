using System;
using System.Collections.Generic;
using A;
using App.Utilities;
using D;
using Stairs.Favorites;
using Xunit;

namespace SteelPlugin.Tests.Stairs
{
    /// <summary>
    /// 057's straight-stairs model: a stringer's profile is looked up by its GUID in the model context's catalogue (a GUID
    /// it does not hold gives the built-in channel), the stringer's kind follows the profile's shape, and the change is
    /// told to the notifier's subscribers.
    /// </summary>
    public class StairsModelTests
    {
        [Fact]
        public void StringerProfileIsLookedUpByGuid_ItsShapeGivesTheKind_AndTheChangeIsTold()
        {
            var context = new ModelContext(null, null);
            var beam = new a.SectionRecord(7, Guid.NewGuid(), "ipe.grb")
            {
                Description = new a.SectionDescription("IPE", "IPE 200", "S", a.SectionShape.IBeam),
                Dimensions = new Status.SectionDimensions(200, 100, 5.6, 8.5, 12, 0, 0, 0, 0),
            };
            context.Add(beam);
            var notifier = new ChangeNotifier();
            var told = new List<IChangeMessage>();
            notifier.A((sender, e) => told.Add(e.A()));
            var stairs = new StraightStairs(context, notifier);

            stairs.LeftProfileGuid = beam.Guid;
            stairs.RightProfileGuid = Guid.NewGuid();

            Assert.Same(beam, stairs.LeftBeamProfile.A());
            Assert.Equal(Stage.Three, stairs.LeftBeamKind);
            Assert.Equal(200, stairs.LeftBeamProfile.Major);
            Assert.Equal(a.SectionShape.Channel, stairs.RightBeamProfile.A().Description.Type);
            Assert.Equal(Stage.Two, stairs.RightBeamKind);
            Assert.Contains(told, m => m is PrimaryDimension p && p.Dimension == stairs.LeftBeamProfile);
            Assert.Contains(told, m => m is SecondaryDimension s && s.Dimension == stairs.RightBeamProfile);
        }
    }
}
