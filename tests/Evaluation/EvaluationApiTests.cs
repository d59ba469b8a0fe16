using WELBETOR.RalreRio.Product.Evaluation;
using TFlex.CadReportGenerator;
using Xunit;

namespace SteelPlugin.Tests.Evaluation
{
    /// <summary>
    /// 052's report macros (called by the host's report generator, not from the plug-in's start): a cell's text is
    /// reduced to its number before rows are compared.
    /// </summary>
    public class EvaluationApiTests
    {
        [Fact]
        public void ParseDouble_KeepsOnlyDigitsDotsAndMinus()
        {
            Assert.Equal("-12.5", EvaluationPublicApi.ParseDouble("-12.5 mm"));
            Assert.Equal("4000", EvaluationPublicApi.ParseDouble("L = 4 000"));
        }
    
        /// <summary>A report row as the host's report generator hands it to a macro, with its start angle (column hS).</summary>
        private static MacroCallContext Row(string startAngle)
        {
            var row = new ItemInfo(null);
            row["hS"] = startAngle;
            return new MacroCallContext(null, row);
        }

        [Fact]
        public void StartRotationIconFollowsTheSignOfTheStartAngle()
        {
            var turnedBack = Row("-30");
            var turned = Row("30,0");
            var square = Row("0");
            string back = EvaluationPublicApi.GetStartRotationIcon(turnedBack, turnedBack.CurrentItemInfo);
            string forth = EvaluationPublicApi.GetStartRotationIcon(turned, turned.CurrentItemInfo);
            string none = EvaluationPublicApi.GetStartRotationIcon(square, square.CurrentItemInfo);
            Assert.StartsWith("aR", back);
            Assert.StartsWith("aR", forth);
            Assert.NotEqual(back, forth);
            Assert.DoesNotContain("aR", none);
        }
    }
}
