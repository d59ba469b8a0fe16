namespace M
{
    /// <summary>A menu command (id and caption) under this name: 042's IdentifiedLabel.</summary>
    public class MS : App.Commands.IdentifiedLabel
    {
        public MS(int id, string caption) : base(id, caption)
        {
        }
    }
}
