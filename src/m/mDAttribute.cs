namespace m
{
    /// <summary>A sub-plug-in's place in the ribbon's order under this name: 042's Order attribute.</summary>
    public class mDAttribute : App.Selection.OrderAttribute
    {
        public mDAttribute(int order) : base(order)
        {
        }
    }
}
