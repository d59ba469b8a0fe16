// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Dialogs;

namespace TFlex.Command
{
    /// <summary>The properties panel a running command shows: a caption and its forms.</summary>
    public class PropertiesWindow : IDisposable
    {
        private readonly List<ControlsWindowForm> forms = new List<ControlsWindowForm>();

        public string Caption { get; set; }

        public enum HeaderType
        {
            Default,
        }

        public HeaderType PropertiesHeaderType { get; set; }

        public IReadOnlyList<ControlsWindowForm> Forms => forms;

        public void AppendForm(ControlsWindowForm form) => forms.Add(form);

        public void AppendBaseForm(ControlsWindowForm form) => AppendForm(form);

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
            Dispose(true);
        }

        /// <summary>What a panel of the plug-in's own releases.</summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
