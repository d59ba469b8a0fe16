namespace Attachments
{
    /// <summary>
    /// The layout of a bolted connection's mark: its thread and two counts that a plain
    /// fragment resets to 0 before it is linked.
    /// </summary>
    public class ConnectionLayout
    {
        private readonly ThreadSpec thread = new ThreadSpec();
        private int first;
        private int second;

        /// <summary>The thread of the connection.</summary>
        public ThreadSpec f() => thread;

        /// <summary>Sets the first count.</summary>
        public void c(int value) => first = value;

        /// <summary>Sets the second count.</summary>
        public void D(int value) => second = value;

        // 040's bolted-connection command's names: the thread, and the layout's two offsets (c, D), which it zeroes
        // for a plain bolt fragment as 018's builder does.
        public ThreadSpec Thread => thread;

        public TFlex.Model.Parameter OffsetX
        {
            get => new TFlex.Model.Parameter(first);
            set => first = (int)value.Value;
        }

        public TFlex.Model.Parameter OffsetY
        {
            get => new TFlex.Model.Parameter(second);
            set => second = (int)value.Value;
        }
    }
}
