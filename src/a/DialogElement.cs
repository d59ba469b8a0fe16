namespace a
{
    /// <summary>
    /// A piece of a dialog (a panel or a field) built by the beam panels.
    /// </summary>
    public interface DialogElement
    {
    }
}
