using System.Reflection;
using App.Controls;
using TFlex;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    public class GroupPlacerTests
    {
        /// <summary>
        /// Paths root/A/X and root/B/X name two groups X, one under A and one under B; asking for root/A/X again gives the
        /// first one back.
        /// </summary>
        [Fact]
        public void GroupsOfOneNameUnderTwoParentsStayApart()
        {
            var document = Application.NewDocument();
            Model3DObjectGroup Group(params string[] path) => (Model3DObjectGroup)typeof(GroupPlacer)
                .GetMethod("FindOrCreateGroup", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { path, document });

            var underA = Group("root", "A", "X");
            var underB = Group("root", "B", "X");

            Assert.NotSame(underA, underB);
            Assert.Same(underA, Group("root", "A", "X"));
            Assert.DoesNotContain(underB, Group("root", "A").Objects);
        }
    }
}
