using System.Xml;
using App.Model.Processing;
using App.Placement;
using TFlex.Model;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // A fragment operation's source data (Fragments.ParameterSet) in the XML form BindingState keeps it in, read back
    // from a file without version: enums as integers, parameters, the label and the nested layout element.
    public class FragmentParameterSetTests
    {
        [Fact]
        public void XmlFormWithoutVersionReadsBackEqual()
        {
            var saved = new global::Fragments.ParameterSet
            {
                Mode = Alignment.Trapezoid,
                LengthTwo = new Parameter(140.5),
                Axis = AxisMode.Chamfered,
                Label = "plate",
                Classification = global::Dialogs.Category2.Secondary,
                Justify = Justification.Round,
                Alignment = ErrorLevel.Error,
                Placement = Layout.Welded,
                Depth = new Parameter(65),
            };
            var xml = new XmlDocument();
            xml.AppendChild(xml.CreateElement("root"));
            saved.AppendElement(xml.DocumentElement);
            XmlNode node = xml.DocumentElement.FirstChild;
            node.Attributes[0].Value = string.Empty;

            var read = new global::Fragments.ParameterSet();
            read.AppendNodeContent(node);

            Assert.True(read == saved);
            Assert.Equal(Alignment.Trapezoid, read.Mode);
            Assert.Equal(ErrorLevel.Error, read.Alignment);
            Assert.Equal("plate", read.Label);
            Assert.True(read.Modified);
        }
    }
}
