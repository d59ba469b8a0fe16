// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class DiagnosticsMessage
    {
        public DiagnosticsMessage(DiagnosticsMessageType type, string text) { Type = type; Text = text; }
        public DiagnosticsMessageType Type { get; }
        public string Text { get; }

        public DiagnosticsMessage(DiagnosticsMessageType type, string text, ModelObject modelObject) : this(type, text)
        {
            Object = modelObject;
        }

        public ModelObject Object { get; }
    }
}
