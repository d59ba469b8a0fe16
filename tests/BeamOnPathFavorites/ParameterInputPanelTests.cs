using System.Collections.Generic;
using BeamOnPathFavorites;
using TFlex.Model;
using Xunit;

namespace SteelPlugin.Tests.BeamOnPathFavorites
{
    public class ParameterInputPanelTests
    {
        [Fact]
        public void SetParameterAnnouncesTheValueReadBackAndNullAnnouncesNothing()
        {
            var panel = new ParameterInputPanel("path");
            var announced = new List<Parameter>();
            panel.AddCheckChanged((object sender, Parameter p) => announced.Add(p));

            panel.SetParameter(new Parameter(250.0));
            // Null raises no announcement, yet the panel afterwards reads 0, not the 250 set
            // before.
            panel.SetParameter(null);

            Assert.Single(announced);
            Assert.Equal(250.0, announced[0].Value);
            Assert.Equal(0.0, panel.GetParameter().Value);
        }
    }
}
