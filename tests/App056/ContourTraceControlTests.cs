using System.Collections.Generic;
using App.Controls;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    public class ContourTraceControlTests
    {
        /// <summary>
        /// The third page is the third of the four (index 2): choosing it shows it with one mode change, and choosing it
        /// again changes nothing.
        /// </summary>
        [Fact]
        public void ChoosingTheThirdTabChangesTheModeOnceToIt()
        {
            using (var form = new System.Windows.Forms.Form())
            {
                var control = new ContourTraceControl();
                form.Controls.Add(control);
                form.Show();
                var modes = new List<ContourTraceControl.ActiveTab>();
                control.AddModeChangedHandler((s, e) => modes.Add(control.GetCurrentTab()));

                control.SelectTab(ContourTraceControl.ActiveTab.Third);
                control.SelectTab(ContourTraceControl.ActiveTab.Third);

                Assert.Equal(ContourTraceControl.ActiveTab.Third, Assert.Single(modes));
            }
        }
    }
}
