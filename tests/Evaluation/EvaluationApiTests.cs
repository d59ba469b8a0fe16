using WELBETOR.RalreRio.Product.Evaluation;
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
    }
}
