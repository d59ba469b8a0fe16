namespace A
{
    /// <summary>A change of the objects a railing dialog's object list holds (A.ObjectList carries the objects).</summary>
    public class EditArgs : a.ItemEventArgs
    {
        public EditArgs(object value) : base(value)
        {
        }
    }
}
