// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>A message of the document's diagnostics list.</summary>
    public class DiagnosticsMessage
    {
        public DiagnosticsMessage(DiagnosticsMessageType type, string text)
        {
            Type = type;
            Text = text;
        }

        public DiagnosticsMessage(DiagnosticsMessageType type, string text, ModelObject modelObject) : this(type, text)
        {
            Object = modelObject;
        }

        public DiagnosticsMessageType Type { get; }

        public string Text { get; }

        public ModelObject Object { get; }
    }
}
