namespace App.Codes
{
    /// <summary>An object picked under the cursor, as the fill command reads it: 042's pick (its key event, with the object under the cursor).</summary>
    internal class CursorArgs
    {
        private readonly App.Selection.PickEventArgs pick;

        public CursorArgs(App.Selection.PickEventArgs pick)
        {
            this.pick = pick;
        }

        public TFlex.Command.KeyEventArgs GetCursorArgs() => pick.GetKeyArgs();
    }
}
