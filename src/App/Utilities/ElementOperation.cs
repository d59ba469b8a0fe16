namespace App.Utilities
{
    /// <summary>The element a placed stringer fragment was built of (FragmentBindingExtensions reads it with Data()).</summary>
    public class ElementOperation
    {
        private readonly j.ElementHandle element;

        public ElementOperation(j.ElementHandle element)
        {
            this.element = element;
        }

        public j.ElementHandle Data() => element;
    }
}
