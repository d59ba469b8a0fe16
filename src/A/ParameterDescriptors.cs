namespace A
{
    /// <summary>The column weights of a table of 013's tabs: 024's WeightCollection (A(item) adds one).</summary>
    public class ParameterDescriptors : App.Commands.WeightCollection
    {
        public ParameterDescriptors(int count) : base(count)
        {
        }

        public void A(App.Commands.Weight item) => Add(item);
    }
}
