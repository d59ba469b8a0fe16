namespace Domain2
{
    /// <summary>
    /// A size row shown with the catalogue's preview (its caller builds eight of a
    /// profile's sizes by name and value and hands them to the preview): 024's variable entry, applied to the preview
    /// drawing's variables.
    /// </summary>
    public class NameValuePair : App.Commands.VariableEntry
    {
        public NameValuePair(string name, double value) : base(name, value)
        {
        }
    }
}
