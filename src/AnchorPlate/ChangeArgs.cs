namespace AnchorPlate
{
    /// <summary>
    /// What the anchor-plate panels pass to their change callbacks: the id of the control (or parameter) that
    /// changed and an int that goes with it (a focus flag, a style, an execution state).
    /// Its callers fill it through SetId and SetValue in that order.
    /// </summary>
    public class ChangeArgs
    {
        public string Id { get; private set; }

        public int Value { get; private set; }

        public void SetId(string id) => Id = id;

        public void SetValue(int value) => Value = value;
    }
}
