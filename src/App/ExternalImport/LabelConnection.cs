using TFlex.Model;

namespace App.ExternalImport
{
    /// <summary>One end of a label's connection: its value, whether it is on, whether a fragment is attached there, that fragment's name and flags.</summary>
    internal class LabelConnection
    {
        public Parameter Value { get; } = new Parameter(0.0);

        public bool IsEnabled { get; set; }

        /// <summary>A fragment is attached at this end when the connection is on.</summary>
        public bool IsAttached => IsEnabled;

        public string Name { get; set; }

        /// <summary>The flags read from the fragment attached at this end.</summary>
        public LabelFlags Flags { get; } = new LabelFlags();
    }
}
