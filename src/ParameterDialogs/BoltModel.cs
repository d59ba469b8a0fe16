namespace ParameterDialogs
{
    /// <summary>What the bolt properties window edits: the marks' options A() and the slotted-hole array a().</summary>
    public class BoltModel
    {
        private readonly BoltVariables.MarkOptions options = new BoltVariables.MarkOptions();
        private readonly BoltVariables.LongholeArrayData data = new BoltVariables.LongholeArrayData();

        public BoltVariables.MarkOptions A() => this.options;

        public BoltVariables.LongholeArrayData a() => this.data;
    }
}
