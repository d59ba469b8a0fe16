namespace M
{
    /// <summary>A menu command (id and caption) under this name: 042's IdentifiedLabel.</summary>
    public class MenuCommandLabel : App.Commands.IdentifiedLabel
    {
        public MenuCommandLabel(int id, string caption) : base(id, caption)
        {
        }
    }
}
